/*
 * A DataGridView that builds one auto-filter text box column for each column of an assigned
 * DataTable, binds through its own BindingSource, and opens a context menu when a column header is
 * right-clicked. The menu handles column profiles, size-to-fit, grid line style, color and font,
 * filter removal and export. Alt+Up or Alt+Down opens the filter list of the current column. The
 * menu handlers write grid line style and sizing into UniversalGrid.ColorFontSetting.
 * LoadSaveSettings replaces that object with stored values and applies it, so it should run after
 * a table is bound.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
namespace TalvaVia.RalrevanGrid
{
    public partial class RalrevanDataGridView : DataGridView
    {
        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent. BindSource gives it each new table and then points the
        /// grid at it, so filtering and sorting go through this object rather than the table.
        /// </summary>
        public BindingSource _BindingSource;
        /// <summary>
        /// Stays null until a non-null table is assigned.
        /// </summary>
        private DataTable _BindSource = null;
        /// <summary>
        /// Key for loading and saving profiles. While it is empty, export uses the control's Name
        /// instead.
        /// </summary>
        private string _UniqueName = string.Empty;
        /// <summary>
        /// Built in InitializeComponent and shown only by a right-click on a column header.
        /// </summary>
        public ContextMenuStrip cmsColumn;
        public RalrevanDataGridView()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Assigning null does nothing, so the previous table and columns stay. A table with Id
        /// (int) and Name (string) yields two columns, Id and Name, with value types Int32 and
        /// String; filtering starts off on each.
        /// </summary>
        public DataTable BindSource
        {
            get
            {
                return _BindSource;
            }
            set
            {
                if (value != null)
                {
                    _BindSource = value;
                    if (_BindSource != null)
                    {
                        // Unbound first: under Mono a grid still bound when its source gets a new
                        // table generates columns of its own beside the ones added below.
                        DataSource = null;
                        Columns.Clear();
                        for (int i = 0; i < _BindSource.Columns.Count; i++)
                        {
                            DataGridViewAutoFilterTextBoxColumn column = new DataGridViewAutoFilterTextBoxColumn
                            {
                                DataPropertyName = _BindSource.Columns[i].ColumnName,
                                Name = _BindSource.Columns[i].ColumnName,
                                HeaderText = _BindSource.Columns[i].ColumnName,
                                ValueType = _BindSource.Columns[i].DataType,
                                FilteringEnabled = false
                            };
                            // The columns of an earlier table were cleared above, so a second table
                            // does not add a duplicate set.
                            Columns.Add(column);
                        }
                    }
                    // The binding source gets its table before the grid is pointed at it: under
                    // Mono a shown grid bound the other way round leaves the columns above empty.
                    _BindingSource.DataSource = _BindSource;
                    DataSource = _BindingSource;
                }
            }
        }
        public string UniqueName
        {
            get
            {
                return _UniqueName;
            }
            set
            {
                _UniqueName = value;
            }
        }
        // KeyEvent CallBack
        private void RalrevanDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Acts only when the current column has an auto-filter header cell. Setting Handled
            // keeps the grid from also treating the key as cell navigation.
            if (e.Alt && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))
            {
                // An empty grid has no current cell, so the key is ignored.
                if (CurrentCell == null)
                    return;
                var columnHeaderCell = CurrentCell.OwningColumn.HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
                if (columnHeaderCell != null)
                {
                    columnHeaderCell.ShowDropDownList();
                    e.Handled = true;
                }
            }
        }
        private void RalrevanDataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Check if clicked on header
                DataGridView.HitTestInfo hit = this.HitTest(e.X, e.Y);
                // A header row gives RowIndex -1. The top-left corner cell also has ColumnIndex
                // -1, so it is excluded. MousePosition is in screen coordinates, which Show
                // expects.
                if (hit.RowIndex < 0 && hit.ColumnIndex >= 0)
                {
                    cmsColumn.Show(Control.MousePosition);
                }
            }
        }
        /// <summary>
        /// The column profile is applied only when columns exist, so binding must come first. The
        /// stored color and font settings, keyed by Name and UniqueName, then replace the shared
        /// setting object and are copied onto the grid.
        /// </summary>
        public void LoadSaveSettings()
        {
            if (Columns.Count > 0)
                ColumnProfile.LoadColumnsProfile(this, UniqueName);
            UniversalGrid.ColorFontSetting = ColorFontSetting.ReadClientScriptFile(Name, UniqueName);
            BackgroundColor = UniversalGrid.ColorFontSetting.BackColor;
            DefaultCellStyle.SelectionBackColor = UniversalGrid.ColorFontSetting.SelectedRowBackColor;
            DefaultCellStyle.SelectionForeColor = UniversalGrid.ColorFontSetting.SelectedRowForeColor;
            DefaultCellStyle.Font = UniversalGrid.ColorFontSetting.Font;
            GridColor = UniversalGrid.ColorFontSetting.GridBorderColor;
            if (UniversalGrid.ColorFontSetting.SizeToFit)
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            else
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Reuses the menu handlers so borders match a manual choice. Any other string leaves
            // the borders as they are.
            switch (UniversalGrid.ColorFontSetting.GridBorderStyle)
            {
                case "Single":
                    tsmGridLineStyleSingle_Click(new object(), new EventArgs());
                    break;
                case "Horizontal":
                    tsmGridLineStyleHorizontal_Click(new object(), new EventArgs());
                    break;
                case "Vertical":
                    tsmGridLineStyleVertical_Click(new object(), new EventArgs());
                    break;
                case "None":
                    tsmGridLineStyleNone_Click(new object(), new EventArgs());
                    break;
            }
        }
        private void releaseObject(object obj)
        {
            try
            {
                // Frees the COM reference. A failure is reported in a message box, and GC.Collect
                // runs in either case.
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Exception Occured while releasing object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
        public void RemoveFilter()
        {
            DataGridViewAutoFilterTextBoxColumn.RemoveFilter(this);
        }
        /// <summary>
        /// The menu items are locals that are reached only through cmsColumn and their handlers.
        /// Each construction also resets UniversalGrid.ColorFontSetting to a new instance.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._BindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // RalrevanDataGridView
            // 
            this.RowHeadersWidth = 11;
            // KeyEvent CallBack
            this.KeyDown += new KeyEventHandler(RalrevanDataGridView_KeyDown);
            // 
            // _BindingSource
            ((System.ComponentModel.ISupportInitialize)(this._BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            // 
            // RalrevanDataGridView
            // 
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(RalrevanDataGridView_MouseClick);
            //
            cmsColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            //
            ToolStripMenuItem tsmOpenColum = new ToolStripMenuItem("ColumnProfile", Properties.Resources.ColumnProfile);
            ToolStripMenuItem tsmSaveColum = new ToolStripMenuItem("Save Setting", Properties.Resources.Save);
            ToolStripMenuItem tsmSizeToFit = new ToolStripMenuItem("Size To Fit", Properties.Resources.Size2Fit);
            ToolStripMenuItem tsmGridLineStyle = new ToolStripMenuItem("Grid Line Style", Properties.Resources.Grid);
            ToolStripMenuItem tsmGridLineStyleNone = new ToolStripMenuItem("None", Properties.Resources.None);
            ToolStripMenuItem tsmGridLineStyleSingle = new ToolStripMenuItem("Single", Properties.Resources.Grid);
            ToolStripMenuItem tsmGridLineStyleHorizontal = new ToolStripMenuItem("Horizontal", Properties.Resources.GridH);
            ToolStripMenuItem tsmGridLineStyleVertical = new ToolStripMenuItem("Vertical", Properties.Resources.GridV);
            ToolStripMenuItem tsmColorFont = new ToolStripMenuItem("Color And Font", Properties.Resources.ColorFont);
            ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
            ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();
            ToolStripSeparator toolStripSeparator3 = new ToolStripSeparator();
            ToolStripMenuItem tsmRemoveFilter = new ToolStripMenuItem("Remove Filter", Properties.Resources.Clear);
            ToolStripMenuItem tsmExportToExcel = new ToolStripMenuItem("Export Grid", Properties.Resources.Excel);
            //
            tsmGridLineStyle.DropDownItems.Add(tsmGridLineStyleNone);
            tsmGridLineStyle.DropDownItems.Add(tsmGridLineStyleSingle);
            tsmGridLineStyle.DropDownItems.Add(tsmGridLineStyleHorizontal);
            tsmGridLineStyle.DropDownItems.Add(tsmGridLineStyleVertical);
            //
            //
            cmsColumn.Items.Add(tsmOpenColum);
            cmsColumn.Items.Add(tsmSaveColum);
            cmsColumn.Items.Add(toolStripSeparator1);
            cmsColumn.Items.Add(tsmSizeToFit);
            cmsColumn.Items.Add(tsmGridLineStyle);
            cmsColumn.Items.Add(tsmColorFont);
            cmsColumn.Items.Add(toolStripSeparator2);
            cmsColumn.Items.Add(tsmRemoveFilter);
            cmsColumn.Items.Add(toolStripSeparator3);
            cmsColumn.Items.Add(tsmExportToExcel);
            //
            tsmOpenColum.Click += new System.EventHandler(this.tsmOpenColum_Click);
            tsmSaveColum.Click += new System.EventHandler(this.tsmSaveColum_Click);
            tsmRemoveFilter.Click += new EventHandler(tsmRemoveFilter_Click);
            tsmColorFont.Click += new System.EventHandler(this.tsmColorFont_Click);
            tsmSizeToFit.Click += new System.EventHandler(this.tsmSizeToFit_Click);
            tsmGridLineStyleNone.Click += new System.EventHandler(this.tsmGridLineStyleNone_Click);
            tsmGridLineStyleSingle.Click += new System.EventHandler(this.tsmGridLineStyleSingle_Click);
            tsmGridLineStyleHorizontal.Click += new System.EventHandler(this.tsmGridLineStyleHorizontal_Click);
            tsmGridLineStyleVertical.Click += new System.EventHandler(this.tsmGridLineStyleVertical_Click);
            tsmExportToExcel.Click += new EventHandler(tsmExportToExcel_Click);
            UniversalGrid.ColorFontSetting = new ColorFontSetting();
        }
        private void tsmColorFont_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog receives this grid and is modal, so Dispose runs only after it
                // closes. Any exception is swallowed.
                frmSettings frm = new frmSettings(this);
                frm.ShowInTaskbar = false;
                // Show the settings as a modal dialog.
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
            }
        }
        private void tsmRemoveFilter_Click(object sender, EventArgs e)
        {
            RemoveFilter();
        }
        private void tsmExportToExcel_Click(object sender, EventArgs e)
        {
            // Whichever name is chosen here is passed to ExportToExcel.
            if (UniqueName == string.Empty)
                ExportToExcel(this, this.Name);
            else
                ExportToExcel(this, UniqueName);
        }
        private void tsmGridLineStyleVertical_Click(object sender, System.EventArgs e)
        {
            // Clearing all borders first and then keeping only the right edge leaves lines between
            // columns only. The horizontal handler does the same with the bottom edge.
            AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
            UniversalGrid.ColorFontSetting.GridBorderStyle = "Vertical";
        }
        private void tsmGridLineStyleHorizontal_Click(object sender, System.EventArgs e)
        {
            AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
            UniversalGrid.ColorFontSetting.GridBorderStyle = "Horizontal";
        }
        private void tsmGridLineStyleSingle_Click(object sender, System.EventArgs e)
        {
            AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
            UniversalGrid.ColorFontSetting.GridBorderStyle = "Single";
        }
        private void tsmGridLineStyleNone_Click(object sender, System.EventArgs e)
        {
            AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            UniversalGrid.ColorFontSetting.GridBorderStyle = "None";
        }
        private void tsmSizeToFit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Toggles sizing. None switches to AllCells and stores true. Any other mode
                // reapplies the column profile, switches to None and stores false. An exception
                // leaves whatever steps already ran.
                if (AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.None)
                {
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    UniversalGrid.ColorFontSetting.SizeToFit = true;
                }
                else
                {
                    ColumnProfile.LoadColumnsProfile(this, UniqueName);
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    UniversalGrid.ColorFontSetting.SizeToFit = false;
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void tsmSaveColum_Click(object sender, System.EventArgs e)
        {
            // Only a Yes answer saves anything. The sizing mode goes to GridSetting.Default, the
            // colors go under Name and UniqueName, and the columns go under UniqueName. Because
            // the setting is passed by ref, the save call may replace it.
            if (MessageBox.Show("Save Grid Profile ? ", "Message", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                GridSetting.Default.SizeToFit = this.AutoSizeColumnsMode;
                GridSetting.Default.Save();
                ColorFontSetting.SaveColorProfile(Name, ref UniversalGrid.ColorFontSetting, UniqueName);
                ColumnProfile.SaveColumnProfile(this, UniqueName);

            }
        }
        private void tsmOpenColum_Click(object sender, System.EventArgs e)
        {
            ColumnProfile.OpenColumnProfile(this);
        }
    }

}
