/*
 * Handles the main window's menu clicks and the events raised by the trading client
 * AppGlobal.CTSClient. Menu handlers open a single docked window for market watch, order book,
 * trade book and net position, or bring it forward if its AppGlobal field already holds one; other
 * items show the settings dialog, start external tools, save the dock layout or open chat. Most
 * client handlers first check InvokeRequired and call themselves again through Invoke, so their
 * work runs on the UI thread while the network thread waits. Order, trade and trigger packets
 * share AppGlobal.dctOrdPacket, keyed by internal order number, and update the order, trade and
 * net tables. Exceptions are caught in each handler and written to the error log, except in the
 * chat handler.
 */
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;
using Client_New.AppClass;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Data;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using Chat;
using static ClientInterface.ZALVIVEL.CTSBcastPackets;
using AppGlobal = Client_New.AppClass.AppGlobal;
using Microsoft.VisualBasic;
using SelteLor;

namespace Client_New
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// The first click creates the market watch and docks it as a document. Later clicks find
        /// AppGlobal.frmMarketWatch non-null and only activate it. This method never clears that
        /// field.
        /// </summary>
        void tlsmimarketWatch_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppGlobal.frmMarketWatch == null)
                {
                    AppGlobal.frmMarketWatch = new frmMarketWatch();
                    AppGlobal.frmMarketWatch.Show(dockMain, DockState.Document);
                }
                else
                {
                    AppGlobal.frmMarketWatch.Activate();
                }
            }
            catch (Exception ex)
            {
                // Every handler in this file writes errors in the same layout: message, source,
                // target site, stack trace, then a long separator line.
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Starts a separate Notepad process by bare file name. If it cannot start, the exception
        /// is logged and the menu does nothing visible.
        /// </summary>
        void tlsNotePade_Click(object sender, System.EventArgs e)
        {
            try
            {
                Process.Start("notepad.exe");
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Same as the Notepad item, but for the Windows calculator; failure to start is only
        /// logged.
        /// </summary>
        void tlsCalculator_Click(object sender, System.EventArgs e)
        {
            try
            {
                Process.Start("calc.exe");
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// The settings window is not docked. It is shown modally with the main form as owner and
        /// centred on the screen.
        /// </summary>
        void tlsmiconfigsett_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppGlobal.frmApplicationSetting == null)
                {
                    AppGlobal.frmApplicationSetting = new Client_New.UI.frmApplicationSetting();
                    AppGlobal.frmApplicationSetting.StartPosition = FormStartPosition.CenterScreen;
                    // ShowDialog blocks this handler until the dialog closes. The field still
                    // holds the form afterwards, because nothing here sets it back to null.
                    AppGlobal.frmApplicationSetting.ShowDialog(AppGlobal.frmMain);
                }
                else
                {
                    AppGlobal.frmApplicationSetting.Activate();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Opens or activates the order book and then filters it. The filter flag depends on what
        /// was in front before the click.
        /// </summary>
        public void TlsmiorderBook_Click(Object sender, System.EventArgs e)
        {
            try
            {
                bool blnAllUser;
                // This test runs before Show or Activate, because after them the order book would
                // always be the active document. The type is matched by its name string, so only a
                // form whose class is exactly named frmOrderBook counts. Example: clicking while
                // the order book is already in front passes true; clicking from market watch
                // passes false.
                if ((AppGlobal.frmMain.dockMain.ActiveDocument != null) && ((AppGlobal.frmMain.dockMain.ActiveDocument).GetType().Name.Equals("frmOrderBook")))
                    blnAllUser = true;
                else
                    blnAllUser = false;
                if (AppGlobal.frmOrderBook == null)
                {
                    AppGlobal.frmOrderBook = new frmOrderBook();
                    AppGlobal.frmOrderBook.Show(dockMain, DockState.Document);
                }
                else
                {
                    AppGlobal.frmOrderBook.Activate();
                }
                // Runs for both a new and an existing order book, so every click reapplies the
                // filter with the flag computed above.
                AppGlobal.frmOrderBook.ApplyFilter(blnAllUser);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Works like the order book item, but for the trade book. It docks into
        /// AppGlobal.frmMain.dockMain, which is the same panel as dockMain only when this form is
        /// the one stored in AppGlobal.frmMain.
        /// </summary>
        public void TlsmitradeBook_Click(object sender, EventArgs e)
        {
            try
            {
                bool blnAllUser;
                // As with the order book, the check comes first, so true means the trade book was
                // already the active document before this click.
                if ((AppGlobal.frmMain.dockMain.ActiveDocument != null) && ((AppGlobal.frmMain.dockMain.ActiveDocument).GetType().Name.Equals("frmTradeBook")))
                    blnAllUser = true;
                else
                    blnAllUser = false;
                if (AppGlobal.frmTradeBook == null)
                {
                    AppGlobal.frmTradeBook = new frmTradeBook();
                    AppGlobal.frmTradeBook.Show(AppGlobal.frmMain.dockMain, DockState.Document);
                }
                else
                {
                    AppGlobal.frmTradeBook.Activate();
                }
                AppGlobal.frmTradeBook.ApplyFilter(blnAllUser);
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Single-instance net position window; unlike the order and trade books, no filter is
        /// applied after showing it.
        /// </summary>
        public void TlsmiNetPosition_Click(Object sender, System.EventArgs e)
        {
            try
            {
                if (AppGlobal.frmNetPosition == null)
                {
                    AppGlobal.frmNetPosition = new frmNetPosition();
                    AppGlobal.frmNetPosition.Show(AppGlobal.frmMain.dockMain, DockState.Document);
                }
                else
                {
                    AppGlobal.frmNetPosition.Activate();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Writes the current dock layout as XML to WS.MAS in the application's startup folder,
        /// overwriting any earlier file.
        /// </summary>
        void TlsmisaveWorkSpace_Click(object sender, System.EventArgs e)
        {
            try
            {
                dockMain.SaveAsXml(Application.StartupPath + @"\WS.MAS");
                // The success line is reached only if SaveAsXml returns; a failure goes to the
                // error log instead.
                LogWriter.WriteLog("WorkSpace Saved Successfully");
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// This handler may be called off the UI thread, and it has no try/catch of its own.
        /// </summary>
        void tlsmiCheckBox_Click(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker bt = delegate { tlsmiCheckBox_Click(sender, e); };
                // BeginInvoke queues the same call on the UI thread and returns at once, so the
                // caller does not wait. The CTS handlers below use the blocking Invoke instead.
                this.BeginInvoke(bt); 
            }
            else
            {

                // The chat window is a free top-level form, not a docked document, held in
                // Chat.AppGlobal rather than the client's AppGlobal. It is filled before Show so
                // its first paint already has data.
                if (Chat.AppGlobal.frmChatting == null)
                {
                    Chat.AppGlobal.frmChatting = new Chat.FrmChatting(Chat.AppGlobal.ApplicationType.Client);
                    ChatBox_FillData(Chat.AppGlobal.frmChatting);
                    // Keeps the chat window off the taskbar; BringToFront and Activate then raise
                    // it over the main window.
                    Chat.AppGlobal.frmChatting.ShowInTaskbar = false;
                    Chat.AppGlobal.frmChatting.Show();
                    Chat.AppGlobal.frmChatting.BringToFront();
                    Chat.AppGlobal.frmChatting.Activate();
                }
                else
                {
                    Chat.AppGlobal.frmChatting.BringToFront();
                    Chat.AppGlobal.frmChatting.Activate();
                }
            }
        }
        /// <summary>
        /// Delegate types like this one match each handler's signature so the handler can pass
        /// itself to Invoke.
        /// </summary>
        public delegate void dlCTSClient_OnBcastConnectSatusChange(bool IsConnect);
        private void CTSClient_OnBcastConnectSatusChange(bool IsConnect)
        {
            if (this.InvokeRequired)
            {
                dlCTSClient_OnBcastConnectSatusChange dlobkConntChnge = new dlCTSClient_OnBcastConnectSatusChange(CTSClient_OnBcastConnectSatusChange);
                // Invoke is synchronous: the broadcast thread blocks until this same method has
                // run on the UI thread with the same argument.
                this.Invoke(dlobkConntChnge, new object[] { IsConnect });
            }
            else
            {
                try
                {
                    // After a broadcast connect, every token shown in an open window is requested
                    // again. This covers market watch rows, best-five windows and net position
                    // rows.
                    if (IsConnect)
                    {
                        LogWriter.WriteLog("BCast Socket Connected...");
                        lblBct.BackgroundImage = SelteLor.Properties.Resources.GreenSmall1;
                        if (AppGlobal.frmMarketWatch != null)
                        {
                            if (AppGlobal.MarketWatchStruct != null)
                            {
                                for (int i = 0; i < AppGlobal.MarketWatchStruct.Length; i++)
                                {
                                    // Empty market watch slots are skipped: a row with no exchange
                                    // text or a token of 0 sends no request.
                                    if (!string.IsNullOrEmpty(AppGlobal.MarketWatchStruct[i].Exchange) && (AppGlobal.MarketWatchStruct[i].TokenNo != 0))
                                    {
                                        AppGlobal.CTSClient.TokenRequest(true, Convert.ToString(AppGlobal.MarketWatchStruct[i].TokenNo), AppGlobal.MarketWatchStruct[i].Exchange);
                                    }
                                }
                            }
                        }

                        // Each best-five window keeps its token in Tag and its exchange in the
                        // combo text, and both are used for the request. They are shown with
                        // Show(owner), so the owned forms are scanned.
                        if (AppGlobal.BestFiveCounter > 0)
                        {
                            for (int i = 0; i < AppGlobal.frmMain.OwnedForms.Length; i++)
                            {
                                if (AppGlobal.frmMain.OwnedForms[i].GetType() == typeof(frmBestFive))
                                {
                                    // The cast comes after an exact GetType() match, so only true
                                    // frmBestFive instances reach it. Convert.ToString turns a
                                    // null Tag into an empty string rather than throwing.
                                    AppGlobal.CTSClient.TokenRequest(true, Convert.ToString(AppGlobal.frmMain.OwnedForms[i].Tag), ((frmBestFive)AppGlobal.frmMain.OwnedForms[i]).contractPanel1.cmbExchange.Text);
                                }
                            }
                        }

                        if (AppGlobal.frmNetPosition != null)
                        {
                            if (AppGlobal.CTSClient.DtNetPosition != null && AppGlobal.CTSClient.DtNetPosition.Rows.Count > 0)
                            {
                                for (int i = 0; i < AppGlobal.CTSClient.DtNetPosition.Rows.Count; i++)
                                {
                                    // Rows with DBNull in either column are skipped. ExchangeId is
                                    // stored as a number and sent as the enum's name. A number
                                    // with no enum member would be sent as its digits.
                                    if (AppGlobal.CTSClient.DtNetPosition.Rows[i]["ExchangeId"] != DBNull.Value && AppGlobal.CTSClient.DtNetPosition.Rows[i]["TokenNo"] != DBNull.Value)
                                    {
                                        AppGlobal.CTSClient.TokenRequest(true, Convert.ToString(AppGlobal.CTSClient.DtNetPosition.Rows[i]["TokenNo"]), Convert.ToString((ClientInterface.CTSCommon.CTSEnums.ExchangeId)Convert.ToInt32(AppGlobal.CTSClient.DtNetPosition.Rows[i]["ExchangeId"])));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A disconnect only turns the lamp red and logs it; no token subscriptions
                        // are dropped here.
                        LogWriter.WriteLog("BCast Socket Disconnected...");
                        lblBct.BackgroundImage = SelteLor.Properties.Resources.RedSmall12;
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        public delegate void dlCTSClient_OnDprChange(ClientInterface.ZALVIVEL.CTSBcastPackets.ChangeOfDPRForBroadCast DprChange);
        /// <summary>
        /// Applies a daily price range change from the broadcast feed to the contract row for that
        /// token.
        /// </summary>
        private void CTSClient_OnDprChange(ClientInterface.ZALVIVEL.CTSBcastPackets.ChangeOfDPRForBroadCast DprChange)
        {
            if (this.InvokeRequired)
            {
                dlCTSClient_OnDprChange dlDprChange = new dlCTSClient_OnDprChange(CTSClient_OnDprChange);
                this.Invoke(dlDprChange, new object[] { DprChange });
            }
            else
            {
                try
                {
                    DataRow[] Drow = new DataRow[0];
                     // The table name is the exchange enum's name, got by parsing
                     // ExchangeId.ToString() and converting back to a string. If no table has that
                     // name, the indexer gives null and Select throws; the catch then logs it and
                     // nothing changes. TokenNo is compared as a quoted string.
                     Drow = AppGlobal.CTSClient.DsContract.Tables[Convert.ToString(Enum.Parse(typeof(ClientInterface.CTSCommon.CTSEnums.ExchangeId), DprChange.BcastHeader.ExchangeId.ToString()))].Select("TokenNo =  '" + DprChange.TokenNo + "' " );
                    string Symbol = string.Empty;
                    decimal OldHigh = 0M;
                    decimal OldLow = 0M;
                    if (Drow.Length > 0)
                    {
                       // The old limits are read before they are overwritten, so the log line can
                       // show both. A DBNull in either column throws here, before any value is
                       // changed.
                       OldHigh = Convert.ToDecimal(Drow[0]["DprHigh"]);
                       OldLow = Convert.ToDecimal(Drow[0]["DprLow"]);
                            // Prices arrive as integers scaled by Divisor. Example: HighPrice
                            // 125050 with Divisor 100 stores 1250.50. A Divisor of 0 throws here,
                            // so neither limit is updated.
                            Drow[0]["DprHigh"] = (Convert.ToDecimal(DprChange.HighPrice) / Convert.ToDecimal(DprChange.Divisor));
                            Drow[0]["DprLow"] = (Convert.ToDecimal(DprChange.LowPrice) / Convert.ToDecimal(DprChange.Divisor));
                            Symbol = Convert.ToString(Drow[0]["Symbol"]);
                    }
                    // The change is written to the error log even when it succeeds. When the token
                    // is not found, the line still appears with an empty symbol and old values of
                    // 0.
                    LogWriter.WriteErrorLog(" DPRChange  :   TokenNo  :  " + DprChange.TokenNo + " Symbol  :  " + Symbol + " OldDPRHigh  :  " + OldHigh + " NewDprHigh  :  " + ((Convert.ToDecimal(DprChange.HighPrice) / Convert.ToDecimal(DprChange.Divisor))) + " OldDPRLow  :  " + OldLow + " NewDPRLow  :  " + ((Convert.ToDecimal(DprChange.LowPrice) / Convert.ToDecimal(DprChange.Divisor))));
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        public delegate void dlCTSClient_OnMarketPictureReceive(ClientInterface.ZALVIVEL.CTSBcastPackets.MarketPicture marketPicture);
        /// <summary>
        /// Every market picture is sent to the UI thread and passed to LiveM2M there. The broadcast
        /// thread waits for each one in turn.
        /// </summary>
        private void CTSClient_OnMarketPictureReceive(ClientInterface.ZALVIVEL.CTSBcastPackets.MarketPicture marketPicture)
        {
            if (this.InvokeRequired)
            {
                dlCTSClient_OnMarketPictureReceive dlMarketPictureReceive = new dlCTSClient_OnMarketPictureReceive(CTSClient_OnMarketPictureReceive);
                this.Invoke(dlMarketPictureReceive, new object[] { marketPicture });
            }
            else
            {
                try
                {
                    LiveM2M(marketPicture);

                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }
        public delegate void dlCTSClient_OnMarketNotification();
        /// <summary>
        /// Sets the market lamp from AppGlobal.CTSClient.MarketStatus, not from an argument; this
        /// event only says the status may have changed.
        /// </summary>
        private void CTSClient_OnMarketNotification()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dlCTSClient_OnMarketNotification dlMarketNotification = new dlCTSClient_OnMarketNotification(CTSClient_OnMarketNotification);
                    this.Invoke(dlMarketNotification, null);
                }
                else
                {
                    // Only the Open value gives green; any other status value, including one not
                    // in the enum, shows red and logs the market as closed.
                    if (AppGlobal.CTSClient.MarketStatus == (short)CTSEnums.MarketStatus.Open)
                    {
                        lblMkt.BackgroundImage = SelteLor.Properties.Resources.GreenSmall1;
                        LogWriter.WriteLog("Market Status is Open..");
                    }
                    else
                    {
                        lblMkt.BackgroundImage = SelteLor.Properties.Resources.RedSmall12;
                        LogWriter.WriteLog("Market Status is Close..");
                    }

                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        public delegate void dlCTSClient_OnTriggerRecive(ClientInterface.ZALVIVEL.CTSPackets.StopLossTriggerNotification OrderTriger);
        /// <summary>
        /// A stop-loss trigger updates the tracked order only if dctOrdPacket has its internal
        /// number. The order table and the message are updated for every trigger.
        /// </summary>
        private void CTSClient_OnTriggerNotification(ClientInterface.ZALVIVEL.CTSPackets.StopLossTriggerNotification OrderTriger)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dlCTSClient_OnTriggerRecive dlTriggerRecive = new dlCTSClient_OnTriggerRecive(CTSClient_OnTriggerNotification);
                    this.Invoke(dlTriggerRecive, new object[] { OrderTriger });
                }
                else
                {
                    if (AppGlobal.dctOrdPacket.ContainsKey(OrderTriger.IntOrderNo))
                    {
                        AppGlobal.OrderTrigger(OrderTriger);
                    }
                    OrderTableMethods.UpdateOrderOnTrigger(OrderTriger);
                    GlobalFunctions.WriteMessage(ref OrderTriger);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        public delegate void dlCTSClient_OnTradeRecive(ClientInterface.ZALVIVEL.CTSPackets.TradeConfirmation Trade);
        /// <summary>
        /// Handles trade confirmations: it updates the tracked order, then adds the trade to the
        /// tables unless it is already in the trade book.
        /// </summary>
        private void CTSClient_OnTradeRecive(ClientInterface.ZALVIVEL.CTSPackets.TradeConfirmation Trade)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dlCTSClient_OnTradeRecive dlTradeRecive = new dlCTSClient_OnTradeRecive(CTSClient_OnTradeRecive);
                    this.Invoke(dlTradeRecive, new object[] { Trade });
                }
                else
                {
                    if (AppGlobal.dctOrdPacket.ContainsKey(Trade.IntOrderNo))
                    {
                        AppGlobal.OrderTrade(Trade);
                        // A tracked order is removed once nothing is left to fill. Example: a 100
                        // lot order filled 60 then 40 gets QtyRemaining 40, then 0, and is removed
                        // on the second trade. Later packets for it then see an untracked order.
                        if (Trade.QtyRemaining == 0)
                        {
                            AppGlobal.dctOrdPacket.Remove(Trade.IntOrderNo);
                        }
                    }

                        // Trade numbers are unique only within an exchange order, so a trade
                        // counts as already booked only when exchange id, exchange order number
                        // and trade number all match. This stops a resent trade from being counted
                        // twice in orders, trades and net.
                        DataRow[] dr = new DataRow[0];
                        // With no trade book table, dr stays empty, so the trade is always added.
                        if (AppGlobal.CTSClient.DtTradeBook != null)
                        {
                            dr = AppGlobal.CTSClient.DtTradeBook.Select("ExchangeID='" + Trade.ExchangeId + "'  AND ExchangeOrderNo='" + Trade.ExchangeOrderNo + "' AND TradeNo='" + Trade.TradeNo + "'");
                        }
                        if (dr.Length <= 0)
                        {
                            // For a new trade: update the order's filled state, add the trade row,
                            // update net position, then show the message.
                            OrderTableMethods.UpdateOrderOnTrade(Trade);
                            TradeTableMethods.InsertTrade(Trade);
                            NetTableMethods.InsertNet(Trade);
                            GlobalFunctions.WriteMessage(ref Trade);
                        }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }

        }


        public delegate void dlCTSClient_OnOrderUpdate(ClientInterface.ZALVIVEL.CTSPackets.OrderRequest Order);
        /// <summary>
        /// Routes order responses by transaction code: order confirmations and entry errors change
        /// dctOrdPacket and the order table, while rejected modifies and cancels are only logged.
        /// </summary>
        private void CTSClient_OnOrderUpdate(ClientInterface.ZALVIVEL.CTSPackets.OrderRequest Order)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    dlCTSClient_OnOrderUpdate dlOrderUpdate = new dlCTSClient_OnOrderUpdate(CTSClient_OnOrderUpdate);
                    this.Invoke(dlOrderUpdate, new object[] { Order });
                }
                else
                {
                    switch (Order.MsgHeader.TransCode)
                    {
                        case WELVANIXTransCode.OrderEntryConfirm:
                        case WELVANIXTransCode.OrderEntryError:
                        case WELVANIXTransCode.OrderFreeze:
                        case WELVANIXTransCode.OrderModifyConfirm:
                        case WELVANIXTransCode.OrderCancelConfirm:

                            // For a tracked order, a cancel confirm or entry error ends tracking.
                            // Entry, freeze and modify confirms are passed to OrderConfirm
                            // instead.
                            if (AppGlobal.dctOrdPacket.ContainsKey(Order.IntOrderNo))
                            {
                                if (Order.MsgHeader.TransCode == WELVANIXTransCode.OrderCancelConfirm || Order.MsgHeader.TransCode == WELVANIXTransCode.OrderEntryError)
                                    AppGlobal.dctOrdPacket.Remove(Order.IntOrderNo);
                                else
                                    AppGlobal.OrderConfirm(Order);
                            }
                            else if (!AppGlobal.dctOrdPacket.ContainsKey(Order.IntOrderNo))
                            {
                                // An untracked order is registered whatever its code, with Remarks
                                // and Index 0. This includes orders placed elsewhere and orders
                                // first seen as a cancel confirm or entry error.
                                AppClass.OrderReference objOrderRef = new AppClass.OrderReference();
                                objOrderRef.OrderPacket = Order;
                                objOrderRef.Remarks = 0;
                                objOrderRef.Index = 0;
                                AppGlobal.dctOrdPacket.Add(Order.IntOrderNo, objOrderRef);

                                if (Order.MsgHeader.TransCode == WELVANIXTransCode.OrderEntryConfirm)
                                {
                                    AppGlobal.OrderConfirm(Order);
                                    // Moves the local order counter one past a confirmed number.
                                    // Example: a confirm for order 57 sets IntOrdNo to 58. A
                                    // number of 0 or less leaves the counter alone.
                                    if (Order.IntOrderNo > 0)
                                    {
                                        AppGlobal.CTSClient.IntOrdNo = (Int32)Order.IntOrderNo +1;
                                    }
                                }
                                // A new row is inserted only when the order is first seen. The
                                // update below runs for all five codes, whether the order is new
                                // or known.
                                OrderTableMethods.InsertOrder(Order);
                            }
                            OrderTableMethods.UpdateOrder(Order);
                            // Recalculates the client limit values for this order's token after
                            // each of these order responses.
                            CalcClientLimit.CalculateParameter(Order.ContractInfo.TokenNo);
                            GlobalFunctions.WriteMessage(ref Order);
                            if (Order.MsgHeader.TransCode == WELVANIXTransCode.OrderEntryError)
                            {
                                // The expiry is stored in seconds and converted by
                                // CTSMethods.SecondsToDateTime. It is printed as day, short month
                                // name and four-digit year, with no separators.
                                LogWriter.WriteLog("Order Entry Error " + Order.ContractInfo.Symbol.Trim() + "  " + CTSMethods.SecondsToDateTime(Order.ContractInfo.ExpiryDate).ToString("ddMMMyyyy") + " " + Order.ContractInfo.TokenNo + " " + Order.IntOrderNo + ", Reason : " + Order.ExchRemarks);
                            }

                            break;
                        // A rejected modify is only logged and shown; the order table and
                        // dctOrdPacket are left as they were.
                        case WELVANIXTransCode.OrderModifyError:
                            LogWriter.WriteLog("Modify Rejected " + Order.ContractInfo.Symbol.Trim() + "  " + CTSMethods.SecondsToDateTime(Order.ContractInfo.ExpiryDate).ToString("ddMMMyyyy") + " " + Order.ContractInfo.TokenNo + " " + Order.IntOrderNo);
                            GlobalFunctions.WriteMessage(ref Order);
                            break;

                        // A rejected cancel is handled the same way: logged and shown, with no
                        // table or dictionary change.
                        case WELVANIXTransCode.OrderCancelError:
                            LogWriter.WriteLog("OrderCancel Reject " + Order.ContractInfo.Symbol.Trim() + "  " + CTSMethods.SecondsToDateTime(Order.ContractInfo.ExpiryDate).ToString("ddMMMyyyy") + " " + Order.ContractInfo.TokenNo + " " + Order.IntOrderNo);
                            GlobalFunctions.WriteMessage(ref Order);
                            break;
                        // Codes 164, 165 and OrderCancelRequest are received and ignored on
                        // purpose. Any code not listed falls out of the switch with no action.
                        case 164:
                            break;
                        case 165:
                            break;
                        case WELVANIXTransCode.OrderCancelRequest:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        public delegate void dlCTSClient_OnStatusNotification(ClientInterface.ZALVIVEL.CTSPackets.StatusNotification TradingStatus);
        /// <summary>
        /// Unlike the handlers above, this one does not marshal to the UI thread. It stores the
        /// status and logs on whatever thread raised the event.
        /// </summary>
        private void CTSClient_OnStatusNotification(ClientInterface.ZALVIVEL.CTSPackets.StatusNotification TradingStatus)
        {
            try
            {
                // The status character is stored before it is checked, so any value is kept. Only
                // 'D' and 'A' produce a coloured log line.
                AppGlobal.ClientTradingStatus = TradingStatus.ClientStatus;
                if (TradingStatus.ClientStatus == 'D')
                {
                    LogWriter.WriteLog("Your Trading status is Deactivated...", Color.Red);
                }
                else if (TradingStatus.ClientStatus == 'A')
                {
                    LogWriter.WriteLog("Your Trading status is Activated...", Color.Blue);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        public delegate void dlCTSClient_OnInvalidMessage(ClientInterface.ZALVIVEL.CTSPackets.InvalidMessage Message);
        /// <summary>
        /// Writes a fixed log line for each invalid message packet, on the calling thread, without
        /// logging any of the packet's fields.
        /// </summary>
        private void CTSClient_OnInvalidMessage(ClientInterface.ZALVIVEL.CTSPackets.InvalidMessage Message)
        {
            try
            {
                LogWriter.WriteLog("Invalid Message");
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrorLog(ex.Message + System.Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + System.Environment.NewLine + "     " + ex.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }


    }
}
