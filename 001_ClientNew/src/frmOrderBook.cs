/*
 * Shows the client's shared order table in a dockable grid, narrows it with a row filter and lets
 * the user modify or cancel open orders. Load binds the grid to AppGlobal.CTSClient.DtOrderBook
 * and builds _filter from the saved status setting and the row selected in the market watch;
 * ApplyFilter rebuilds the same filter later. Keys and the context menu lead to three cancel
 * paths, each of which sends a prepared cancel packet from AppGlobal.dctOrdPacket for rows in the
 * NEW state. Row changes, view changes and the static OrderTableMethods.OnOrderCount event all end
 * in AssignCounter, which recomputes the status-bar totals from the visible grid rows. FormClosed
 * removes the subscriptions and clears AppGlobal.frmOrderBook.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Client_New.AppClass;
using ClientInterface.ZALVIVEL;
using ClientInterface.CTSCommon;
using TalvaVia.RalrevanGrid;

namespace Client_New
{
    public partial class frmOrderBook : DockContent
    {
        #region Private Member 

        /// <summary>
        /// Has the same signature as OrderTableMethods_OnOrderCount, so that handler can hand
        /// itself to Invoke when the event is raised off the UI thread.
        /// </summary>
        private delegate void dlOrderTableMethods_OnOrderCount(int BuyOrder, int SellOrder, int BuyQty, int SellQty);
        /// <summary>
        /// Holds the last row filter built by Load or ApplyFilter; both start it over rather than
        /// adding to an older value.
        /// </summary>
        private string _filter = string.Empty;

        #endregion

        public frmOrderBook()
        {
            // Must run before the handlers below are attached, because it creates the grid and the
            // menu items they attach to.
            InitializeComponent();
            this.Load += new EventHandler(frmOrderBook_Load);
            this.FormClosed += new FormClosedEventHandler(frmOrderBook_FormClosed);
            this.KeyDown += new KeyEventHandler(frmOrderBook_KeyDown);
            dgvOrderBook.MouseClick += new MouseEventHandler(dgvOrderBook_MouseClick);
            dgvOrderBook.DataError += new DataGridViewDataErrorEventHandler(dgvOrderBook_DataError);
            dgvOrderBook.KeyDown += new KeyEventHandler(dgvOrderBook_KeyDown);
            // OnOrderCount is static, so this subscription keeps the form reachable until
            // FormClosed removes it.
            OrderTableMethods.OnOrderCount += new OrderTableMethods.OrderCount(OrderTableMethods_OnOrderCount);
            tlsmiModify.Click += new EventHandler(tlsmiModify_Click);
            tlsmiCancelSelectedOrder.Click += new EventHandler(tlsmiCancelSelectedOrder_Click);
            tlsmiCancelAllOrder.Click += new EventHandler(tlsmiCancelAllOrder_Click);
            dgvOrderBook.RowsAdded += new DataGridViewRowsAddedEventHandler(dgvOrderBook_RowsAdded);
            dgvOrderBook.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dgvOrderBook_RowsRemoved);
        }

        private void frmOrderBook_Load(object sender, EventArgs e)
        {
            int iScriptCode;
            string sExpiryDate;
            try
            {
                // Overrides the designer's single selection so the cancel handlers can act on
                // several selected rows at once.
                dgvOrderBook.MultiSelect = true;

                dgvOrderBook.BindSource = AppGlobal.CTSClient.DtOrderBook;
                // The totals follow the rows a new filter shows.
                AppGlobal.CTSClient.DtOrderBook.DefaultView.ListChanged += DtOrderBook_ListChanged;
                // The unique name is set before LoadSaveSettings is called, so the settings call
                // runs with this window's id plus the "OB" suffix.
                dgvOrderBook.UniqueName = CTSUtils.UniqueId + "OB";
                // Nine columns then get filtering switched on. Each lookup uses an as cast, so a
                // missing column or one of another type gives null and the access throws. The
                // catch logs that and skips the rest of Load, including the row filter.
                dgvOrderBook.LoadSaveSettings();

                (dgvOrderBook.Columns["Symbol"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["IntOrderNo"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["ExpiryDate"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["ExchangeId"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["LoginId"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["OrderStatus"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["BookType"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["BuyorSell"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;
                (dgvOrderBook.Columns["ExchangeOrderNo"] as DataGridViewAutoFilterTextBoxColumn).FilteringEnabled = true;

                // "N2" shows prices with two decimals and group separators; each Contains check
                // leaves the format alone when the column is absent.
                if (dgvOrderBook.Columns.Contains("TradePrice")) dgvOrderBook.Columns["TradePrice"].DefaultCellStyle.Format = "N2";
                if (dgvOrderBook.Columns.Contains("Price")) dgvOrderBook.Columns["Price"].DefaultCellStyle.Format = "N2";
                if (dgvOrderBook.Columns.Contains("TriggerPrice")) dgvOrderBook.Columns["TriggerPrice"].DefaultCellStyle.Format = "N2";
                dgvOrderBook.Columns["UniqueId"].Visible = false;
                dgvOrderBook.Columns["PriceDivisor"].Visible = false;

                // Expiry shows day, abbreviated month and four-digit year with no separators, the
                // same pattern used for the title below; the time columns add milliseconds and
                // AM/PM.
                if (dgvOrderBook.Columns.Contains("ExpiryDate")) dgvOrderBook.Columns["ExpiryDate"].DefaultCellStyle.Format = "ddMMMyyyy";
                if (dgvOrderBook.Columns.Contains("EntryTime")) dgvOrderBook.Columns["EntryTime"].DefaultCellStyle.Format = "dd/MM/yyyy hh:mm:ss.fff tt";
                if (dgvOrderBook.Columns.Contains("ModifiedTime")) dgvOrderBook.Columns["ModifiedTime"].DefaultCellStyle.Format = "dd/MM/yyyy hh:mm:ss.fff tt";
                if (dgvOrderBook.Columns.Contains("GtdTime")) dgvOrderBook.Columns["GtdTime"].DefaultCellStyle.Format = "dd/MM/yyyy hh:mm:ss.fff tt";

                // The status setting is converted to a number; zero or below, or no settings
                // object, means no single status is chosen.
                if (AppGlobal.PS != null && Convert.ToInt16(AppGlobal.PS.OpenOrderBookWith) > 0)
                {
                    // Example: if OpenOrderBookWith converts to 2, the filter is "OrderStatus= 2",
                    // and the title shows the setting as it converts to text.
                    _filter = "OrderStatus= " + Convert.ToInt16(AppGlobal.PS.OpenOrderBookWith);
                    this.Text = "OrderBook : " + AppGlobal.PS.OpenOrderBookWith;
                }
                else
                {
                    // With no chosen status, every order except COMPLETED is listed.
                    _filter = "OrderStatus not in (" + Convert.ToInt16(CTSEnums.OrderStatus.COMPLETED) + ")";
                    this.Text = "OrderBook : All Orders";
                }

                // The instrument is added only when the market watch exists, has rows, has a
                // selection and the MarketWatchStruct array is non-empty.
                if (AppGlobal.frmMarketWatch != null && AppGlobal.frmMarketWatch.dgvPortFolio.Rows.Count > 0 && AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows.Count > 0 && AppGlobal.MarketWatchStruct != null && AppGlobal.MarketWatchStruct.Length > 0)
                {
                    // The selected row's position is used directly as the index into
                    // MarketWatchStruct, so the grid rows and the array entries must stay in the
                    // same order.
                    iScriptCode = AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows[0].Index;
                    // A blank exchange or a token of 0 leaves the filter as the status part alone.
                    if (!string.IsNullOrEmpty(AppGlobal.MarketWatchStruct[iScriptCode].Exchange) && AppGlobal.MarketWatchStruct[iScriptCode].TokenNo != 0)
                    {
                        // Example: status part "OrderStatus= 2", token 1234 and an exchange whose
                        // enum value is 1 give "OrderStatus= 2 AND (TokenNo='1234'  AND
                        // ExchangeId='1' )". The exchange text is parsed to the ExchangeId enum
                        // and written as its number.
                        if (!string.IsNullOrEmpty(_filter))
                            _filter = _filter + " AND (TokenNo='" + Convert.ToInt32(AppGlobal.MarketWatchStruct[iScriptCode].TokenNo) + "'  AND ExchangeId='" + Convert.ToInt32(CTSEnums.StringToEnum<CTSEnums.ExchangeId>(Convert.ToString(AppGlobal.MarketWatchStruct[iScriptCode].Exchange))) + "' )";
                        else
                            _filter = " (TokenNo='" + Convert.ToInt32(AppGlobal.MarketWatchStruct[iScriptCode].TokenNo) + "'  AND ExchangeId='" + Convert.ToInt32(CTSEnums.StringToEnum<CTSEnums.ExchangeId>(Convert.ToString(AppGlobal.MarketWatchStruct[iScriptCode].Exchange))) + "' )";

                        sExpiryDate = string.Empty;
                        // DateTime.MinValue marks an instrument with no expiry, and then the title
                        // gets no date part.
                        if (AppGlobal.MarketWatchStruct[iScriptCode].ExpiryDate != DateTime.MinValue)
                        {
                            sExpiryDate = Convert.ToDateTime(AppGlobal.MarketWatchStruct[iScriptCode].ExpiryDate).ToString("ddMMMyyyy");
                        }

                        this.Text = this.Text + "  " + AppGlobal.MarketWatchStruct[iScriptCode].Exchange + " " + AppGlobal.MarketWatchStruct[iScriptCode].Symbol.ToString();
                        if (!string.IsNullOrEmpty(sExpiryDate)) this.Text = this.Text + " : " + sExpiryDate;
                    }
                }

                if (!string.IsNullOrEmpty(_filter))
                {
                    // The filter is set on the shared table's DefaultView. Setting RowFilter
                    // raises ListChanged, which the handler attached above turns into a totals
                    // refresh.
                    AppGlobal.CTSClient.DtOrderBook.DefaultView.RowFilter = _filter;
                }

                // Runs once after the filter, so the status bar is filled at load; any
                // OnOrderCount it raises reaches OrderTableMethods_OnOrderCount.
                OrderTableMethods.OrderCounter();

                //Hiding ID Column
                dgvOrderBook.Columns["ID"].Visible = false;

                AppGlobal.PrefSettings.FormStyle(AppGlobal.frmOrderBook, AppGlobal.PrefSettings);
            }
            catch (Exception ex)
            {
                // Load failures are only logged, so the form still opens, possibly unfiltered or
                // without its column formats.
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + System.Environment.NewLine + System.Environment.NewLine + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the grid, and this runs alongside
        /// dgvOrderBook_KeyDown.
        /// </summary>
        private void frmOrderBook_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape hands focus back to the market watch when it is open.
                if (AppGlobal.frmMarketWatch != null) AppGlobal.frmMarketWatch.Activate();
            }
        }

        private void frmOrderBook_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the global lets the next open create a new order book; code that reaches
            // the form through AppGlobal.frmOrderBook must expect null after this.
            AppGlobal.frmOrderBook = null;
            // Removes the static event's reference to the closed form, so counts raised later do
            // not call into disposed controls.
            OrderTableMethods.OnOrderCount -= OrderTableMethods_OnOrderCount;
            if (AppGlobal.CTSClient.DtOrderBook != null)
                AppGlobal.CTSClient.DtOrderBook.DefaultView.ListChanged -= DtOrderBook_ListChanged;
            // The closed grid lets go of the shared view, so a reopened book's grid follows it.
            dgvOrderBook.DataSource = null;
        }

        /// <summary>
        /// The view can raise ListChanged for each row change, and each raise posts one
        /// AssignCounter call to the UI thread.
        /// </summary>
        private void DtOrderBook_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Posted, so the totals are read once the grid has taken the change.
            BeginInvoke(new MethodInvoker(AssignCounter));
        }

        private void dgvOrderBook_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete asks once here; when OrderCancellation is on, the cancel handler asks a
                // second time before it sends anything.
                if (e.KeyCode == Keys.Delete)
                {
                    if (dgvOrderBook.SelectedRows.Count > 0)
                    {
                        if (MessageBox.Show(this, "Are  You  Sure  Want  to  Cancel  this Order  ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            tlsmiCancelSelectedOrder_Click(sender, e);
                        }
                    }
                }
                else if (e.KeyCode == Keys.Apps)
                {
                    int iColIndex, iRowIndex;
                    Point loc;
                    // CurrentCell is null when the grid has no rows; the access then throws and
                    // the catch logs it.
                    iColIndex = dgvOrderBook.CurrentCell.ColumnIndex;
                    iRowIndex = dgvOrderBook.CurrentCell.RowIndex;
                    if (iColIndex >= 0 && iRowIndex >= 0)
                    {

                        if (iRowIndex >= 0)
                        {
                            // The menu opens to the right of the current cell. Example: cell at
                            // (200, 40), width 80, form Left 100 and Top 50 give (200+80+100+10,
                            // 40+120+50) = (390, 210), and Show takes this point as screen
                            // coordinates.
                            loc = dgvOrderBook.GetCellDisplayRectangle(iColIndex, iRowIndex, true).Location;
                            loc.Offset(dgvOrderBook.GetCellDisplayRectangle(iColIndex, iRowIndex, true).Width + Left + 10, 120 + Top);
                            cntOrdBook.Show(loc);
                        }
                    }
                }
                else if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.F2)
                {
                    // Shift+F2 is the keyboard form of the Modify Order menu item.
                    tlsmiModify_Click(sender, e);
                }
                else if (e.KeyCode == Keys.C)
                {
                    // Only KeyCode is tested, so C with any modifier takes this branch. The
                    // question is asked only when OrderCancellation is on and rows are selected;
                    // otherwise the cancels go out with no prompt, and with nothing selected the
                    // loop does nothing.
                    if (AppGlobal.PS != null && AppGlobal.PS.OrderCancellation && dgvOrderBook.SelectedRows.Count > 0)
                    {
                        if (MessageBox.Show(this, "Are you sure want to Cancel All Order ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    int OrdNo;
                    int iExchID;
                    // Each selected row is read, and only rows in the NEW state are cancelled.
                    for (int iCtr = 0; iCtr < dgvOrderBook.SelectedRows.Count; iCtr++)
                    {
                        DataGridViewRow row = dgvOrderBook.SelectedRows[iCtr];
                        // Rows in any other state are passed over with nothing logged, unlike the
                        // menu's cancel path.
                        if (Convert.ToInt16(row.Cells["OrderStatus"].Value) == (short)CTSEnums.OrderStatus.NEW)
                        {
                            OrdNo = Convert.ToInt32(row.Cells["IntOrderNo"].Value);
                            iExchID = Convert.ToInt32(row.Cells["ExchangeId"].Value);
                            // When the market is closed, nothing is sent and the row is logged.
                            if (AppGlobal.CTSClient.MarketStatus != (short)CTSEnums.MarketStatus.ClOSE)
                            {
                                if (AppGlobal.dctOrdPacket.ContainsKey(OrdNo))
                                {
                                    #region CancelOrder

                                    // The dictionary is keyed by the internal order number and
                                    // holds the cancel packet already built for that order;
                                    // SendOrderToManager is given that packet and two zeros.
                                    GlobalFunctions.SendOrderToManager(AppGlobal.dctOrdPacket[OrdNo].OrderCancelpacket, 0, 0);

                                    #endregion
                                }
                                else
                                {
                                    LogWriter.WriteLog("IntOrdNo : " + OrdNo + " not in dictionary");
                                }
                            }
                            else
                            {
                                LogWriter.WriteLog(Convert.ToString((CTSEnums.ExchangeId)iExchID) + "Market Closed");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only, so a failure partway through leaves the earlier rows'
                // cancels already sent.
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Having a handler stops DataGridView from showing its default error dialog; cell data
        /// errors are dropped here without logging.
        /// </summary>
        private void dgvOrderBook_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvOrderBook_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hittest;
                    hittest = dgvOrderBook.HitTest(e.X, e.Y);

                    // The first column and the header row are excluded, so right-clicking them
                    // opens no menu.
                    if ((hittest.ColumnIndex > 0 && hittest.RowIndex >= 0))
                    {
                        // With one row selected, the clicked cell becomes current, and in full-row
                        // mode that moves the selection to its row, so the menu acts on it; with
                        // several rows selected, the selection is kept for a multi-row cancel.
                        if (dgvOrderBook.SelectedRows.Count == 1)
                            dgvOrderBook.CurrentCell = dgvOrderBook.Rows[hittest.RowIndex].Cells[hittest.ColumnIndex];

                        cntOrdBook.Show(Control.MousePosition);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + System.Environment.NewLine + System.Environment.NewLine + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Row removals and additions recompute the totals at once, on the thread that raises them.
        /// </summary>
        private void dgvOrderBook_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            AssignCounter();
        }

        private void dgvOrderBook_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            AssignCounter();
        }

        /// <summary>
        /// Public and also reached from Shift+F2. It sends nothing itself; it only checks the
        /// selection and opens or re-activates the single order entry window.
        /// </summary>
        public void tlsmiModify_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes through the global reference rather than this, so it needs
                // AppGlobal.frmOrderBook to be set while the form is open.
                AppGlobal.frmOrderBook.Focus();
                if (dgvOrderBook.SelectedRows.Count > 0)
                {
                    if (dgvOrderBook.SelectedRows.Count == 1)
                    {
                        #region

                        int iExchID = Convert.ToInt32(dgvOrderBook.SelectedRows[0].Cells["ExchangeId"].Value);
                        if (AppGlobal.CTSClient.MarketStatus != (short)CTSEnums.MarketStatus.ClOSE)
                        {
                            // Only NEW and PENDING orders can be modified; every refusal below
                            // goes to the log and not to a message box.
                            if (Convert.ToInt16(dgvOrderBook.SelectedRows[0].Cells["OrderStatus"].Value) == (short)CTSEnums.OrderStatus.NEW || Convert.ToInt16(dgvOrderBook.SelectedRows[0].Cells["OrderStatus"].Value) == (short)CTSEnums.OrderStatus.PENDING)
                            {
                                // Only one order entry window is kept. If it already exists it is
                                // brought forward and loads the selected order again.
                                if (AppGlobal.frmOrderEntry == null)
                                {
                                    // The new window is stored globally before Show, so a second
                                    // Modify while it is open takes the else branch.
                                    AppGlobal.frmOrderEntry = new frmOrderEntry();
                                    AppGlobal.frmOrderEntry.ShowInTaskbar = false;
                                    AppGlobal.frmOrderEntry.StartPosition = FormStartPosition.CenterScreen;
                                    AppGlobal.frmOrderEntry.Show();
                                }
                                else
                                {
                                    AppGlobal.frmOrderEntry.bOrdEntryActivate = true;
                                    AppGlobal.frmOrderEntry.frmOrderEntry_Activated(sender, e);
                                    AppGlobal.frmOrderEntry.Activate();
                                }
                            }
                            else
                            {
                                LogWriter.WriteLog("Order Can not be Modify.");
                            }
                        }
                        else
                        {
                            LogWriter.WriteLog("Currently Market is Closed");
                        }
                        #endregion
                    }
                    else
                    {
                        LogWriter.WriteLog("More than One Order Can not be Modified.");
                    }
                }
                else
                {

                    LogWriter.WriteLog("Please Select atleast than One Rpw For Modify Order.");
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + System.Environment.NewLine + System.Environment.NewLine + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        private void tlsmiCancelSelectedOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // Makes sure one click asks at most once, however many NEW rows are selected.
                bool bFlag = true;
                if (dgvOrderBook.SelectedRows.Count > 0)
                {
                    for (int iCtr = 0; iCtr < dgvOrderBook.SelectedRows.Count; iCtr++)
                    {
                        int OrdNo;
                        // Example: three selected rows with states NEW, PENDING and NEW, and
                        // OrderCancellation on. The first row asks once and is sent, the second is
                        // logged in red as not cancellable, and the third is sent without asking.
                        // Answering No returns before any row is sent.
                        if (Convert.ToInt16(dgvOrderBook.SelectedRows[iCtr].Cells["OrderStatus"].Value) == (short)CTSEnums.OrderStatus.NEW)
                        {
                            if (AppGlobal.PS != null && AppGlobal.PS.OrderCancellation)
                            {
                                if (bFlag)
                                {
                                    // The question comes only on reaching the first NEW row, so a
                                    // selection with no NEW rows never asks.
                                    if (MessageBox.Show(this, "Are you sure want to Cancel Order ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        return;
                                    }
                                    bFlag = false;
                                }
                            }

                            OrdNo = Convert.ToInt32(dgvOrderBook.SelectedRows[iCtr].Cells["IntOrderNo"].Value);
                            int iExchID = Convert.ToInt32(dgvOrderBook.SelectedRows[iCtr].Cells["ExchangeId"].Value);
                            if (AppGlobal.CTSClient.MarketStatus != (short)CTSEnums.MarketStatus.ClOSE)
                            {
                                if (AppGlobal.dctOrdPacket.ContainsKey(OrdNo))
                                {
                                    #region CancelOrder

                                    GlobalFunctions.SendOrderToManager(AppGlobal.dctOrdPacket[OrdNo].OrderCancelpacket, 0, 0);

                                    #endregion
                                }
                                else
                                {
                                    LogWriter.WriteLog("IntOrdNo : " + OrdNo + " not in dictionary");
                                }
                            }
                            else
                            {
                                // Closed-market and refusal messages here are logged in red,
                                // unlike the key path.
                                LogWriter.WriteLog(Convert.ToString((CTSEnums.ExchangeId)Convert.ToInt16(iExchID)) + "Market Closed", Color.Red);
                            }
                        }
                        else
                        {
                            LogWriter.WriteLog("This Order Can not be Cancelled.", Color.Red);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + System.Environment.NewLine + System.Environment.NewLine + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        private void tlsmiCancelAllOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks once before the loop, even when no row turns out to be NEW.
                if (AppGlobal.PS != null && AppGlobal.PS.OrderCancellation)
                {
                    if (MessageBox.Show(this, "Are you sure want to Cancel All Order ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                // Walks the grid's rows, so only orders the current filter shows are considered,
                // not the whole table.
                for (int iCtr = 0; iCtr < dgvOrderBook.Rows.Count; iCtr++)
                {
                    if (Convert.ToInt16(dgvOrderBook["OrderStatus", iCtr].Value) == (short)CTSEnums.OrderStatus.NEW)
                    {
                        int OrdNo = Convert.ToInt32(dgvOrderBook.Rows[iCtr].Cells["IntOrderNo"].Value);
                        int iExchID = Convert.ToInt32(dgvOrderBook.Rows[iCtr].Cells["ExchangeId"].Value);

                        if (AppGlobal.CTSClient.MarketStatus != (short)CTSEnums.MarketStatus.ClOSE)
                        {
                            if (AppGlobal.dctOrdPacket.ContainsKey(OrdNo))
                            {
                                #region CancelOrder

                                GlobalFunctions.SendOrderToManager(AppGlobal.dctOrdPacket[OrdNo].OrderCancelpacket, 0, 0);

                                #endregion
                            }
                            else
                            {
                                LogWriter.WriteLog("IntOrdNo : " + OrdNo + " not in dictionary");
                            }
                        }
                        else
                        {
                            // Re-reads the exchange from the grid through the column-name indexer
                            // rather than using iExchID.
                            LogWriter.WriteLog(Convert.ToString((CTSEnums.ExchangeId)Convert.ToInt16(dgvOrderBook["ExchangeId", iCtr].Value)) + "Market Closed");
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + System.Environment.NewLine + System.Environment.NewLine + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// May be raised from any thread; Invoke blocks the caller until the UI thread has run the
        /// handler again. The totals are then recounted from the grid rather than taken from the
        /// four arguments.
        /// </summary>
        private void OrderTableMethods_OnOrderCount(int BuyOrder, int SellOrder, int BuyQty, int SellOty)
        {
            if (this.InvokeRequired)
            {
                dlOrderTableMethods_OnOrderCount _objdlOrderTableMethods_OnOrderCount = new
                    dlOrderTableMethods_OnOrderCount(OrderTableMethods_OnOrderCount);
                this.Invoke(_objdlOrderTableMethods_OnOrderCount, new object[] { BuyOrder, SellOrder, BuyQty, SellOty });
            }
            else
            {
                AssignCounter();
            }
        }

        /// <summary>
        /// Recounts the four totals from the grid rows, so they always match what the current
        /// filter shows. Calls from other threads are marshalled with a blocking Invoke.
        /// </summary>
        private void AssignCounter()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { AssignCounter(); }));
            }
            else
            {
                try
                {
                    int qty, sqty;
                    decimal value, svalue;

                    // Rows with a DBNull Qty are skipped. Example: BUY rows with Qty 5 and 7 and a
                    // SELL row with Qty 3 give qty 12 and sqty 3. BuyorSell is converted to byte,
                    // so a DBNull there throws.
                    qty = dgvOrderBook.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Qty"].Value != DBNull.Value && Convert.ToByte(r.Cells["BuyorSell"].Value) == Convert.ToByte(CTSEnums.BuySell.BUY)).Sum(r => Convert.ToInt32(r.Cells["Qty"].Value));
                    sqty = dgvOrderBook.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Qty"].Value != DBNull.Value && Convert.ToByte(r.Cells["BuyorSell"].Value) == Convert.ToByte(CTSEnums.BuySell.SELL)).Sum(r => Convert.ToInt32(r.Cells["Qty"].Value));
                    // The value totals multiply Qty by Price by PriceDivisor for each row where none
                    // of the three is DBNull. Example: Qty 10, Price 2.50 and PriceDivisor 100 add
                    // 2500 to the buy value.
                    value = dgvOrderBook.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Qty"].Value != DBNull.Value && r.Cells["Price"].Value != DBNull.Value && r.Cells["PriceDivisor"].Value != DBNull.Value && (CTSEnums.BuySell)r.Cells["BuyorSell"].Value == CTSEnums.BuySell.BUY).Sum(r => Convert.ToInt32(r.Cells["Qty"].Value) * Convert.ToDecimal(r.Cells["Price"].Value) * Convert.ToInt32(r.Cells["PriceDivisor"].Value));
                    svalue = dgvOrderBook.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Qty"].Value != DBNull.Value && r.Cells["Price"].Value != DBNull.Value && r.Cells["PriceDivisor"].Value != DBNull.Value && (CTSEnums.BuySell)r.Cells["BuyorSell"].Value == CTSEnums.BuySell.SELL).Sum(r => Convert.ToInt32(r.Cells["Qty"].Value) * Convert.ToDecimal(r.Cells["Price"].Value) * Convert.ToInt32(r.Cells["PriceDivisor"].Value));

                    // The labels are set only after all four sums succeed, so an exception leaves
                    // every label at its previous value. Values use "F2" with no group separators;
                    // quantities use "N0" with separators, so 12500 shows as 12,500 under a
                    // culture that groups with commas.
                    tlsb_BuyOrder.Text = value.ToString("F2");
                    tlsl_BuyOrderQty.Text = qty.ToString("N0");
                    tlsl_SellOrder.Text = svalue.ToString("F2");
                    tlsl_SellOrderQty.Text = sqty.ToString("N0");
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        /// <summary>
        /// Public, so other windows can reset or rebuild the filter. Passing true drops both the
        /// status setting and the instrument and lists every order except COMPLETED.
        /// </summary>
        public void ApplyFilter(bool removeFilter)
        {
            int iScriptCode;
            string sExpiryDate;
            try
            {
                // The filter starts empty, and each branch below builds it again.
                _filter = string.Empty;
                if (removeFilter)
                {
                    _filter = "OrderStatus not in (" + Convert.ToInt16(CTSEnums.OrderStatus.COMPLETED) + ")";
                    this.Text = "OrderBook : All Orders";
                }
                else
                {
                    // As in Load, with no status set every order except COMPLETED is listed, and
                    // the title starts again before the instrument is added.
                    if (AppGlobal.PS != null && Convert.ToInt16(AppGlobal.PS.OpenOrderBookWith) > 0)
                    {
                        _filter = "OrderStatus= " + Convert.ToInt16(AppGlobal.PS.OpenOrderBookWith);
                        this.Text = "OrderBook : " + AppGlobal.PS.OpenOrderBookWith;
                    }
                    else
                    {
                        _filter = "OrderStatus not in (" + Convert.ToInt16(CTSEnums.OrderStatus.COMPLETED) + ")";
                        this.Text = "OrderBook : All Orders";
                    }

                    if (AppGlobal.frmMarketWatch != null && AppGlobal.frmMarketWatch.dgvPortFolio.Rows.Count > 0 && AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows.Count > 0 && AppGlobal.MarketWatchStruct != null && AppGlobal.MarketWatchStruct.Length > 0)
                    {
                        iScriptCode = AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows[0].Index;
                        if (!string.IsNullOrEmpty(AppGlobal.MarketWatchStruct[iScriptCode].Exchange) && AppGlobal.MarketWatchStruct[iScriptCode].TokenNo != 0)
                        {
                            if (!string.IsNullOrEmpty(_filter))
                                _filter = _filter + " AND (TokenNo='" + Convert.ToInt32(AppGlobal.MarketWatchStruct[iScriptCode].TokenNo) + "'  AND ExchangeId='" + Convert.ToInt32(CTSEnums.StringToEnum<CTSEnums.ExchangeId>(Convert.ToString(AppGlobal.MarketWatchStruct[iScriptCode].Exchange))) + "' )";
                            else
                                _filter = " (TokenNo='" + Convert.ToInt32(AppGlobal.MarketWatchStruct[iScriptCode].TokenNo) + "'  AND ExchangeId='" + Convert.ToInt32(CTSEnums.StringToEnum<CTSEnums.ExchangeId>(Convert.ToString(AppGlobal.MarketWatchStruct[iScriptCode].Exchange))) + "' )";

                            sExpiryDate = string.Empty;
                            if (AppGlobal.MarketWatchStruct[iScriptCode].ExpiryDate != DateTime.MinValue)
                            {
                                sExpiryDate = Convert.ToDateTime(AppGlobal.MarketWatchStruct[iScriptCode].ExpiryDate).ToString("ddMMMyyyy");
                            }

                            // The instrument is appended to the title the status branch set.
                            this.Text = this.Text + "  " + AppGlobal.MarketWatchStruct[iScriptCode].Exchange + " " + AppGlobal.MarketWatchStruct[iScriptCode].Symbol.ToString();
                            if (!string.IsNullOrEmpty(sExpiryDate)) this.Text = this.Text + " : " + sExpiryDate;
                        }
                    }
                }

                // Unlike Load, the filter is always assigned here, and the ListChanged it raises
                // refreshes the totals through DtOrderBook_ListChanged.
                AppGlobal.CTSClient.DtOrderBook.DefaultView.RowFilter = _filter;

            }
            catch (Exception ex)
            {
                // A failure while building the filter is logged and the view keeps its previous
                // RowFilter, though _filter and the title may already hold the new values.
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
    }
}
