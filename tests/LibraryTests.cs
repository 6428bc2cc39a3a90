/*
 * Tests for the libraries the client uses. They check that the resource images and the chat form
 * load, and that PrefrenceSettings can be built twice and still log. Other tests check that
 * RalrevanDataGridView filters through its Alt+Down auto-filter lists, that ColumnProfile saves
 * and restores column layouts, and that CTSUtils builds logoff packets. The grid tests share three
 * helpers. ShownGrid binds a three-row table to a grid on a shown form. Choose and Press play keys
 * by invoking the protected OnKeyDown through reflection. DisplayOrder flattens each column's
 * layout into a string, so two layouts compare as string arrays.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GaldeRia;
using TalvaVia.RalrevanGrid;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ResourceAccessorsAndChatFormFindTheirImages()
        {
            // GetType with true throws for a missing type, so the test cannot pass by skipping an
            // accessor; the generated resource properties are static and non-public, and
            // GetValue(null) loads each Bitmap.
            Type[] accessors = { typeof(RalrevanDataGridView).Assembly.GetType("TalvaVia.Properties.Resources", true), typeof(PrefrenceSettings).Assembly.GetType("GaldeRia.ctsResource", true) };
            foreach (Type accessor in accessors)
                foreach (PropertyInfo property in accessor.GetProperties(BindingFlags.Static | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(Bitmap)))
                    Assert.NotNull(property.GetValue(null));
            // Building the chat form loads its images; the using block disposes it at once.
            using (new Chat.FrmChatting(Chat.AppGlobal.ApplicationType.Client)) { }
            // A second PrefrenceSettings must not close the error log the first one opened.
            new PrefrenceSettings();
            new PrefrenceSettings();
            // Writing after the second construction checks that the log the first one opened is
            // still usable.
            PrefrenceSettings.WriteToErrorLogFile("LibraryTests");
        }

        [Fact]
        public void AltDownListsFilterTheBoundViewAndRemoveFilterRestoresIt()
        {
            using (Form form = new Form())
            {
                RalrevanDataGridView grid = ShownGrid(form);
                // The list offers "(All)" and then the distinct symbols sorted; picking ABC leaves
                // its two rows, Qty 2 and 3.
                Assert.Equal(new[] { "(All)", "ABC", "XYZ" }, Choose(grid, "Symbol", "ABC"));
                Assert.Equal(2, grid._BindingSource.Count);
                // Filters combine: Qty 3 on top of Symbol ABC leaves just the third table row.
                Choose(grid, "Qty", "3");
                Assert.Equal("ABC", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Symbol"].Value);
                grid.RemoveFilter();
                Assert.Equal(3, grid._BindingSource.Count);
                // Binding a copy rebuilds the grid from the new table; exactly three columns in
                // table order means none were duplicated or reordered.
                grid.BindSource = grid.BindSource.Copy();
                Assert.Equal(new[] { "Symbol", "Qty", "Price" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            }
        }

        [Fact]
        public void ColumnProfileSavedFromOneGridRestoresOnAnotherAndListsInDisplayOrder()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own profile
            // file name.
            string name = "LibraryTests" + Guid.NewGuid().ToString("N");
            string[] saved;
            using (Form form = new Form())
            {
                RalrevanDataGridView grid = ShownGrid(form);
                // Moving Symbol to display index 2 shifts Qty to 0 and Price to 1, so the first
                // saved entry starts with "Qty ".
                grid.Columns["Symbol"].DisplayIndex = 2;
                grid.Columns["Symbol"].HeaderText = "Scrip";
                grid.Columns["Symbol"].Width = 77;
                grid.Columns["Price"].Visible = false;
                saved = DisplayOrder(grid);
                ColumnProfile.SaveColumnProfile(grid, name);
            }
            Assert.StartsWith("Qty ", saved[0]);
            using (Form form = new Form())
            {
                RalrevanDataGridView grid = ShownGrid(form);
                ColumnProfile.LoadColumnsProfile(grid, name);
                // The profile file under CProfile is deleted right after loading, so a failing
                // assert below does not leave it behind.
                File.Delete(Path.Combine(Application.StartupPath, "CProfile", name));
                Assert.Equal(saved, DisplayOrder(grid));
                using (frmColumnProfile dialog = new frmColumnProfile(ref grid))
                {
                    TreeView tree = (TreeView)dialog.Controls.Find("tv_col", true).Single();
                    // The tree's first node lists the columns by name in display order, and
                    // Nodes["Symbol"] below finds a node by that name as its key.
                    Assert.Equal(saved.Select(s => s.Split(' ')[0]), tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Selecting a column only shows its width; editing the width applies it.
                    tree.SelectedNode = tree.Nodes[0].Nodes["Symbol"];
                    Assert.True(grid.AllowUserToResizeColumns);
                    ((NumericUpDown)dialog.Controls.Find("nu_ColSize", true).Single()).Value = 90;
                    Assert.Equal(90, grid.Columns["Symbol"].Width);
                }
            }
        }

        [Fact]
        public void LogoffPacketsTakeTheSizeOfTheInteractiveHeartBeat()
        {
            ZALVIVEL.CTSUtils.GenerateDefaultPack();
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ZALVIVEL.CTSPackets.HeartBeat));
            foreach (byte[] packet in new[] { ZALVIVEL.CTSUtils.LogoffRequest, ZALVIVEL.CTSUtils.LogoffResponse })
            {
                Assert.Equal(size, packet.Length);
                // Bytes 2 and 3 hold the packet length as a 16-bit value in host byte order, and
                // it must equal the HeartBeat struct's marshalled size; GenerateDefaultPack has to
                // run first to build both packets.
                Assert.Equal(size, BitConverter.ToInt16(packet, 2));
            }
        }

        private static string[] DisplayOrder(DataGridView grid)
        {
            // Each entry reads "name header width visible"; the moved column gives "Symbol Scrip
            // 77 True".
            return grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Name + " " + c.HeaderText + " " + c.Width + " " + c.Visible).ToArray();
        }

        // Opens the column's list with Alt+Down as a user would, picks the value with Enter and
        // returns what the list offered.
        private static string[] Choose(RalrevanDataGridView grid, string column, string value)
        {
            ((DataGridViewAutoFilterTextBoxColumn)grid.Columns[column]).FilteringEnabled = true;
            // The current cell chooses which column's list Alt+Down opens.
            grid.CurrentCell = grid.Rows[0].Cells[column];
            Press(grid, Keys.Alt | Keys.Down);
            // Single also asserts that exactly one drop-down list is open on the grid.
            ListBox list = grid.Controls.OfType<ListBox>().Single();
            string[] offered = list.Items.Cast<string>().ToArray();
            list.SelectedItem = value;
            Press(list, Keys.Enter);
            // Enter must close the list as well as apply the choice.
            Assert.Empty(grid.Controls.OfType<ListBox>());
            return offered;
        }

        // Without a window manager Xvfb has no active window for SendKeys, so the key is raised
        // on the control the way its window procedure would.
        private static void Press(Control control, Keys keys)
        {
            // OnKeyDown is protected, so it is reached through reflection; Invoke dispatches
            // virtually, so the grid's or list's own override handles the key.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(keys) });
        }

        private static RalrevanDataGridView ShownGrid(Form form)
        {
            // With AllowUserToAddRows off, Rows holds only the three data rows, which Rows[0] and
            // the Single row check in the filter test rely on.
            RalrevanDataGridView grid = new RalrevanDataGridView { Name = "dgvTest", AllowUserToAddRows = false, Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            form.Show();
            DataTable table = new DataTable();
            table.Columns.Add("Symbol");
            table.Columns.Add("Qty", typeof(int));
            table.Columns.Add("Price", typeof(double));
            table.Rows.Add("XYZ", 1, 10.5);
            table.Rows.Add("ABC", 2, 11.0);
            table.Rows.Add("ABC", 3, 12.5);
            grid.BindSource = table;
            return grid;
        }
    }
}
