/*
 * Keeps the main window's title, toolbar, status-strip counters and docked child forms in step
 * with the client session. Most methods that touch controls check InvokeRequired and run
 * themselves again on the UI thread, with Invoke, which waits, or BeginInvoke, which does not.
 * State is shared through AppGlobal: the child form references, the CTSClient data tables, the
 * order-reference dictionary and the preference settings. At login, OpenFormOnlogin(true) shows
 * the trading menus and SetStatus(true) writes the session IDs into the title. At logout,
 * CloseAllOpenForm, ClearTable and SetStatus(false) tear the session down, and the table-event
 * handlers refresh the counters in between. ReadWorkSpace rebuilds the docked layout from a saved
 * file, using GetContentFromPersistString to create each saved pane.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Client_New.AppClass;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;
using WeifenLuo.WinFormsUI.Docking;

namespace Client_New
{
    public partial class frmMain : Form
    {
        #region Methods

        #region Public

        #region FromSetStatus

        /// <summary>
        /// Set application status
        /// </summary>
        /// <param name="isOnline">true = online / false = offline</param>
        public void SetStatus(bool isOnline)
        {
            // Each branch is covered by this try, so an exception thrown by Invoke on a worker
            // thread is logged here too and not passed back to the caller.
            try
            {
                // WinForms controls may only be changed on the thread that created them.
                // InvokeRequired is true when a network or worker thread calls in.
                if (this.InvokeRequired)
                {
                    dlSetStatus d = new dlSetStatus(SetStatus);
                    // Invoke blocks the calling thread until the UI thread has run the call. The
                    // re-entered call finds InvokeRequired false and takes the else branch.
                    this.Invoke(d, new object[] { isOnline });  // invoke the same function on main thread.
                }
                else
                {
                    if (isOnline)
                    {
                        // The title reads the user, CTCL and member IDs from CTSClient at the
                        // moment of the call, so they must be filled before SetStatus(true) is
                        // called.
                        AppGlobal.frmMain.Text = "SelteLor Client : " + AppGlobal.CTSClient.UserID + " || Ctcl : " + AppGlobal.CTSClient.CtclID + " || Membr : " + AppGlobal.CTSClient.MemberID;
                    }
                    else
                    {
                        // Going offline resets the title and zeroes the same twelve counters that
                        // ClearCounter zeroes, so stale figures from the last session are not left
                        // on screen.
                        AppGlobal.frmMain.Text = "Client";
                        this.tsbBOrd.Text = "0";
                        this.tsbBOrdQty.Text = "0";
                        this.tsbBTO.Text = "0";
                        this.tsbBTrd.Text = "0";
                        this.tsbBTrdQty.Text = "0";
                        this.tsbM2M.Text = "0";
                        this.tsbSOrd.Text = "0";
                        this.tsbSOrdQty.Text = "0";
                        this.tsbSTO.Text = "0";
                        this.tsbSTrd.Text = "0";
                        this.tsbSTrdQty.Text = "0";
                        this.tsbTTO.Text = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                // All handlers in this file log the message, source, target method and stack
                // trace, followed by a separator line, instead of rethrowing.
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                               "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                               ex.StackTrace + Environment.NewLine +
                                                               "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #endregion

        #region FromCloseAllOpenForm

        /// <summary>
        /// Close all open form on logout
        /// </summary>
        internal void CloseAllOpenForm()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // The delegate takes no arguments, so an empty argument array is passed to
                    // Invoke.
                    dlCloseAllOpenForm d = new dlCloseAllOpenForm(CloseAllOpenForm);
                    this.Invoke(d, new object[] { });  // invoke the same function on main thread.
                }
                else
                {
                    // Each child form is closed only if its AppGlobal reference is set. This
                    // method does not assign the references afterwards.
                    if (AppGlobal.FrmMessage != null)
                    {
                        AppGlobal.FrmMessage.Close();
                    }
                    if (AppGlobal.frmBestFive != null)
                    {
                        AppGlobal.frmBestFive.Close();
                    }
                    if (AppGlobal.frmMarketWatch != null)
                    {
                        AppGlobal.frmMarketWatch.Close();
                    }
                    if (AppGlobal.frmNetPosition != null)
                    {
                        AppGlobal.frmNetPosition.Close();
                    }
                    if (AppGlobal.frmOrderBook != null)
                    {
                        AppGlobal.frmOrderBook.Close();
                    }
                    if (AppGlobal.frmTradeBook != null)
                    {
                        AppGlobal.frmTradeBook.Close();
                    }
                    #region MARGINE

                    // The margin watch form is closed in the same way as the other child forms.
                    if (AppGlobal.frmMargineWatch != null)
                    {
                        AppGlobal.frmMargineWatch.Close();
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                               "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                               ex.StackTrace + Environment.NewLine +
                                                               "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #endregion

        #region FromOpenFormOnlogin

        /// <summary>
        /// Open all form on login
        /// </summary>
        /// <param name="isDownloaded"></param>
        internal void OpenFormOnlogin(bool isDownloaded)
        {
            // The try block sits only in the UI-thread branch, so an exception raised by Invoke
            // itself reaches the caller instead of the log.
            if (this.InvokeRequired)
            {
                dlOpenFormOnlogin d = new dlOpenFormOnlogin(OpenFormOnlogin);
                this.Invoke(d, new object[] { isDownloaded });  // invoke the same function on main thread.
            }
            else
            {
                try
                {
                    // One flag shows or hides all nine trading and book entries together. Passing
                    // false hides the whole group, and true shows it once data has been
                    // downloaded.
                    this.tlsMenuTrading.Visible = isDownloaded;
                    this.tlsbtnMarkerWatch.Visible = isDownloaded;
                    this.tlsMenuBook.Visible = isDownloaded;
                    this.tlsbtnOBook.Visible = isDownloaded;
                    this.tlsbtnTBook.Visible = isDownloaded;
                    this.tlsbtnNPosition.Visible = isDownloaded;
                    this.toolStripSeparator1.Visible = isDownloaded;
                    this.tlsRMSWatch.Visible = isDownloaded;
                    this.ssMargineWatch.Visible = isDownloaded;
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                               "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                               ex.StackTrace + Environment.NewLine +
                                                               "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        #endregion

        #endregion Public

        #region Private
        /// <summary>
        /// Creates the bottom-docked message window once. ReadWorkSpace holds the same creation
        /// steps.
        /// </summary>
        private void OpenMessageLog()
        {
            try
            {
                // The null check keeps a single instance. The close button is hidden so the pane
                // cannot be closed from its tab.
                if (AppGlobal.FrmMessage == null)
                {
                    AppGlobal.FrmMessage = new frmMessageWindow();
                    AppGlobal.FrmMessage.ShowHint = DockState.DockBottom;
                    AppGlobal.FrmMessage.CloseButtonVisible = false;
                    AppGlobal.FrmMessage.Show(AppGlobal.frmMain.dockMain);
                }
            }
            catch (Exception ex)
            {
                // This log line uses a shorter format, prefixed with the method name found by
                // reflection.
                LogWriter.WriteErrorLog(MethodBase.GetCurrentMethod().Name + " Minus Error : " + ex.Message + "|" + ex.StackTrace);
            }
        }

        /// <summary>
        /// AddPendingOrderinDictionary
        /// </summary>
        private void AddPendingOrderinDictionary()
        {
            // Rebuilds entries in AppGlobal.dctOrdPacket for orders in the order book whose status
            // is OP. Each entry holds the packets later used to modify or cancel that order.
            try
            {
                // Nothing happens when the table is null or has no rows, and the dictionary is
                // then not created.
                if (AppGlobal.CTSClient.DtOrderBook != null)
                {
                    if (AppGlobal.CTSClient.DtOrderBook.Rows.Count > 0)
                    {
                        // The dictionary is created lazily, and entries that already exist are
                        // kept.
                        if (AppGlobal.dctOrdPacket == null)
                            AppGlobal.dctOrdPacket = new Dictionary<long, OrderReference>();


                        // The filter compares OrderStatus with the integer value of the OP enum
                        // member, written as a quoted string. For an enum value n, the expression
                        // reads OrderStatus = 'n'.
                        DataRow[] drs = AppGlobal.CTSClient.DtOrderBook.Select("OrderStatus = '" + Convert.ToInt32(ClientInterface.CTSCommon.CTSEnums.OrderStatus.OP) + "'");

                        for (int i = 0; i < drs.Length; i++)
                        {
                            CTSPackets.OrderRequest sop;
                            // A fresh packet is built for each row. A column is copied only when
                            // it is not DBNull, otherwise the field keeps the value the
                            // constructor gave it.
                            sop = new CTSPackets.OrderRequest();

                            if (drs[i]["ExchangeId"] != DBNull.Value)
                                sop.ExchangeId = Convert.ToInt32(drs[i]["ExchangeId"]);
                            // Convert.ToInt16 throws OverflowException for values outside -32768
                            // to 32767. Such an exception ends the loop through the catch, and
                            // rows already added stay in the dictionary.
                            if (drs[i]["UniqueId"] != DBNull.Value)
                                sop.UniqueId = Convert.ToInt16(drs[i]["UniqueId"]);
                            if (drs[i]["LoginId"] != DBNull.Value)
                                sop.LoginId = Convert.ToString(drs[i]["LoginId"]);
                            if (drs[i]["IntOrderNo"] != DBNull.Value)
                                sop.IntOrderNo = Convert.ToInt16(drs[i]["IntOrderNo"]);
                            if (drs[i]["ExchangeOrderNo"] != DBNull.Value)
                                sop.ExchangeOrderNo = Convert.ToInt64(drs[i]["ExchangeOrderNo"]);
                            if (drs[i]["TokenNo"] != DBNull.Value)
                                sop.ContractInfo.TokenNo = Convert.ToInt32(drs[i]["TokenNo"]);
                            if (drs[i]["Symbol"] != DBNull.Value)
                                sop.ContractInfo.Symbol = Convert.ToString(drs[i]["Symbol"]);
                            // Date columns are turned into seconds by CTSMethods.DateTimeToSecond
                            // before being stored in the packet.
                            if (drs[i]["ExpiryDate"] != DBNull.Value)
                                sop.ContractInfo.ExpiryDate = CTSMethods.DateTimeToSecond(Convert.ToDateTime(drs[i]["ExpiryDate"]));
                            if (drs[i]["Series"] != DBNull.Value)
                                sop.ContractInfo.Series = Convert.ToString(drs[i]["Series"]);
                            if (drs[i]["InstrumentName"] != DBNull.Value)
                                sop.ContractInfo.InstrumentName = Convert.ToString(drs[i]["InstrumentName"]);
                            if (drs[i]["BookType"] != DBNull.Value)
                                sop.BookType = Convert.ToInt16(drs[i]["BookType"]);
                            if (drs[i]["ValidityType"] != DBNull.Value)
                                sop.ValidityType = Convert.ToInt16(drs[i]["ValidityType"]);
                            if (drs[i]["BuyorSell"] != DBNull.Value)
                                sop.BuySell = Convert.ToInt16(drs[i]["BuyorSell"]);
                            // PriceDivisor is read before Price, TriggerPrice and StrikePrice
                            // because all three are multiplied by it. With divisor 100, a price of
                            // 123.45 becomes 12345.
                            if (drs[i]["PriceDivisor"] != DBNull.Value)
                                sop.PriceDivisor = Convert.ToInt32(drs[i]["PriceDivisor"]);
                            // Convert.ToInt32 on a decimal rounds to the nearest integer, with
                            // ties going to the even number. For example, 12345.5 becomes 12346
                            // and 12344.5 becomes 12344.
                            if (drs[i]["Price"] != DBNull.Value)
                                sop.Price = Convert.ToInt32(Convert.ToDecimal(drs[i]["Price"]) * sop.PriceDivisor);
                            if (drs[i]["TriggerPrice"] != DBNull.Value)
                                sop.TriggerPrice = Convert.ToInt32(Convert.ToDecimal(drs[i]["TriggerPrice"]) * sop.PriceDivisor);
                            if (drs[i]["StrikePrice"] != DBNull.Value)
                                sop.ContractInfo.StrikePrice = Convert.ToInt32(Convert.ToDecimal(drs[i]["StrikePrice"]) * sop.PriceDivisor);
                            if (drs[i]["MarketProtection"] != DBNull.Value)
                                sop.MarketProtection = Convert.ToInt16(drs[i]["MarketProtection"]);
                            if (drs[i]["Qty"] != DBNull.Value)
                                sop.Qty = Convert.ToInt32(drs[i]["Qty"]);
                            if (drs[i]["QtyRemaining"] != DBNull.Value)
                                sop.QtyRemaining = Convert.ToInt32(drs[i]["QtyRemaining"]);
                            if (drs[i]["QtyTraded"] != DBNull.Value)
                                sop.QtyTraded = Convert.ToInt32(drs[i]["QtyTraded"]);
                            if (drs[i]["EntryTime"] != DBNull.Value)
                                sop.EntryTime = CTSMethods.DateTimeToSecond(Convert.ToDateTime(drs[i]["EntryTime"]));
                            if (drs[i]["ModifiedTime"] != DBNull.Value)
                                sop.ModifiedTime = CTSMethods.DateTimeToSecond(Convert.ToDateTime(drs[i]["ModifiedTime"]));
                            if (drs[i]["GtdTime"] != DBNull.Value)
                                sop.GtdTime = CTSMethods.DateTimeToSecond(Convert.ToDateTime(drs[i]["GtdTime"]));
                            if (drs[i]["AccountType"] != DBNull.Value)
                                sop.AccountType = Convert.ToInt16(drs[i]["AccountType"]);
                            if (drs[i]["ClientCode"] != DBNull.Value)
                                sop.Clientcode = Convert.ToString(drs[i]["ClientCode"]);
                            if (drs[i]["MemberId"] != DBNull.Value)
                                sop.MemberId = Convert.ToString(drs[i]["MemberId"]);
                            if (drs[i]["CtclId"] != DBNull.Value)
                                sop.CtclId = Convert.ToString(drs[i]["CtclId"]);
                            if (drs[i]["UserRemarks"] != DBNull.Value)
                                sop.UserRemarks = Convert.ToString(drs[i]["UserRemarks"]);
                            if (drs[i]["OrderStatus"] != DBNull.Value)
                                sop.OrderStatus = Convert.ToInt16(drs[i]["OrderStatus"]);
                            if (drs[i]["LocationId"] != DBNull.Value)
                                sop.LocationId = Convert.ToString(drs[i]["LocationId"]);

                            // The order, cancel and modify packets of the reference are all
                            // assigned from the same built packet.
                            OrderReference orp = new OrderReference();
                            orp.OrderPacket = sop;
                            orp.OrderCancelpacket = sop;
                            orp.OrderModifyPacket = sop;

                            // Each header gets its transaction code and the size of the packet in
                            // bytes, as Marshal.SizeOf measures its unmanaged layout.
                            orp.OrderCancelpacket.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.OrderCancelRequest, System.Runtime.InteropServices.Marshal.SizeOf(orp.OrderCancelpacket));
                            orp.OrderModifyPacket.MsgHeader = CTSUtils.GetHeader(WELVANIXTransCode.OrderModifyRequest, System.Runtime.InteropServices.Marshal.SizeOf(orp.OrderModifyPacket));


                            // The key is the internal order number. When the key already exists
                            // the row is skipped, so an existing entry is never overwritten and
                            // the first row with a given number wins.
                            if (!AppGlobal.dctOrdPacket.ContainsKey(sop.IntOrderNo))
                                AppGlobal.dctOrdPacket.Add(sop.IntOrderNo, orp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                               "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                               ex.StackTrace + Environment.NewLine +
                                                               "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// All Table Clear which is used in Order and Trade Book
        /// </summary>
        private void ClearTable()
        {
            // The contract DataSet loses all its tables, while the other four tables lose only
            // their rows and keep their columns for the next session.
            try
            {
                if (AppGlobal.CTSClient.DsContract != null)
                    AppGlobal.CTSClient.DsContract.Tables.Clear();
                if (AppGlobal.CTSClient.DtBhavCopy != null)
                    AppGlobal.CTSClient.DtBhavCopy.Rows.Clear();
                if (AppGlobal.CTSClient.DtNetPosition != null)
                    AppGlobal.CTSClient.DtNetPosition.Rows.Clear();
                if (AppGlobal.CTSClient.DtOrderBook != null)
                    AppGlobal.CTSClient.DtOrderBook.Rows.Clear();
                if (AppGlobal.CTSClient.DtTradeBook != null)
                    AppGlobal.CTSClient.DtTradeBook.Rows.Clear();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                               "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                               ex.StackTrace + Environment.NewLine +
                                                               "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Set Int image - Open / Close
        /// </summary>
        /// <param name="isOpen"></param>
        internal void SetIntImage(bool isOpen)
        {
            // Unlike the Invoke-based methods, this one uses BeginInvoke, so a worker thread
            // returns at once without waiting for the image to change.
            if (this.InvokeRequired)
            {
                // The anonymous delegate captures isOpen, so the queued call repeats the same
                // request on the UI thread.
                MethodInvoker _Hadler = delegate
                {
                    this.SetIntImage(isOpen);
                };

                this.BeginInvoke(_Hadler);  // invoke the same function on main thread.
            }
            else
            {
                try
                {
                    // The indicator shows the green resource when open and the red resource when
                    // closed.
                    if (isOpen)
                    {
                        lblInt.BackgroundImage = SelteLor.Properties.Resources.GreenSmall1;
                    }
                    else
                    {
                        lblInt.BackgroundImage = SelteLor.Properties.Resources.RedSmall12;
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                                   "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                                   ex.StackTrace + Environment.NewLine +
                                                                   "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }


        #endregion Private

        #region Apply Client

        /// <summary>
        /// Re-applies the preference style to the main form and to every optional form that
        /// currently exists. There is no InvokeRequired check or try block here, so callers must be
        /// on the UI thread, and exceptions propagate to them.
        /// </summary>
        public void ApplyClient()
        {
            if (AppGlobal.PrefSettings != null)
            {
                // The predefined theme is selected before any FormStyle call, so every form below
                // is styled with the theme's values.
                if (AppGlobal.PrefSettings.ApplyPredefinedTheam)
                {
                    AppGlobal.PrefSettings.theamSelected();
                }


                // Frome Style
                AppGlobal.PrefSettings.FormStyle(AppGlobal.frmMain, AppGlobal.PrefSettings);

                // Progress bar
                if (AppGlobal.frmProgressGif != null)
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.frmProgressGif, AppGlobal.PrefSettings);

                // After styling, the login form is refreshed so it repaints at once with the new
                // style.
                if (AppGlobal.FrmLogin != null)
                {
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.FrmLogin, AppGlobal.PrefSettings);

                    AppGlobal.FrmLogin.Refresh();
                }
                // New log messages take the theme's fore color, so the message window matches the
                // rest of the interface.
                LogWriter.MessageForeColor = AppGlobal.PrefSettings.ForeColor;

                // Each remaining form is styled only when its AppGlobal reference is not null, so
                // forms that have not been opened are skipped.
                if (AppGlobal.frmOrderBook != null)
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.frmOrderBook, AppGlobal.PrefSettings);

                if (AppGlobal.frmTradeBook != null)
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.frmTradeBook, AppGlobal.PrefSettings);

                if (AppGlobal.frmNetPosition != null)
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.frmNetPosition, AppGlobal.PrefSettings);

                if (AppGlobal.frmMarketWatch != null)
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.frmMarketWatch, AppGlobal.PrefSettings);

                if (AppGlobal.frmApplicationSetting != null)
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.frmApplicationSetting, AppGlobal.PrefSettings);
                
                if (AppGlobal.frmBestFive != null)
                    AppGlobal.PrefSettings.FormStyle(AppGlobal.frmBestFive, AppGlobal.PrefSettings);
            }
        }
        #endregion

        #region Method Asign
        /// <summary>
        /// TradeTableMethods_OnTradeCount method
        /// </summary>
        /// <param name="BuyTrade"></param>
        /// <param name="SellTrade"></param>
        /// <param name="BuyTradeQty"></param>
        /// <param name="SellTradeOty"></param>
        private void TradeTableMethods_OnTradeCount(int BuyTrade, int SellTrade, int BuyTradeQty, int SellTradeOty)
        {
            // Handles the trade-count event. It writes the buy and sell trade counts and
            // quantities straight into four status-strip items.
            try
            {
                if (this.InvokeRequired)
                {
                    dlTradeTableMethods_OnTradeCount d = new dlTradeTableMethods_OnTradeCount(TradeTableMethods_OnTradeCount);
                    // The four counts are boxed into the argument array in the order the delegate
                    // declares them.
                    this.Invoke(d, new object[] { BuyTrade, SellTrade, BuyTradeQty, SellTradeOty });  // invoke the same function on main thread.
                }
                else
                {
                    this.tsbBTrd.Text = BuyTrade.ToString();
                    this.tsbSTrd.Text = SellTrade.ToString();
                    this.tsbBTrdQty.Text = BuyTradeQty.ToString();
                    this.tsbSTrdQty.Text = SellTradeOty.ToString();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                              "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                              ex.StackTrace + Environment.NewLine +
                                                              "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// OrderTableMethods_OnOrderCount method
        /// </summary>
        /// <param name="BuyOrder"></param>
        /// <param name="SellOrder"></param>
        /// <param name="BuyQty"></param>
        /// <param name="SellOty"></param>
        private void OrderTableMethods_OnOrderCount(int BuyOrder, int SellOrder, int BuyQty, int SellOty)
        {
            // Handles the order-count event. It writes buy and sell order counts and quantities
            // into four status-strip items in the same way as the trade handler.
            try
            {
                if (this.InvokeRequired)
                {
                    dlOrderTableMethods_OnOrderCount d = new dlOrderTableMethods_OnOrderCount(OrderTableMethods_OnOrderCount);
                    this.Invoke(d, new object[] { BuyOrder, SellOrder, BuyQty, SellOty });  // invoke the same function on main thread.
                }
                else
                {
                    this.tsbBOrd.Text = BuyOrder.ToString();
                    this.tsbSOrd.Text = SellOrder.ToString();
                    this.tsbBOrdQty.Text = BuyQty.ToString();
                    this.tsbSOrdQty.Text = SellOty.ToString();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                              "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                              ex.StackTrace + Environment.NewLine +
                                                              "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// NetTableMethods_OnTurnOverNotification method
        /// </summary>
        /// <param name="BuyTurnOver"></param>
        /// <param name="SellTurnOver"></param>
        private void NetTableMethods_OnTurnOverNotification(decimal BuyTurnOver, decimal SellTurnOver)
        {
            // Handles the turnover event. It shows buy, sell and total turnover, with the total
            // computed here as their sum.
            try
            {
                if (this.InvokeRequired)
                {
                    dlNetTableMethods_OnTurnOverNotification d = new dlNetTableMethods_OnTurnOverNotification(NetTableMethods_OnTurnOverNotification);
                    this.Invoke(d, new object[] { BuyTurnOver, SellTurnOver });  // invoke the same function on main thread.
                }
                else
                {
                    // "N2" uses the current culture with two decimals. Buy 1500.5 and sell 2499.5
                    // give "1,500.50", "2,499.50" and a total of "4,000.00" under an en-US
                    // culture.
                    this.tsbBTO.Text = (BuyTurnOver).ToString("N2");
                    this.tsbSTO.Text = (SellTurnOver).ToString("N2");
                    this.tsbTTO.Text = (BuyTurnOver + SellTurnOver).ToString("N2");
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                              "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                              ex.StackTrace + Environment.NewLine +
                                                              "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// NetTableMethods_OnM2mNotification method
        /// </summary>
        /// <param name="M2M"></param>
        private void NetTableMethods_OnM2mNotification(decimal M2M)
        {
            // Handles the mark-to-market event and shows the figure with two decimals in the
            // culture's format.
            try
            {
                if (this.InvokeRequired) // if is not main thread
                {
                    dlNetTableMethods_OnM2mNotification d = new dlNetTableMethods_OnM2mNotification(NetTableMethods_OnM2mNotification);
                    this.Invoke(d, new object[] { M2M });  // invoke the same function on main thread.
                }
                else
                {
                    this.tsbM2M.Text = (M2M).ToString("N2");
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                              "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                              ex.StackTrace + Environment.NewLine +
                                                              "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #endregion 

        #region Clear Counter method Asign

        /// <summary>
        /// Zeroes all twelve status-strip counters without changing the title, as SetStatus(false)
        /// does for the counters.
        /// </summary>
        public void ClearCounter()
        {
            // The catch block below is empty, so an exception here leaves no log entry.
            try
            {
                if (this.InvokeRequired)
                {
                    dlClearCounter d = new dlClearCounter(ClearCounter);
                    this.Invoke(d, new object[] { });  // invoke the same function on main thread.
                }
                else
                {
                    this.tsbBOrd.Text = "0";
                    this.tsbSOrd.Text = "0";
                    this.tsbBOrdQty.Text = "0";
                    this.tsbSOrdQty.Text = "0";
                    this.tsbBTrd.Text = "0";
                    this.tsbBTrdQty.Text = "0";
                    this.tsbSTrd.Text = "0";
                    this.tsbSTrdQty.Text = "0";
                    this.tsbBTO.Text = "0";
                    this.tsbSTO.Text = "0";
                    this.tsbTTO.Text = "0";
                    this.tsbM2M.Text = "0";
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Worspace Call

        /// <summary>
        /// Restores the docked layout. BeginInvoke queues the work on the UI thread, and the caller
        /// does not wait for it.
        /// </summary>
        public void ReadWorkSpace()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    ReadWorkSpace();
                }));
            }
            else
            {
                try
                {
                    // The layout file is looked for in the startup folder. When it is absent, only
                    // the message window below is docked.
                    if (File.Exists(Application.StartupPath + "\\WS.MAS"))
                    {
                        // While loading, each saved pane's persist string is passed to
                        // GetContentFromPersistString, which creates the form to dock in its
                        // place.
                        dockMain.LoadFromXml(Application.StartupPath + "\\WS.MAS", new DeserializeDockContent(AppGlobal.frmMain.GetContentFromPersistString));
                    }

                    // GetContentFromPersistString never builds frmMessageWindow, so on the first
                    // call the message window is always created here after the saved layout has
                    // loaded.
                    if (AppGlobal.FrmMessage == null)
                    {
                        AppGlobal.FrmMessage = new frmMessageWindow();
                        AppGlobal.FrmMessage.ShowHint = DockState.DockBottom;
                        AppGlobal.FrmMessage.CloseButtonVisible = false;
                        AppGlobal.FrmMessage.Show(AppGlobal.frmMain.dockMain);
                    }

                    // Written after the layout step, so the start message reaches the log once the
                    // message window exists.
                    LogWriter.WriteLog("Application Start....");

                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                                  "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                                  ex.StackTrace + Environment.NewLine +
                                                                  "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        /// <summary>
        /// Matches the saved string against the full type name that typeof(...).ToString() gives
        /// for four form types. A match creates a new form and replaces the matching AppGlobal
        /// reference.
        /// </summary>
        public IDockContent GetContentFromPersistString(string persistString)
        {
            try
            {
                if (persistString == typeof(frmTradeBook).ToString())
                {
                    AppGlobal.frmTradeBook = new frmTradeBook();
                    return AppGlobal.frmTradeBook;
                }
                else if (persistString == typeof(frmOrderBook).ToString())
                {
                    AppGlobal.frmOrderBook = new frmOrderBook();
                    return AppGlobal.frmOrderBook;
                }
                else if (persistString == typeof(frmNetPosition).ToString())
                {
                    AppGlobal.frmNetPosition = new frmNetPosition();
                    return AppGlobal.frmNetPosition;
                }
                else if (persistString == typeof(frmMarketWatch).ToString())
                {
                    AppGlobal.frmMarketWatch = new frmMarketWatch();
                    return AppGlobal.frmMarketWatch;
                }

                // Any other persist string gives null, and no form is created for it.
                return null;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + Environment.NewLine +
                                                               "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " +
                                                               ex.StackTrace + Environment.NewLine +
                                                               "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                // On an exception, null is returned in the same way as for an unknown persist
                // string.
                return null;
            }
        }
        #endregion

        #endregion Methods

    }

}
