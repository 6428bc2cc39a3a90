/*
 * Lets the user edit a RalrevanDataGridView's columns through a checkable tree. The tree has one
 * root for the grid and one child per column, keyed by column Name, whose Tag holds
 * "header|width". Selecting a child loads its header and width into the text and number boxes.
 * Leaving the text box writes the header to the grid at once, and a changed width is written at
 * once too. Visibility, from the check boxes, and order, from drag and drop, reach the grid only
 * when Apply runs, so Cancel or Escape drops those two but keeps header and width edits.
 */
namespace TalvaVia.RalrevanGrid
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class frmColumnProfile : Form
    {
        private RalrevanDataGridView dgvApply;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button b_selAll;
        private Button b_ok;
        private TextBox t_colText;
        private TreeView tv_col;
        private TableLayoutPanel tableLayoutPanel3;
        private Button b_Clear;
        private Label label2;
        private Button b_cancel;
        private Label label4;
        private NumericUpDown nu_ColSize;
        private Panel panel1;
        private Panel panel2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid is kept by reference in dgvApply, so every edit lands on the caller's grid
        /// object.
        /// </summary>
        public frmColumnProfile(ref RalrevanDataGridView dgvCol)
        {
            this.InitializeComponent();
            this.GridConfig(dgvCol);
        }

        private void GridConfig(RalrevanDataGridView dgvCol)
        {
            // Any exception is swallowed, leaving the tree built as far as it got.
            try
            {
                this.dgvApply = dgvCol;
                this.tv_col.Nodes.Add(dgvCol.Name, dgvCol.Name);
                // Columns are walked by DisplayIndex, so node order matches what the user sees,
                // not Columns order.
                int num = 0;
                foreach (DataGridViewColumn column in dgvCol.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                {
                    this.tv_col.Nodes[dgvCol.Name].Nodes.Add(column.Name, column.Name);
                    // The Tag holds the header and width, so header Price at width 80 gives
                    // "Price|80"; AfterSelect and both write-backs split it into exactly two
                    // fields.
                    this.tv_col.Nodes[dgvCol.Name].Nodes[num].Tag =
                        $"{column.HeaderText}|{column.Width}";
                    this.tv_col.Nodes[dgvCol.Name].Nodes[num].Checked = column.Visible;
                    // Hidden columns start unchecked and red, the same colouring AfterCheck keeps
                    // up afterwards.
                    if (!column.Visible)
                    {
                        this.tv_col.Nodes[0].Nodes[num].ForeColor = Color.Red;
                    }
                    num++;
                }
                this.tv_col.Nodes[0].ExpandAll();
            }
            catch (Exception)
            {
            }
        }

        private void frmColumnProfile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void tv_col_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The root has no Tag, so selecting it clears both boxes instead.
                if (e.Node != this.tv_col.Nodes[0])
                {
                    string[] strArray = e.Node.Tag.ToString().Split(new char[] { '|' });
                    this.t_colText.Text = strArray[0].Trim();
                    // A width of -1 is skipped, leaving the number box at its previous value.
                    if (strArray[1] != "-1")
                    {
                        // The box's Maximum is the largest column width, so any width fits.
                        this.nu_ColSize.Value = Convert.ToInt16(strArray[1].Trim());
                    }
                }
                else
                {
                    this.t_colText.Text = "";
                    this.nu_ColSize.Value = 0M;
                }
            }
            catch (Exception)
            {
            }
        }

        private void tv_col_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Checked)
                {
                    e.Node.ForeColor = Color.Black;
                }
                else
                {
                    e.Node.ForeColor = Color.Red;
                }
            }
            catch (Exception)
            {
            }
        }

        private void tv_col_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus from the tree to the text box here; the two KeyDown handlers below
            // carry it on to the number box and back to the tree, a keyboard loop for editing one
            // column.
            if ((e.KeyCode == Keys.Return) && (this.tv_col.SelectedNode != null) && (this.tv_col.SelectedNode.Level != 0))
            {
                this.t_colText.Focus();
            }
        }

        private void tv_col_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
                {
                    try
                    {
                        TreeNode node;
                        // Drop coordinates are screen-based, so they are turned into tree
                        // coordinates before finding the target node.
                        Point point = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                        TreeNode nodeAt = ((TreeView)sender).GetNodeAt(point);
                        node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                        if (((nodeAt != null) && (node.Level != 0)) && (node.Index != nodeAt.Index))
                        {
                            // nodeAt.Index is read after the removal, so the dragged node lands
                            // just before the target. Moving index 1 onto index 3 removes it, the
                            // target shifts to 2, and it is inserted at 2; moving 3 onto 1 inserts
                            // it at 1. A drop on the root moves the node to the top.
                            this.tv_col.Nodes[0].Nodes.RemoveAt(node.Index);
                            this.tv_col.Nodes[0].Nodes.Insert(nodeAt.Index, node);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void tv_col_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void tv_col_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged node itself is the drag data, which DragDrop reads back under the
            // TreeNode format name.
            base.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void t_colText_Leave(object sender, EventArgs e)
        {
            try
            {
                if ((this.tv_col.SelectedNode != null) && (this.tv_col.SelectedNode.Level != 0))
                {
                    // The Tag takes the number box's current value too, so it stays in step with
                    // the text; the grid column is found by the node's text, which is its Name.
                    this.tv_col.SelectedNode.Tag = this.t_colText.Text + "|" + this.nu_ColSize.Value.ToString();
                    this.dgvApply.Columns[this.tv_col.SelectedNode.Text].HeaderText = this.t_colText.Text;
                }
            }
            catch (Exception)
            {
            }
        }

        private void t_colText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.nu_ColSize.Focus();
            }
        }

        /// <summary>
        /// Also fires when AfterSelect loads a node's width; that width is the column's own, so
        /// nothing is applied then.
        /// </summary>
        private void nu_ColSize_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A typed or spun width goes straight to the grid, and user resizing is then
                // turned off for the whole grid.
                if ((this.tv_col.SelectedNode != null) && (this.tv_col.SelectedNode.Level != 0) && (this.dgvApply.Columns[this.tv_col.SelectedNode.Text].Width != this.nu_ColSize.Value))
                {
                    this.tv_col.SelectedNode.Tag = this.t_colText.Text + "|" + this.nu_ColSize.Value.ToString();
                    this.dgvApply.Columns[this.tv_col.SelectedNode.Text].Width = (short) this.nu_ColSize.Value;
                    this.dgvApply.AllowUserToResizeColumns = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void nu_ColSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.tv_col.Focus();
            }
        }

        private void b_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Tree order becomes grid order: nodes B, A, C give B DisplayIndex 0, A 1 and C 2,
                // and each column's Visible follows its check box.
                for (int i = 0; i < this.tv_col.Nodes[0].Nodes.Count; i++)
                {
                    this.dgvApply.Columns[this.tv_col.Nodes[0].Nodes[i].Text.Trim()].Visible = this.tv_col.Nodes[0].Nodes[i].Checked;
                    this.dgvApply.Columns[this.tv_col.Nodes[0].Nodes[i].Text.Trim()].DisplayIndex = i;
                    // Mono sorts a DisplayIndex tie by column index instead of moving the column to
                    // i; then the column left at i is put behind it.
                    if (this.dgvApply.Columns[this.tv_col.Nodes[0].Nodes[i].Text.Trim()].DisplayIndex != i)
                        this.dgvApply.Columns.Cast<DataGridViewColumn>().First(c => c.DisplayIndex == i).DisplayIndex = i + 2;
                }
                // Close runs only if every column applied; an exception leaves the form open with
                // the earlier columns already changed.
                base.Close();
            }
            catch (Exception)
            {
            }
        }

        private void b_selAll_Click(object sender, EventArgs e)
        {
            // Each change fires AfterCheck, so the nodes turn black; the grid is untouched until
            // Apply.
            for (int i = 0; i < this.tv_col.Nodes[0].Nodes.Count; i++)
            {
                this.tv_col.Nodes[0].Nodes[i].Checked = true;
            }
        }

        private void b_Clear_Click(object sender, EventArgs e)
        {
            // Changes only the tree, turning every column red; Apply is still needed to hide them.
            for (int i = 0; i < this.tv_col.Nodes[0].Nodes.Count; i++)
            {
                this.tv_col.Nodes[0].Nodes[i].Checked = false;
            }
        }

        private void b_cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Warns, strips the '|' and refocuses, so the Tag keeps its two fields.
        /// </summary>
        private void t_colText_TextChanged(object sender, EventArgs e)
        {
            if (this.t_colText.Text.Contains("|"))
            {
                MessageBox.Show("Char | Does Not Allow", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Setting Text fires TextChanged again, but with no '|' left the second call does
                // nothing.
                this.t_colText.Text = this.t_colText.Text.Replace("|", "");
                this.t_colText.Focus();
            }
        }

        private void frmColumnProfile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the static reference held on ColumnProfile so it no longer points at this
            // closing form.
            ColumnProfile.frmColProfile = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview lets the form's KeyDown see Escape from any child control; the tree's
        /// CheckBoxes and AllowDrop carry visibility and reordering.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tv_col = new TreeView();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.b_Clear = new Button();
            this.b_selAll = new Button();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.t_colText = new TextBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.nu_ColSize = new NumericUpDown();
            this.b_ok = new Button();
            this.b_cancel = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.nu_ColSize.BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 53.00926f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 46.99074f));
            this.tableLayoutPanel1.Controls.Add(this.tv_col, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 227f));
            this.tableLayoutPanel1.Size = new Size(334, 228);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tv_col.AllowDrop = true;
            this.tv_col.BackColor = Color.LightYellow;
            this.tv_col.BorderStyle = BorderStyle.FixedSingle;
            this.tv_col.CheckBoxes = true;
            this.tv_col.Dock = DockStyle.Fill;
            this.tv_col.Font = new Font("Verdana", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tv_col.HideSelection = false;
            this.tv_col.Location = new Point(4, 4);
            this.tv_col.Name = "tv_col";
            this.tv_col.Size = new Size(169, 220);
            this.tv_col.TabIndex = 0;
            this.tv_col.AfterCheck += new TreeViewEventHandler(this.tv_col_AfterCheck);
            this.tv_col.DragDrop += new DragEventHandler(this.tv_col_DragDrop);
            this.tv_col.AfterSelect += new TreeViewEventHandler(this.tv_col_AfterSelect);
            this.tv_col.KeyDown += new KeyEventHandler(this.tv_col_KeyDown);
            this.tv_col.ItemDrag += new ItemDragEventHandler(this.tv_col_ItemDrag);
            this.tv_col.DragOver += new DragEventHandler(this.tv_col_DragOver);
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(180, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 110f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 31f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 51f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanel2.Size = new Size(150, 220);
            this.tableLayoutPanel2.TabIndex = 2;
            this.b_Clear.Anchor = AnchorStyles.None;
            this.b_Clear.BackColor = Color.Transparent;
            this.b_Clear.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 224, 192);
            this.b_Clear.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.b_Clear.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.b_Clear.ImageAlign = ContentAlignment.MiddleLeft;
            this.b_Clear.Location = new Point(76, 5);
            this.b_Clear.Name = "b_Clear";
            this.b_Clear.Size = new Size(70, 24);
            this.b_Clear.TabIndex = 12;
            this.b_Clear.Text = "Clear";
            this.b_Clear.UseVisualStyleBackColor = false;
            this.b_Clear.Click += new EventHandler(this.b_Clear_Click);
            this.b_selAll.Anchor = AnchorStyles.None;
            this.b_selAll.BackColor = Color.Transparent;
            this.b_selAll.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 224, 192);
            this.b_selAll.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.b_selAll.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.b_selAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.b_selAll.Location = new Point(4, 5);
            this.b_selAll.Name = "b_selAll";
            this.b_selAll.Size = new Size(70, 24);
            this.b_selAll.TabIndex = 0;
            this.b_selAll.Text = "Check All";
            this.b_selAll.TextAlign = ContentAlignment.MiddleRight;
            this.b_selAll.UseVisualStyleBackColor = false;
            this.b_selAll.Click += new EventHandler(this.b_selAll_Click);
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30.62201f));
            this.tableLayoutPanel3.Controls.Add(this.t_colText, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.nu_ColSize, 0, 3);
            this.tableLayoutPanel3.Location = new Point(3, 43);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 31f));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.tableLayoutPanel3.Size = new Size(142, 101);
            this.tableLayoutPanel3.TabIndex = 8;
            this.t_colText.Anchor = AnchorStyles.Left;
            this.t_colText.BorderStyle = BorderStyle.FixedSingle;
            this.t_colText.Location = new Point(3, 25);
            this.t_colText.Name = "t_colText";
            this.t_colText.Size = new Size(136, 20);
            this.t_colText.TabIndex = 6;
            this.t_colText.TextChanged += new EventHandler(this.t_colText_TextChanged);
            this.t_colText.KeyDown += new KeyEventHandler(this.t_colText_KeyDown);
            this.t_colText.Leave += new EventHandler(this.t_colText_Leave);
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.FromArgb(64, 64, 64);
            this.label2.Location = new Point(3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Column Text : ";
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.FromArgb(64, 64, 64);
            this.label4.Location = new Point(3, 54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(71, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Column Size :";
            this.nu_ColSize.Location = new Point(3, 74);
            this.nu_ColSize.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
            this.nu_ColSize.Name = "nu_ColSize";
            this.nu_ColSize.Size = new Size(133, 20);
            this.nu_ColSize.TabIndex = 9;
            this.nu_ColSize.ValueChanged += new EventHandler(this.nu_ColSize_ValueChanged);
            this.nu_ColSize.KeyDown += new KeyEventHandler(this.nu_ColSize_KeyDown);
            this.b_ok.Anchor = AnchorStyles.Top;
            this.b_ok.BackColor = Color.Transparent;
            this.b_ok.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 224, 192);
            this.b_ok.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.b_ok.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.b_ok.Location = new Point(4, 3);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new Size(70, 24);
            this.b_ok.TabIndex = 3;
            this.b_ok.Text = "Apply";
            this.b_ok.UseVisualStyleBackColor = false;
            this.b_ok.Click += new EventHandler(this.b_ok_Click);
            this.b_cancel.Anchor = AnchorStyles.Top;
            this.b_cancel.BackColor = Color.Transparent;
            this.b_cancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 224, 192);
            this.b_cancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 224, 192);
            this.b_cancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.b_cancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.b_cancel.Location = new Point(76, 3);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new Size(70, 24);
            this.b_cancel.TabIndex = 10;
            this.b_cancel.Text = "Cancel";
            this.b_cancel.UseVisualStyleBackColor = false;
            this.b_cancel.Click += new EventHandler(this.b_cancel_Click);
            this.panel1.Controls.Add(this.b_ok);
            this.panel1.Controls.Add(this.b_cancel);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 150);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(150, 31);
            this.panel1.TabIndex = 13;
            this.panel2.Controls.Add(this.b_Clear);
            this.panel2.Controls.Add(this.b_selAll);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(150, 32);
            this.panel2.TabIndex = 14;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(334, 228);
            base.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Tahoma", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmColumnProfile";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Column Porfile";
            base.FormClosing += new FormClosingEventHandler(this.frmColumnProfile_FormClosing);
            base.KeyDown += new KeyEventHandler(this.frmColumnProfile_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.nu_ColSize.EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
