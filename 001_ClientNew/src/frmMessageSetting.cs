/*
 * Edits a per-field setting list for messages and stores it in the shared preferences. The list
 * records which fields are checked, their order, a hint text for each, and a one-character column
 * separator. Load fills the tree with the default fields, all checked, and ApplyPrefSetting then
 * reorders and restores them from AppGlobal.PS.MessageSettings. Dragging nodes reorders fields.
 * Selecting a node shows its hint text, and leaving the text box writes the text back to the node.
 * Save checks the separator, serializes the tree with getMessageSettings, stores the result with
 * the separator in AppGlobal.PS and writes it to PS.MAS.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Client_New.AppClass;
using System.Drawing;

namespace Client_New
{
    public partial class frmMessageSetting : Form
    {
        #region variable
        #region Controls
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Holds one flat list of top-level nodes, one per field. Name is the field key used for
        /// lookup, Tag holds the hint text, Checked marks the field as selected, and the node's
        /// position is the field's order.
        /// </summary>
        private TreeView tvMessageList;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Edits the hint text of the selected node. AfterSelect fills it, and its Leave handler
        /// writes it back to that node's Tag.
        /// </summary>
        private TextBox tbColHeaderText;
        /// <summary>
        /// Holds the character that splits the fields of one saved entry. Save accepts it only when
        /// it trims to one character.
        /// </summary>
        private TextBox tbSeperator;
        private Button btnSave;
        private Button btnCancel;
        #endregion
        /// <summary>
        /// Disposed in Dispose when non-null. InitializeComponent does not assign it, so it stays
        /// null here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region constructor
        /// <summary>
        /// All event wiring happens here, after InitializeComponent has created the controls it
        /// attaches to.
        /// </summary>
        public frmMessageSetting()
        {
            InitializeComponent();
            // The nodes are built in Load rather than in the constructor, so the tree is filled
            // just before the form first shows.
            this.Load += new EventHandler(frmMessageSetting_Load);
            this.FormClosing += new FormClosingEventHandler(frmMessageSetting_FormClosing);
            // KeyPreview is set in InitializeComponent, so this handler sees Escape even when a
            // child control has focus.
            this.KeyDown += new KeyEventHandler(frmMessageSetting_KeyDown);

            // AfterCheck colours nodes. AfterSelect and the text box Leave handler move hint text
            // between a node's Tag and the text box. The three drag events together move a node to
            // a new place.
            this.tvMessageList.AfterCheck += new TreeViewEventHandler(tvMessageList_AfterCheck);
            this.tvMessageList.AfterSelect += new TreeViewEventHandler(tvMessageList_AfterSelect);
            this.tvMessageList.DragDrop += new DragEventHandler(tvMessageList_DragDrop);
            this.tvMessageList.DragOver += new DragEventHandler(tvMessageList_DragOver);
            this.tvMessageList.ItemDrag += new ItemDragEventHandler(tvMessageList_ItemDrag);
            this.tvMessageList.KeyDown += new KeyEventHandler(tvMessageList_KeyDown);

            tbColHeaderText.Leave += new EventHandler(tbColHeaderText_Leave);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnSave.Click += new EventHandler(btnSave_Click);
        }
        #endregion
        #region control events
        private void frmMessageSetting_Load(object sender, EventArgs e)
        {
            try
            {
                // The node order here is the default message field order. Each key and text is the
                // field name, and saved settings are matched to nodes by this name.
                tvMessageList.Nodes.Add("ExchangeId", "ExchangeId");
                tvMessageList.Nodes.Add("EntryTime", "EntryTime");
                tvMessageList.Nodes.Add("TradeTime", "TradeTime");
                tvMessageList.Nodes.Add("Status", "Status");
                tvMessageList.Nodes.Add("InstrumentName", "InstrumentName");
                tvMessageList.Nodes.Add("Symbol", "Symbol");
                tvMessageList.Nodes.Add("ExpiryDate", "ExpiryDate");
                tvMessageList.Nodes.Add("Series", "Series");
                tvMessageList.Nodes.Add("StrikePrice", "StrikePrice");
                tvMessageList.Nodes.Add("BuySell", "BuySell");
                tvMessageList.Nodes.Add("BookType", "BookType");
                tvMessageList.Nodes.Add("Qty", "Qty");
                tvMessageList.Nodes.Add("QtyRemaining", "QtyRemaining");
                tvMessageList.Nodes.Add("QtyTraded", "QtyTraded");
                tvMessageList.Nodes.Add("QtyTradedTotal", "QtyTradedTotal");
                tvMessageList.Nodes.Add("Price", "Price");
                tvMessageList.Nodes.Add("TriggerPrice", "TriggerPrice");
                tvMessageList.Nodes.Add("TradePrice", "TradePrice");
                tvMessageList.Nodes.Add("ValidityType", "ValidityType");
                tvMessageList.Nodes.Add("AccountType", "AccountType");
                tvMessageList.Nodes.Add("ClientCode", "ClientCode");
                tvMessageList.Nodes.Add("IntOrderNo", "IntOrderNo");
                tvMessageList.Nodes.Add("ExchangeOrderNo", "ExchangeOrderNo");
                tvMessageList.Nodes.Add("TradeNo", "TradeNo");
                tvMessageList.Nodes.Add("Remarks", "Remarks");
                // CheckBoxes is switched on after the nodes exist. Each node is then checked, so
                // every field starts selected until saved settings say otherwise.
                tvMessageList.CheckBoxes = true;
                for (int i = 0; i < tvMessageList.Nodes.Count; i++)
                {
                    tvMessageList.Nodes[i].Checked = true;
                }
                // Must run after the defaults are added, because it finds nodes by name and moves
                // them. With no saved settings, the default order and all-checked state stay.
                ApplyPrefSetting();

                // FormStyle gets the global form reference that FormClosing clears, and the
                // caption is set after it.
                Client_New.AppClass.AppGlobal.PrefSettings.FormStyle(Client_New.AppClass.AppGlobal.frmMessageSetting, Client_New.AppClass.AppGlobal.PrefSettings);
                this.Text = "Message Setting";
            }
            #region catch
            catch (Exception ex)
            {
                // Any failure while building the list is only logged, and the form still opens
                // with whatever nodes were added.
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            } 
            #endregion
        }
        private void frmMessageSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clears the global reference to this form as it closes; Load passes the same
                // reference to FormStyle.
                Client_New.AppClass.AppGlobal.frmMessageSetting = null;
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            } 
            #endregion
        }
        private void frmMessageSetting_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            } 
            #endregion
        }
        private void tvMessageList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Red text marks an unchecked field and black a checked one. This runs on user
                // clicks and also when code sets Checked, as in Load and ApplyPrefSetting.
                if (e.Node.Checked)
                    e.Node.ForeColor = Color.Black;
                else
                    e.Node.ForeColor = Color.Red;
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }
        private void tvMessageList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Convert.ToString turns a null Tag, on a node never given hint text, into an
                // empty string. " Minus " becomes a single space, so "Qty Minus Traded" shows as
                // "Qty Traded".
                tbColHeaderText.Text = Convert.ToString(e.Node.Tag).Replace(" Minus ", " ");
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }
        private void tvMessageList_DragDrop(object sender, DragEventArgs e)
        {
            // The drag started by ItemDrag carries a TreeNode, which the data object offers under
            // its type's full name. Drops carrying anything else are ignored.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                try
                {
                    // e.X and e.Y are screen coordinates, so they are turned into tree coordinates
                    // before the hit test. A drop on empty space gives a null node and changes
                    // nothing.
                    Point Pt = ((TreeView)(sender)).PointToClient(new Point(e.X, e.Y));
                    TreeNode DestinationNode = ((TreeView)sender).GetNodeAt(Pt);

                    TreeNode newNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                    if (DestinationNode != null)
                    {
                        int sindex = newNode.Index;
                        int dindex = DestinationNode.Index;

                        // Dropping a node on itself leaves the order as it is.
                        if (sindex == dindex)
                            return;

                        // Removing first shifts later nodes up by one, so the node lands after the
                        // target when dragged down and before it when dragged up. Moving index 2
                        // onto 5 removes it, the old index 5 becomes 4, and inserting at 5 places
                        // the node just after that node. Moving 5 onto 2 puts it at 2, ahead of
                        // the old node 2.
                        tvMessageList.Nodes.RemoveAt(sindex);
                        tvMessageList.Nodes.Insert(dindex, newNode);
                    }
                }
                #region catch
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message
                                        + Environment.NewLine + "Source :" + ex.Source
                                          + "     " + ex.TargetSite
                                          + Environment.NewLine + "     " + ex.StackTrace
                                          + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
                #endregion
            }
        }
        private void tvMessageList_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Allowing Move everywhere over the tree lets the drop reach DragDrop, which makes
                // its own checks.
                e.Effect = DragDropEffects.Move;
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }
        private void tvMessageList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // Starts the drag with the node itself as the data. The tree can receive it
                // because AllowDrop is set on it.
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }
        private void tvMessageList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter on a selected node jumps to the hint text box, so the user can type that
                // node's hint right away.
                if (e.KeyCode == Keys.Enter)
                {
                    if (tvMessageList.SelectedNode != null)
                    {
                        tbColHeaderText.Focus();
                    }
                }
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }

        private void tbColHeaderText_Leave(object sender, EventArgs e)
        {
            try
            {
                if (tvMessageList.SelectedNode != null)
                {
                    // The trimmed text replaces the node's Tag, which is the only place the hint
                    // text is kept. getMessageSettings reads it from there on save.
                    tvMessageList.SelectedNode.Tag = tbColHeaderText.Text.Trim();
                }
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator must be one non-blank character, as the saved entries are split
                // on a single character when they are read back. " Minus ".Trim() is "Minus", a
                // word reserved because AfterSelect strips " Minus " out of hint text.
                if (tbSeperator.Text.Trim().Length == 1 && tbSeperator.Text.Trim() != " Minus ".Trim())
                {
                    // The settings are built before the separator is stored, and both use the same
                    // trimmed text box value, so the entries and the stored separator match.
                    AppGlobal.PS.MessageSettings = getMessageSettings();
                    AppGlobal.PS.MessageSettingsSeperator = tbSeperator.Text.Trim();
                    // Writes the whole preferences object to PS.MAS and then closes. With a bad
                    // separator, nothing is stored and the form stays open.
                    NewPrefrence.WriteXml(ref AppGlobal.PS, "PS.MAS");
                    this.Close();
                }
                else
                {
                    MessageBox.Show(" please  check Columnseperater", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching AppGlobal.PS, so unsaved changes to the tree are dropped.
            this.Close();
        }
        #endregion
        #region public and private methods
        /// <summary>
        /// One entry per field in the tree's order, joined by '#': name, hint text, checked and
        /// position, split by the separator, as NewPrefrence.MessageSettings holds them.
        /// </summary>
        private string getMessageSettings()
        {
            string seperator = tbSeperator.Text.Trim();
            // With separator "|", a checked ExchangeId at the top with hint "Exch" and an
            // unchecked Qty second with no hint give "ExchangeId|Exch|True|0#Qty||False|1". A
            // bool's ToString writes "True" or "False", which Convert.ToBoolean reads back.
            return string.Join("#", tvMessageList.Nodes.Cast<TreeNode>().Select(node => node.Name + seperator + Convert.ToString(node.Tag) + seperator + node.Checked + seperator + node.Index));
        }
        private void ApplyPrefSetting()
        {
            try
            {
                // Missing preferences or an empty setting string keep the defaults built in Load.
                if (AppGlobal.PS != null && !string.IsNullOrEmpty(AppGlobal.PS.MessageSettings))
                {
                    string inputstr = AppGlobal.PS.MessageSettings;
                    string[] inputarr = inputstr.Split('#');

                    // The text box gets the saved separator, so a later Save reuses it unless the
                    // user changes it.
                    tbSeperator.Text = AppGlobal.PS.MessageSettingsSeperator;

                    // pos counts only entries whose name matched, so matched fields fill the top
                    // places in saved order. Fields absent from the settings keep their default
                    // relative order below them. For example, "Qty|..#Price|.." puts Qty at 0 and
                    // Price at 1, with ExchangeId next.
                    int pos = 0;
                    for (int i = 0; i < inputarr.Length; i++)
                    {
                        // Convert.ToChar needs the saved separator to be exactly one character,
                        // which Save enforces. Only the first three fields of an entry are read;
                        // the trailing index is not used, because the entry's place in the list
                        // already gives the order.
                        string[] s = inputarr[i].Split(Convert.ToChar(AppGlobal.PS.MessageSettingsSeperator));
                        // Entries are applied to nodes by name and the node is moved to the entry's
                        // place, so the saved order comes back; unknown names are skipped.
                        TreeNode node = tvMessageList.Nodes[s[0]];
                        if (node == null) continue;
                        node.Remove();
                        tvMessageList.Nodes.Insert(pos++, node);
                        node.Tag = s[1];
                        // Setting Checked raises AfterCheck, which recolours the node. Any
                        // exception, such as an unparsable boolean, ends the loop and is logged,
                        // leaving earlier entries applied.
                        node.Checked = Convert.ToBoolean(s[2]);
                    }

                    string output = string.Join("#", inputarr);
                }
            }
            #region catch
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message
                                    + Environment.NewLine + "Source :" + ex.Source
                                      + "     " + ex.TargetSite
                                      + Environment.NewLine + "     " + ex.StackTrace
                                      + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
            #endregion
        }
        #endregion
        #region dispose and iniitalize
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when one exists, then lets the base Form free its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The tree spans all six rows on the left. Four fixed 30-pixel rows hold the label and
        /// text box pairs, a percent row takes the spare height and holds Save, and the last
        /// 35-pixel row holds Cancel. AcceptButton ties Enter to Save, and KeyPreview lets the
        /// form's KeyDown handler see Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tvMessageList = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbColHeaderText = new System.Windows.Forms.TextBox();
            this.tbSeperator = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.19557F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.80443F));
            this.tableLayoutPanel1.Controls.Add(this.tvMessageList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbColHeaderText, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbSeperator, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(271, 378);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tvMessageList
            // 
            this.tvMessageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMessageList.Location = new System.Drawing.Point(3, 3);
            this.tvMessageList.Name = "tvMessageList";
            this.tvMessageList.AllowDrop = true;
            this.tableLayoutPanel1.SetRowSpan(this.tvMessageList, 6);
            this.tvMessageList.Size = new System.Drawing.Size(148, 372);
            this.tvMessageList.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(157, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Hint Text:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(157, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Column Seperator :";
            // 
            // tbColHeaderText
            // 
            this.tbColHeaderText.BackColor = System.Drawing.SystemColors.Info;
            this.tbColHeaderText.Location = new System.Drawing.Point(157, 33);
            this.tbColHeaderText.Name = "tbColHeaderText";
            this.tbColHeaderText.Size = new System.Drawing.Size(111, 20);
            this.tbColHeaderText.TabIndex = 3;
            // 
            // tbSeperator
            // 
            this.tbSeperator.BackColor = System.Drawing.SystemColors.Info;
            this.tbSeperator.Location = new System.Drawing.Point(157, 93);
            this.tbSeperator.Name = "tbSeperator";
            this.tbSeperator.Size = new System.Drawing.Size(70, 20);
            this.tbSeperator.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSave.Location = new System.Drawing.Point(175, 317);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(175, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmMessageSetting
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 378);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "frmMessageSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message Setting";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
