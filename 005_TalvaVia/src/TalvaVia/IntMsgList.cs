/*
 * Shows a two-column list with one row per internal message type and a running count beside it,
 * starting at zero. The constructor builds the columns and fifteen rows. Each row is keyed by its
 * type name, and its count cell is keyed by the name Counter. UpdateCounter finds both by those
 * keys and adds one. Calls from another thread are posted to the UI thread, so counting can be
 * driven from any thread.
 */
namespace TalvaVia
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class IntMsgList : UserControl
    {
        /// <summary>
        /// The first two constants name the columns; the other fifteen match the row keys that
        /// UpdateCounter looks up.
        /// </summary>
        public const string MessageType = "MessageType";
        public const string Counter = "Counter";
        public const string Logon = "Logon";
        public const string Logoff = "Logoff";
        public const string Download = "Download";
        public const string OrdEntryReq = "OrdEntryReq";
        public const string OrdEntryConf = "OrdEntryConf";
        public const string OrdEntryErr = "OrdEntryErr";
        public const string OrdModifyReq = "OrdModifyReq";
        public const string OrdModifyConf = "OrdModifyConf";
        public const string OrdModifyErr = "OrdModifyErr";
        public const string OrdCancelReq = "OrdCancelReq";
        public const string OrdCancelConf = "OrdCancelConf";
        public const string OrdCancelErr = "OrdCancelErr";
        public const string OrdTrigger = "OrdTrigger";
        public const string Trade = "Trade";
        public const string Error = "Error";
        private ListView lvMsgDetails;
        private IContainer components = null;

        public IntMsgList()
        {
            this.InitializeComponent();
            // Made here rather than on Load, so a message counted before the list is shown finds its row.
            this.IntMsgList_Load(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hands out the inner list's header collection so a host can size or rename the two
        /// columns.
        /// </summary>
        public ListView.ColumnHeaderCollection Columns
        {
            get
            {
                return this.lvMsgDetails.Columns;
            }
        }

        private void GenerateListColumnsView()
        {
            this.lvMsgDetails.View = View.Details;
            // Clearing first keeps a second call from adding the columns twice.
            this.lvMsgDetails.Columns.Clear();
            ColumnHeader header1 = new ColumnHeader {
                DisplayIndex = 0,
                Name = "MessageType",
                Text = "MessageType"
            };
            this.lvMsgDetails.Columns.Add(header1);
            ColumnHeader header2 = new ColumnHeader {
                DisplayIndex = 0,
                Name = "Counter",
                Text = "Counter",
                TextAlign = HorizontalAlignment.Right
            };
            this.lvMsgDetails.Columns.Add(header2);
        }

        private void InitializeComponent()
        {
            this.lvMsgDetails = new ListView();
            base.SuspendLayout();
            this.lvMsgDetails.Dock = DockStyle.Fill;
            this.lvMsgDetails.GridLines = true;
            this.lvMsgDetails.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvMsgDetails.LabelWrap = false;
            this.lvMsgDetails.Location = new Point(0, 0);
            this.lvMsgDetails.MultiSelect = false;
            this.lvMsgDetails.Name = "lvMsgDetails";
            this.lvMsgDetails.Size = new Size(229, 233);
            this.lvMsgDetails.TabIndex = 2;
            this.lvMsgDetails.UseCompatibleStateImageBehavior = false;
            this.lvMsgDetails.View = View.Details;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lvMsgDetails);
            base.Name = "IntMsgList";
            base.Size = new Size(229, 233);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Creates the rows; the constructor calls it, so UpdateCounter finds them before the control
        /// loads.
        /// </summary>
        private void IntMsgList_Load(object sender, EventArgs e)
        {
            this.GenerateListColumnsView();
            this.InsertListItemsView();
        }

        /// <summary>
        /// Rows appear in this order, and each string must match a constant for UpdateCounter's key
        /// lookup to find the row.
        /// </summary>
        private void InsertListItemsView()
        {
            this.AddListViewItem("Logon");
            this.AddListViewItem("Logoff");
            this.AddListViewItem("Download");
            this.AddListViewItem("OrdEntryReq");
            this.AddListViewItem("OrdEntryConf");
            this.AddListViewItem("OrdEntryErr");
            this.AddListViewItem("OrdModifyReq");
            this.AddListViewItem("OrdModifyConf");
            this.AddListViewItem("OrdModifyErr");
            this.AddListViewItem("OrdCancelReq");
            this.AddListViewItem("OrdCancelConf");
            this.AddListViewItem("OrdCancelErr");
            this.AddListViewItem("OrdTrigger");
            this.AddListViewItem("Trade");
            this.AddListViewItem("Error");
        }

        /// <summary>
        /// BeginInvoke returns before the count changes; the re-entered call then runs on the UI
        /// thread, finds InvokeRequired false and does the increment.
        /// </summary>
        public void UpdateCounter(string messgType)
        {
            if (base.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate {
                    this.UpdateCounter(messgType);
                }));
            }
            else
            {
                // Reads the cell text back as a number and adds one, so "4" becomes 5 and is
                // written back as "5". A type with no row, including MessageType and Counter,
                // gives a null item and ends in a NullReferenceException.
                int count = Convert.ToInt32(this.lvMsgDetails.Items[messgType].SubItems["Counter"].Text) + 1;
                this.lvMsgDetails.Items[messgType].SubItems["Counter"].Text = count.ToString();
            }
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
        /// The item's Name makes it reachable as Items[messgType], and naming the second cell
        /// Counter lets SubItems["Counter"] find it; every count starts at "0".
        /// </summary>
        private void AddListViewItem(string messgType)
        {
            ListViewItem.ListViewSubItem itemCounter = new ListViewItem.ListViewSubItem {
                Name = "Counter",
                Text = "0"
            };
            ListViewItem lvItem = new ListViewItem(messgType) {
                Name = messgType
            };
            lvItem.SubItems.Add(itemCounter);
            this.lvMsgDetails.Items.Add(lvItem);
        }
    }
}
