/*
 * Shows a two-column details list with one row per order or trade message type and a running count
 * beside it. The constructor builds the columns and seeds every row at zero. UpdateCounter then
 * finds a row by its message-type name and adds one to its count, moving the work onto the UI
 * thread when called from another thread.
 */
using System;
using System.Windows.Forms;

namespace TalvaVia
{
    public class DbMsgList : UserControl
    {
        #region Controls

        private ListView lvMsgDetails;

        #endregion

        #region Display Designer Code


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvMsgDetails = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvMsgDetails
            // 
            this.lvMsgDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMsgDetails.GridLines = true;
            this.lvMsgDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMsgDetails.LabelWrap = false;            
            this.lvMsgDetails.Location = new System.Drawing.Point(0, 0);
            this.lvMsgDetails.MultiSelect = false;
            this.lvMsgDetails.Name = "lvMsgDetails";
            this.lvMsgDetails.Size = new System.Drawing.Size(214, 232);
            this.lvMsgDetails.TabIndex = 3;
            this.lvMsgDetails.UseCompatibleStateImageBehavior = false;
            this.lvMsgDetails.View = System.Windows.Forms.View.Details;
            // 
            // DbMsgList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvMsgDetails);
            this.Name = "DbMsgList";
            this.Size = new System.Drawing.Size(214, 232);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        public DbMsgList()
        {
            InitializeComponent();
            // Made here rather than on Load, so a message counted before the list is shown finds its row.
            DbMsgList_Load(this, EventArgs.Empty);
        }

        /// <summary>
        /// Exposes the inner list's own column collection, so columns added after construction sit
        /// after Counter.
        /// </summary>
        public ListView.ColumnHeaderCollection Columns
        {
            get
            {
                return lvMsgDetails.Columns;
            }
        }

        private void DbMsgList_Load(object sender, EventArgs e)
        {
            GenerateListColumnsView();
            InsertListItemsView();
        }

        private void GenerateListColumnsView()
        {
            lvMsgDetails.View = View.Details;
            // This clears any columns added through the Columns property before it runs.
            lvMsgDetails.Columns.Clear();            
            ColumnHeader chMessagType = new ColumnHeader();

            chMessagType.DisplayIndex = 0;
            chMessagType.Name = "MessageType";
            chMessagType.Text = "MessageType";
            lvMsgDetails.Columns.Add(chMessagType);

            ColumnHeader chCounter = new ColumnHeader();
            chCounter.DisplayIndex = 0;
            chCounter.Name = "Counter";
            chCounter.Text = "Counter";
            // Right alignment keeps counts of different widths lined up.
            chCounter.TextAlign = HorizontalAlignment.Right;
            lvMsgDetails.Columns.Add(chCounter);
        }

        private void InsertListItemsView()
        {
            // Each text becomes both the shown label and the lookup key that UpdateCounter uses,
            // so renaming one here changes what callers must pass.
            AddListViewItem("OrderEntry Request");
            AddListViewItem("OrderEntry Confirm");
            AddListViewItem("OrderEntry Error");
            AddListViewItem("OrderModify Request");
            AddListViewItem("OrderModify Confirm");
            AddListViewItem("OrderModify Error");
            AddListViewItem("OrderCancel Request");
            AddListViewItem("OrderCancel Confirm");
            AddListViewItem("OrderCancel Error");
            AddListViewItem("Order Trigger");
            AddListViewItem("TradeConfirmation");
        }

        private void AddListViewItem(string messgType)
        {
            ListViewItem lItem = new ListViewItem(messgType);
            // Name is the key for Items[messgType], and the sub-item's Name Counter is the key for
            // SubItems["Counter"]. Text starts at 0 so the first update reads a valid number.
            lItem.Name = messgType;
            ListViewItem.ListViewSubItem subCounter = new ListViewItem.ListViewSubItem();
            subCounter.Name = "Counter";
            subCounter.Text = "0";
            lItem.SubItems.Add(subCounter);
            lvMsgDetails.Items.Add(lItem);
        }

        /// <summary>
        /// messgType must match one of the names in InsertListItemsView, otherwise the keyed lookup
        /// finds no row. Calls from other threads are queued with
        /// BeginInvoke, so they return before the count changes.
        /// </summary>
        public void UpdateCounter(string messgType)
        {
            if (InvokeRequired)
            {
                // Re-enters UpdateCounter on the UI thread with the same messgType; there
                // InvokeRequired is false, so the else branch runs.
                this.BeginInvoke(new MethodInvoker(delegate { UpdateCounter(messgType); }));
            }
            else
            {
                // The count is read back from the cell text because the list keeps no separate
                // number: a cell showing 4 parses to 4, becomes 5, and is written back as 5.
                int count = Convert.ToInt32(lvMsgDetails.Items[messgType].SubItems["Counter"].Text);
                lvMsgDetails.Items[messgType].SubItems["Counter"].Text = (++count).ToString();
            }
        }

    }
}
