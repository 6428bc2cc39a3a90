/*
 * A user control shows a two-column list of message kinds, each with a count. The constructor
 * builds the columns and six rows. Each row and its counter cell are keyed by name, so string
 * lookups find them. UpdateCounter may be called from any thread and moves itself onto the UI
 * thread. MarketPicture and Index only bump fields, which the 10-second timer copies into the
 * list. Every other kind increments the displayed text at once.
 */
using System;
using System.Windows.Forms;


namespace TalvaVia
{
    public partial class BctMsgList : UserControl
    {
        public long MarketPicCounter = 0;
        /// <summary>
        /// Changed only on the UI thread by UpdateCounter. The list shows these values up to one
        /// timer interval late.
        /// </summary>
        public long UpdateCntMP = 0, UpdateCntIndex = 0;

        public const string MessageType = "MessageType";
        public const string Counter = "Counter";
        public const string MarketStatus = "MarketStatus";
        public const string MarketPicture = "MarketPicture";
        public const string Index = "Index";
        public const string DprChange = "DprChange";
        public const string ExchangeMessage = "ExchangeMessage";
        public const string Errors = "Errors";

        public BctMsgList()
        {
            InitializeComponent();
            // Made here rather than on Load, so a message counted, or a timer tick, before the list is
            // shown finds its row.
            BctMsgList_Load(this, EventArgs.Empty);
            tmrUpdateCounter.Tick += new EventHandler(tmrUpdateCounter_Tick);
        }

        public ListView.ColumnHeaderCollection Columns
        {
            get
            { return lvMsgDetails.Columns; }
        }

        private void BctMsgList_Load(object sender, EventArgs e)
        {
            GenerateListColumnsView();
            InsertListItemsView();
            Columns[0].Width = 120;
            // Width here is the 210 set by InitializeComponent, so the Counter column gets the
            // remaining 90 pixels.
            Columns[1].Width = Width - 120;
        }

        private void GenerateListColumnsView()
        {
            lvMsgDetails.View = View.Details;
            lvMsgDetails.Columns.Clear();
            ColumnHeader header1 = new ColumnHeader();
            header1.DisplayIndex = 0;
            header1.Name = MessageType;
            header1.Text = MessageType;
            lvMsgDetails.Columns.Add(header1);

            ColumnHeader header2 = new ColumnHeader();
            header2.DisplayIndex = 0;
            header2.Name = Counter;
            header2.Text = Counter;
            header2.TextAlign = HorizontalAlignment.Right;
            lvMsgDetails.Columns.Add(header2);
        }

        private void InsertListItemsView()
        {
            AddListViewItem(MarketStatus);
            AddListViewItem(MarketPicture);
            AddListViewItem(Index);
            AddListViewItem(DprChange);
            AddListViewItem(ExchangeMessage);
            AddListViewItem(Errors);
        }

        private void AddListViewItem(string messgType)
        {
            ListViewItem lvItem = new ListViewItem(messgType);
            // The item's Name is the key that Items[messgType] looks up. Without it, UpdateCounter
            // and the timer tick would get null and throw.
            lvItem.Name = messgType;
            ListViewItem.ListViewSubItem itemCounter = new ListViewItem.ListViewSubItem();
            // Keyed the same way so SubItems[Counter] finds this cell; the text starts at "0"
            // because UpdateCounter parses it back as a number.
            itemCounter.Name = Counter;
            itemCounter.Text = "0";

            lvItem.SubItems.Add(itemCounter);
            lvMsgDetails.Items.Add(lvItem);
        }


        public void UpdateCounter(string messgType)
        {
            // BeginInvoke queues the same call on the UI thread and returns without waiting. The
            // counting then runs in the else branch there, so the fields and the list are touched
            // from one thread only.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                    UpdateCounter(messgType)));
            }
            else
            {
                if (messgType == MarketPicture)
                    UpdateCntMP = UpdateCntMP + 1;
                else if (messgType == Index)
                    UpdateCntIndex = UpdateCntIndex + 1;
                else
                {
                    Int32 count;
                    // An unknown kind has no row, so the lookup yields null and this throws. A
                    // known row reading "4" becomes "5".
                    count = System.Convert.ToInt32(lvMsgDetails.Items[messgType].SubItems[Counter].Text);
                    lvMsgDetails.Items[messgType].SubItems[Counter].Text = (++count).ToString();
                }
            }

        }

        private void tmrUpdateCounter_Tick(object sender, EventArgs e)
        {
            // These rows are overwritten with the running totals, not incremented. A count made
            // between ticks appears at the next tick.
            lvMsgDetails.Items[MarketPicture].SubItems[Counter].Text = UpdateCntMP.ToString();
            lvMsgDetails.Items[Index].SubItems[Counter].Text = UpdateCntIndex.ToString();
        }
    }
}
