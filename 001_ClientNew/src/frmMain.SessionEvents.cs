/*
 * Handles the events raised by the trading client connection on the main form: socket connect and
 * disconnect, logon and logoff replies, download progress, parameter and client-limit records,
 * chat messages and live price ticks. Several handlers re-run themselves on the UI thread through
 * Invoke, which blocks the calling thread until the call finishes. The two dictionary updaters use
 * BeginInvoke instead and return at once. A successful logon closes the login form and opens the
 * progress form. Download notifications then advance its bars until every requested download is
 * counted, and only then does the form switch to the logged-in layout and load the workspace and
 * counters. Logoff and disconnect return the form to the logged-out layout through
 * ChangeStatus(true).
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ClientInterface.ZALVIVEL;
using static ClientInterface.ZALVIVEL.CTSPackets;
using Client_New.AppClass;
using ClientInterface.CTSCommon;
using System.Drawing.Design;
using System.Reflection;

using System.Net.Sockets;


#endregion

namespace Client_New
{
    public partial class frmMain:Form
    {
        #region -- Private Method Delegate Section -------------------------------------

        /// <summary>
        /// Handles a socket state change. On connect, only the connection image changes. On
        /// disconnect, the form returns to the logged-out layout, open child forms are closed and
        /// AppGlobal.IsLogin is cleared, so the session counts as ended until a new logon succeeds.
        /// </summary>
        private void CTSClient_OnInteractiveConnectStatusChange(bool IsConnect)
        {
            // Every branch below touches controls, so a call from the socket thread re-enters this
            // same method on the UI thread and waits for it.
            if (InvokeRequired)
            {
                dlCTSClient_OnInteractiveConnectStatusChange CD = CTSClient_OnInteractiveConnectStatusChange;
                Invoke(CD, new object[] { IsConnect });
            }
            else
            {
                try
                {
                    if (IsConnect)
                    {
                        LogWriter.WriteLog("Client Socket Connected");
                        SetIntImage(true);
                    }
                    else
                    {

                        LogWriter.WriteLog("Client Socket Connected...");


                        // The argument true means "logged out": login items are enabled, and
                        // trading, book and workspace items are disabled or hidden.
                        ChangeStatus(true);

                        CloseAllOpenForm();
                        AppGlobal.IsLogin = false;
                        SetIntImage(false);
                         
                    }
                }
                catch (Exception exp)
                {
                    // All catch blocks in this file log the same layout: message, source, target
                    // site and stack trace, then a dashed separator line so entries stand apart in
                    // the log. The exception is swallowed, so the caller and the UI keep running.
                    LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine+"Source :" +
                                            exp.Source + "     " +
                                            exp.TargetSite +System.Environment.NewLine+"     " +
                                            exp.StackTrace +System.Environment.NewLine+"--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        /// <summary>
        /// Handles one notification per downloaded file part. Each part advances the progress bar
        /// for its data type, and the post-download setup runs once the client reports that every
        /// requested download is current. Without a progress form, a notification only logs a
        /// non-zero error code.
        /// </summary>
        private void CTSClient_OnDownLoadNotification(DownLoadData objDownLoadData)
        {
            try
            {
                if (InvokeRequired)
                {
                    dlCTSClient_OnDownLoadNotification CD = CTSClient_OnDownLoadNotification;
                    Invoke(CD, new object[] { objDownLoadData });
                }
                else
                {
                    // A non-zero error code is only logged, with the exchange id shown as its enum
                    // name; processing continues, so the progress bar still advances for this
                    // part.
                    if (objDownLoadData.MsgHeader.ErrorCode != 0)
                    {
                        string strError = CTSUtils.ErrorMessage(objDownLoadData.MsgHeader.ErrorCode);
                        LogWriter.WriteErrorLog(((ClientInterface.CTSCommon.CTSEnums.ExchangeId)objDownLoadData.ExchangeId) +
                                                " : " + strError);
                    }

                    // frmProgressGif is created by CloseLoginFormAndOpenDownloadForm after a
                    // successful logon; while it is null, no bar is updated and the post-download
                    // steps never run from here.
                    if (AppGlobal.frmProgressGif != null)
                    {

                        // The first part of a file (CurrPart 0) passes NoOfParts to setProgress
                        // for the bar that matches DataType. Net position, order, trade and
                        // contract each have a bar, and the contract bar also receives the file
                        // name. Any other data type updates no bar.
                        if (objDownLoadData.CurrPart == 0)
                        {
                            LogWriter.WriteErrorLog(" Now   Downloading  " + objDownLoadData.FileName);
                            if (objDownLoadData.DataType == (byte) DATALOGTYPE.DLT_NETPOSITION)
                                AppGlobal.frmProgressGif.setProgress(AppGlobal.frmProgressGif.pbNetposition,
                                                                     objDownLoadData.NoOfParts);
                            else if (objDownLoadData.DataType == (byte) DATALOGTYPE.DLT_ORDER)
                                AppGlobal.frmProgressGif.setProgress(AppGlobal.frmProgressGif.pbOrder,
                                                                     objDownLoadData.NoOfParts);
                            else if (objDownLoadData.DataType == (byte) DATALOGTYPE.DLT_TRADE)
                                AppGlobal.frmProgressGif.setProgress(AppGlobal.frmProgressGif.pbTrade,
                                                                     objDownLoadData.NoOfParts);
                            else if (objDownLoadData.DataType == (byte) DATALOGTYPE.DLT_CONTRACT)
                                AppGlobal.frmProgressGif.setProgress(AppGlobal.frmProgressGif.pbContract,
                                                                     objDownLoadData.NoOfParts, objDownLoadData.FileName);
                        }

                        // Every part, the first included, sends CurrPart + 1 as a one-based count
                        // of received parts. For example, with NoOfParts 4, CurrPart values 0 to 3
                        // send 1 to 4, and the last part reaches the count given at part 0.
                        if (objDownLoadData.DataType == (byte)DATALOGTYPE.DLT_NETPOSITION)
                            AppGlobal.frmProgressGif.setProgressvalue(AppGlobal.frmProgressGif.pbNetposition,
                                                                      objDownLoadData.CurrPart + 1,
                                                                      objDownLoadData.FileName,
                                                                      AppGlobal.frmProgressGif.lblNetPosition);
                        else if (objDownLoadData.DataType == (byte)DATALOGTYPE.DLT_ORDER)
                            AppGlobal.frmProgressGif.setProgressvalue(AppGlobal.frmProgressGif.pbOrder,
                                                                      objDownLoadData.CurrPart + 1,
                                                                      objDownLoadData.FileName,
                                                                      AppGlobal.frmProgressGif.lblOrder);
                        else if (objDownLoadData.DataType == (byte)DATALOGTYPE.DLT_TRADE)
                            AppGlobal.frmProgressGif.setProgressvalue(AppGlobal.frmProgressGif.pbTrade,
                                                                      objDownLoadData.CurrPart + 1,
                                                                      objDownLoadData.FileName,
                                                                      AppGlobal.frmProgressGif.lblTrade);
                        else if (objDownLoadData.DataType == (byte) DATALOGTYPE.DLT_CONTRACT)
                            AppGlobal.frmProgressGif.setProgressvalue(AppGlobal.frmProgressGif.pbContract,
                                                                      objDownLoadData.CurrPart + 1,
                                                                      objDownLoadData.FileName,
                                                                      AppGlobal.frmProgressGif.lblContract);

                        // Both counters come from the client object; when they are equal, all
                        // requested downloads are counted, and the form moves from download mode
                        // to trading mode. The check runs on each notification, so the steps below
                        // run on whichever notification first finds the counts equal.
                        if (AppGlobal.CTSClient.TotalDownloadRequest == AppGlobal.CTSClient.CurrentDownloading)
                        {
                            // Before the progress form closes, the contract bar gets a waiting
                            // message and marquee style for the short time the form stays on
                            // screen.
                            AppGlobal.frmProgressGif.setProgress(AppGlobal.frmProgressGif.pbContract,
                                                                 objDownLoadData.NoOfParts,
                                                                 " Minus  Unzipping   Files   please   Wait ....");
                            AppGlobal.frmProgressGif.ChangePBStyle(ProgressBarStyle.Marquee);

                            AppGlobal.frmProgressGif.Close();
                            // The logon success path does not call ChangeStatus(false), so the
                            // trading menus stay disabled until this point. After that, the saved
                            // workspace is read, pending orders are put into their dictionary, and
                            // net position M2M, turnover and the order and trade counters are
                            // recomputed from the downloaded tables.
                            ChangeStatus(false);
                            ReadWorkSpace();
                            AddPendingOrderinDictionary();
                            NetTableMethods.LiveM2MandTurnOver();
                            OrderTableMethods.OrderCounter();
                            TradeTableMethods.TradeCounter();                            
                        }

                    }
                    else if (objDownLoadData.MsgHeader.ErrorCode != 0 &&
                             objDownLoadData.DataType == (byte) DATALOGTYPE.DLT_MINUSDEPOSIT)
                    {
                    }
                }
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");

            }
        }


        /// <summary>
        /// Handles the logoff reply by tearing down the session on the UI thread. It resets the
        /// menus to the logged-out layout and turns the connection image and both market and
        /// broadcast indicators red. It then clears tables, closes child forms, reopens the
        /// login-time forms, clears IsLogin and empties the client-limit dictionary and counters,
        /// so the next logon starts from empty state.
        /// </summary>
        private void CTSClient_OnLogOffResponse(LogoffResponse LogOffResponse)
        {
            try
            {
                if (InvokeRequired)
                {
                    dlCTSClient_OnLogOffResponse CD = CTSClient_OnLogOffResponse;
                    Invoke(CD, new object[] { LogOffResponse });
                }
                else
                {

                    LogWriter.WriteLog("Client LogOut...........");
                    // When the message form exists, it is made visible and enabled again, and its
                    // rtbMessage control is added back to its control collection.
                    if (AppGlobal.FrmMessage != null)
                    {
                        AppGlobal.FrmMessage.Visible = true;
                        AppGlobal.FrmMessage.Enabled = true;
                        AppGlobal.FrmMessage.Controls.Add(AppGlobal.FrmMessage.rtbMessage);
                    }

                    ChangeStatus(true);
                    SetIntImage(false);
                    lblMkt.BackgroundImage = SelteLor.Properties.Resources.RedSmall12;
                    lblBct.BackgroundImage = SelteLor.Properties.Resources.RedSmall12;

                    // The steps run in this order: tables are cleared before the forms that show
                    // them are closed, and IsLogin is cleared before OpenFormOnlogin(false) runs.
                    ClearTable();
                    SetStatus(false);
                    CloseAllOpenForm();
                    AppGlobal.IsLogin = false;
                    OpenFormOnlogin(false);
                    // The limits from this session must not carry into the next one;
                    // ADDUpdateLimitDictionary fills this dictionary again as limit records
                    // arrive.
                    AppGlobal.dctClientLimit.Clear();
                    AppGlobal.frmMain.ClearCounter();                    
                }
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Handles the logon reply. An error code of 0 means success, and any other code is treated
        /// as a failed logon whose text comes from CTSUtils.ErrorMessage.
        /// </summary>
        private void CTSClient_OnLogOnResponse(LogonResponse LogOnResponse)
        {
            try
            {
                if (InvokeRequired)
                {
                    dlCTSClient_OnLogOnResponse CD = CTSClient_OnLogOnResponse;
                    Invoke(CD, new object[] { LogOnResponse });
                }
                else
                {
                    
                    if (LogOnResponse.MsgHeader.ErrorCode == 0)
                    {

                        // The session ids are copied into CTSUtils statics so that later CTSUtils
                        // calls use the values of this session.
                        CTSUtils.UniqueId = AppGlobal.CTSClient.UniqueID;
                        CTSUtils.ExchangeId = AppGlobal.CTSClient.ExchangeId;
                      

                        // The status character is kept globally. A value of 'D' only shows a
                        // warning box; the logon still proceeds and IsLogin is set to true.
                        AppGlobal.ClientTradingStatus = LogOnResponse.Status;

                        LogWriter.WriteLog("Login Success........");
                        if (LogOnResponse.Status == 'D')
                        {
                            MessageBox.Show("Your trading Status is Deactivated...");
                        }
                        AppGlobal.IsLogin = true;

                        SetStatus(true);
                        OpenFormOnlogin(true);



                        // This call creates frmProgressGif, which CTSClient_OnDownLoadNotification
                        // needs in order to show progress and to run the post-download steps. It
                        // runs before the broadcast connection is opened.
                        CloseLoginFormAndOpenDownloadForm();
                        SetIntImage(true);
                        // The broadcast feed is opened only after a successful logon, using the
                        // TCP address and port from the application settings.
                        AppGlobal.CTSClient.ConnectBcast(AppGlobal.AppSettings.TCPBroadcastIP,
                                                         AppGlobal.AppSettings.TCPBroadcastPort);
                    }
                    else
                    {
                        // On failure, a message box is shown only while the message form is null;
                        // otherwise the error text goes to the error log alone.
                        AppGlobal.IsLogin = false;
                        if (AppGlobal.FrmMessage == null)
                        {
                            MessageBox.Show(CTSUtils.ErrorMessage(LogOnResponse.MsgHeader.ErrorCode), " Client",
                                            MessageBoxButtons.OK, MessageBoxIcon.Question);
                            // A successful password change arrives as a non-zero code on this
                            // failure path. The three password boxes on the login form are then
                            // emptied, so the old values are not left in them.
                            if (LogOnResponse.MsgHeader.ErrorCode == (short)CTSEnums.ValidationErrorCode.ChangePasswordSuccess)
                            {
                                if (AppGlobal.FrmLogin != null)
                                {
                                    AppGlobal.FrmLogin.txtPassword.Text = string.Empty;
                                    AppGlobal.FrmLogin.txtnewPass.Text = string.Empty;
                                    AppGlobal.FrmLogin.txtConformPwd.Text = string.Empty;
                                }
                            }
                            
                        }
                        else
                        {
                            LogWriter.WriteErrorLog(CTSUtils.ErrorMessage(LogOnResponse.MsgHeader.ErrorCode));
                        }
                    }

                }
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// A manager logon notification marks the status as active through SetStatus(true), and any
        /// exception is logged.
        /// </summary>
        private void CTSClient_OnManagerLogOnNotification(ManagerLogOnDetails ObjManagerLogOnDetails)
        {
            try
            {
                SetStatus(true);
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

       
        /// <summary>
        /// A parameter record is forwarded only after the parameter dictionary exists; IUDParameter
        /// moves the work onto the UI thread itself.
        /// </summary>
        private void CTSClient_OnParameterSetting(Parameter objParameter)
        {
            try
            {
                if (AppGlobal.dctParametersRef != null)
                    IUDParameter(objParameter);
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Copies the incoming limit field by field into the StrClientLimit type kept in
        /// dctClientLimit. The operation code is passed separately, because the stored value does
        /// not carry it.
        /// </summary>
        private void CTSClient_OnAClientLimitDownLoad(ClientInterface.ZALVIVEL.CTSPackets.ClientLimit AClientLimit)
        {
            try
            {

                StrClientLimit s_ClientLimit = new StrClientLimit();

                s_ClientLimit.ContractCriteria = AClientLimit.ContractCriteria;
                s_ClientLimit.Deposit = AClientLimit.Deposit;
                s_ClientLimit.Exposer = AClientLimit.Exposer;
                s_ClientLimit.GrossLimitQuantity = AClientLimit.GrossLimitQuantity;
                s_ClientLimit.M2MLimit = AClientLimit.M2MLimit;
                s_ClientLimit.MarginPerLot = AClientLimit.MarginPerLot;
                s_ClientLimit.MaxBuyTurnOver = AClientLimit.MaxBuyTurnOver;
                s_ClientLimit.MaxSellTurnOver = AClientLimit.MaxSellTurnOver;
                s_ClientLimit.MaxTotalTurnOver = AClientLimit.MaxTotalTurnOver;
                s_ClientLimit.Percentage = AClientLimit.Percentage;
                s_ClientLimit.SingleOrderQuantity = AClientLimit.SingleOrderQuantity;
                s_ClientLimit.SingleOrderValue = AClientLimit.SingleOrderValue;
                s_ClientLimit.Symbol = AClientLimit.Symbol;
                s_ClientLimit.TokenNo = AClientLimit.TokenNo;
                s_ClientLimit.ExpiryDate = AClientLimit.ExpiryDate;
                s_ClientLimit.LocationID = AClientLimit.LocationID;


                // Records that arrive before dctClientLimit exists are dropped, not queued.
                if (AppGlobal.dctClientLimit != null)
                    ADDUpdateLimitDictionary(s_ClientLimit, AClientLimit.Operation);

            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");

            }
        }

        /// <summary>
        /// Shows an incoming chat message. The chat menu handler runs first so the chat window is
        /// in place, then the text and sender go to the window, and the trimmed sender and text are
        /// written to the log.
        /// </summary>
        private void CTSClient_OnChatMessageReceived(ClientInterface.ZALVIVEL.CTSPackets.ChatMessage chatmessage)
        {
            try
            {
                if (global::Chat.AppGlobal.frmChatting == null)
                {
                    // When no chat window exists, the menu handler creates it on the UI thread;
                    // Invoke waits for it, so the first message is delivered.
                    Invoke((MethodInvoker)delegate { tlsmiCheckBox_Click(new object(), new EventArgs()); });
                }
                else
                {
                    // When the window already exists, the menu handler is called directly on the
                    // current thread.
                    tlsmiCheckBox_Click(new object(), new EventArgs());
                }

                // The second null check covers the case where the handler did not produce a
                // window; the message is then only logged.
                if(global::Chat.AppGlobal.frmChatting!=null)
                {
                    global::Chat.AppGlobal.frmChatting.ReceiveMsgProcess(chatmessage.message, chatmessage.From);
                }
                LogWriter.WriteLogOnly("Chat From : " + chatmessage.From.Trim() + " :  Message : " + chatmessage.message.Trim());
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion

        #region -- Private Method Section -------------------------------------

        #region -- IUD Methods --

        /// <summary>
        /// Stores a parameter record under the key "MemberID|CtclID|LocationID|TokenNo", built from
        /// the trimmed fields. For example, M1, C1, L1 and token 100 give "M1|C1|L1|100". It then
        /// recomputes the commission of every net position row.
        /// </summary>
        void IUDParameter(Parameter objParameter)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns without waiting, so the
                // network thread is not held up by the recompute loop.
                BeginInvoke((MethodInvoker) delegate { IUDParameter(objParameter); });
                return;
            }

            // LockIUDParameter is shared with ADDUpdateLimitDictionary, so a parameter update and
            // a limit update never run their bodies at the same time.
            lock (LockIUDParameter)
            {
            string strKey = "";

               strKey = objParameter.MemberID.Trim() + "|" + objParameter.CtclID.Trim() + "|" + objParameter.LocationID.Trim()+ "|" + objParameter.TokenNo;

                // Add inserts a record or overwrites one with the same key. Update replaces only
                // an existing key and ignores unknown ones. Any other operation leaves the
                // dictionary unchanged, but the commission recompute below still runs.
                switch (objParameter.Operation)
                {
                    case (byte) OperationType.Add:
                        if (AppGlobal.dctParametersRef.ContainsKey(strKey))
                            AppGlobal.dctParametersRef[strKey] = objParameter;
                        else
                            AppGlobal.dctParametersRef.Add(strKey, objParameter);
                        break;
                    case (byte) OperationType.Update:
                        if (AppGlobal.dctParametersRef.ContainsKey(strKey))
                            AppGlobal.dctParametersRef[strKey] = objParameter;
                        break;
                }

                // All rows are recomputed, not only those matching the new record, because a new
                // record may be a more specific match or a wildcard fallback for many rows.
                if (AppGlobal.CTSClient.DtNetPosition.Rows.Count > 0)
                {
                    for (int intCount = 0; intCount < AppGlobal.CTSClient.DtNetPosition.Rows.Count; intCount++)
                    {
                        decimal Commise = 0;
                        strKey = AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["MemberID"] + "|" +
                                 AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["CtclID"] + "|" +
                                 AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["LocationID"] + "|" +
                                 AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["TokenNo"];


                        // The lookup tries the most specific key first: the exact member, CTCL and
                        // location. It then replaces location with "All", then CTCL and location
                        // with "All", then all three, and uses 0 when nothing matches. For
                        // example, row M1/C1/L2/100 with only "M1|All|All|100" and
                        // "All|All|All|100" present takes the first of those two.
                        if (AppGlobal.dctParametersRef.ContainsKey(strKey))
                        {
                            Commise = AppGlobal.dctParametersRef[strKey].Commission;
                        }
                        else
                        {
                            strKey = AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["MemberID"] + "|" +
                                     AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["CtclID"] + "|" + "All" + "|" +
                                     AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["TokenNo"];

                            if (AppGlobal.dctParametersRef.ContainsKey(strKey))
                            {
                                Commise = AppGlobal.dctParametersRef[strKey].Commission;
                            }
                            else
                            {
                                strKey = AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["MemberID"] + "|" + "All" +
                                         "|" + "All" + "|" + AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["TokenNo"];

                                if (AppGlobal.dctParametersRef.ContainsKey(strKey))
                                {
                                    Commise = AppGlobal.dctParametersRef[strKey].Commission;
                                }
                                else
                                {
                                    strKey = "All" + "|" + "All" + "|" + "All" + "|" +
                                             AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["TokenNo"];

                                    if (AppGlobal.dctParametersRef.ContainsKey(strKey))
                                    {
                                        Commise = AppGlobal.dctParametersRef[strKey].Commission;
                                    }
                                    else
                                    {
                                        Commise = 0;
                                    }
                                }
                            }
                        }

                        // The chosen commission is written back into each row's "Commision"
                        // column, replacing the previous value even when it falls back to 0.
                        AppGlobal.CTSClient.DtNetPosition.Rows[intCount]["Commision"] = Commise;
                    }
                }
            }
        }
        
        /// <summary>
        /// Applies a client-limit record on the UI thread under the same lock as IUDParameter. Add
        /// and Update both insert or replace the record under its TokenNo and recalculate that
        /// token's limits. Delete removes the entry and refreshes the margin watch form when it is
        /// open.
        /// </summary>
        private void ADDUpdateLimitDictionary(StrClientLimit objClientLimit, int Operation)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker) delegate { ADDUpdateLimitDictionary(objClientLimit, Operation); });
                return;
            }

            lock (LockIUDParameter)
            {
                switch (Operation)
                {
                    case (int) OperationType.Add:
                    case (int) OperationType.Update:
                        if (AppGlobal.dctClientLimit.ContainsKey(objClientLimit.TokenNo))
                        {
                            AppGlobal.dctClientLimit[objClientLimit.TokenNo] = objClientLimit;
                        }
                        else
                        {
                            AppGlobal.dctClientLimit.Add(objClientLimit.TokenNo, objClientLimit);
                        }
                        // CalcClientLimit works from dctClientLimit, so it runs after the
                        // dictionary has been updated.
                        CalcClientLimit.CalculateParameter(objClientLimit.TokenNo);

                        // A record with TokenNo -1 shows the margin strip; per-token records show
                        // the RMS watch. If every margin field is also -1, both are hidden.
                        if (objClientLimit.TokenNo == -1)
                        {
                            // The dictionary already holds this -1 record, so a count above 1
                            // means at least one per-token record is also present. For example,
                            // {-1} hides the RMS watch, while {-1, 100} shows it.
                            tlsRMSWatch.Visible = AppGlobal.dctClientLimit.Count > 1;
                            ssMargineWatch.Visible = true;
                            if (objClientLimit.Deposit == -1 && objClientLimit.Percentage == -1 &&
                                objClientLimit.MarginPerLot == -1 && objClientLimit.UtilizeMargin == -1 &&
                                objClientLimit.RemainingMargin == -1 && objClientLimit.TotalMargine == -1)
                            {
                                tlsRMSWatch.Visible = false;
                                ssMargineWatch.Visible = false;
                            }
                        }
                        else
                        {
                            tlsRMSWatch.Visible = true;
                            // A per-token record always shows the RMS watch; the margin strip
                            // stays visible only if a -1 record has been received.
                            ssMargineWatch.Visible = AppGlobal.dctClientLimit.ContainsKey(-1);
                        }
                        break;

                    // Removing an absent token is a no-op; delete does not change the visibility
                    // of either strip.
                    case (int) OperationType.Delete:
                        AppGlobal.dctClientLimit.Remove(objClientLimit.TokenNo);
                        if (AppGlobal.frmMargineWatch != null)
                        {
                            AppGlobal.frmMargineWatch.RetriveData();
                        }
                        break;
                }
            }
        }

        #endregion

        #endregion
        #region -- Live M2M and Trun Over Method -------------------------

        /// <summary>
        /// Handles a broadcast market picture. When the last traded price is not zero, it sets the
        /// current market price of every net position row for that token and reruns the M2M and
        /// turnover calculation. A zero price leaves the rows unchanged.
        /// </summary>
        public void LiveM2M(ClientInterface.ZALVIVEL.CTSBcastPackets.MarketPicture mktpicture)
        {
            if (this.InvokeRequired)
            {
                dlLiveM2M CD = LiveM2M;
                Invoke(CD, new object[] { mktpicture });
            }
            else
            {

                try
                {
                    if (AppGlobal.CTSClient.DtNetPosition != null && AppGlobal.CTSClient.DtNetPosition.Rows.Count > 0)
                    {

                        DataRow[] dr;
                        // The rows are picked with a DataTable filter on TokenNo; an empty table
                        // or a missing token does nothing.
                        dr =
                            AppGlobal.CTSClient.DtNetPosition.Select("TokenNo =  '" + mktpicture.TokenNo + "' ");
                        if (dr.Length > 0)
                        {
                            if (mktpicture.LastTradedPrice != 0)
                            {
                                for (int i = 0; i < dr.Length; i++)
                                {
                                    // The price is cast to decimal before dividing, so fractions
                                    // are kept. For example, 123450 / 100 gives 1234.50. A Divisor
                                    // of 0 throws, and the catch below logs it.
                                    dr[i]["CurrMarketPrice"] = (decimal) mktpicture.LastTradedPrice/mktpicture.Divisor;
                                    // M2M and turnover are recalculated after each row's price is
                                    // written, once per matching row.
                                    NetTableMethods.LiveM2MandTurnOver();
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                            exp.Source + "     " +
                                            exp.TargetSite + System.Environment.NewLine + "     " +
                                            exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }
        #endregion
        #region -- Private Methods --------------------------------------------------

        /// <summary>
        /// Closes the login form and opens the download progress form on the UI thread. When
        /// FrmLogin is null, nothing happens, and download notifications then find no progress
        /// form.
        /// </summary>
        public void CloseLoginFormAndOpenDownloadForm()
        {
            if (InvokeRequired)
            {
                dlgNoPara D = CloseLoginFormAndOpenDownloadForm;
                Invoke(D);
            }
            else
            {
                try
                {
                    if (AppGlobal.FrmLogin != null)
                    {
                        // The logon timer is stopped before the form closes, so it does not fire
                        // once the login form is gone.
                        AppGlobal.FrmLogin.tmrLogon.Enabled = false;
                        AppGlobal.FrmLogin.Close();

                        // Exit stays disabled during the download; ChangeStatus(true) is the path
                        // in this file that enables it again.
                        tlsmiexit.Enabled = tlsmiexit.Enabled = false;

                        // The progress form is shown modelessly, so the UI thread keeps pumping
                        // the download notifications that update and finally close it.
                        AppGlobal.frmProgressGif = new frmProgressGif();
                        AppGlobal.frmProgressGif.ShowInTaskbar = false;
                        AppGlobal.frmProgressGif.StartPosition = FormStartPosition.CenterScreen;
                        AppGlobal.frmProgressGif.Show();
                    }
                }
                catch (Exception exp)
                {
                    LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                            exp.Source + "     " +
                                            exp.TargetSite + System.Environment.NewLine + "     " +
                                            exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }
        }

        /// <summary>
        /// Switches the main form between two layouts. With loggedOut true, only login and exit are
        /// available and the trading, book, workspace, tool and chat items are disabled or hidden;
        /// with false, the reverse applies. It is called with true on disconnect and logoff, and
        /// with false once the downloads finish.
        /// </summary>
        public void ChangeStatus(bool loggedOut)
        {
            try
            {
                if (InvokeRequired)
                {
                    dlChangeStatus CD = ChangeStatus;
                    Invoke(CD, new object[] { loggedOut });

                }
                else
                {
                    tlsmilogin.Enabled = loggedOut;
                    tlsmlogout.Enabled = !loggedOut;
                    btnlgn.Visible =loggedOut;
                    btnlgn.Enabled = loggedOut;
                    btnlOut.Visible = !loggedOut;
                    btnlOut.Enabled = !loggedOut;
                    TlsmisaveWorkSpace.Enabled = !loggedOut;
                    btnSaveWorkspace.Enabled = !loggedOut;

                    tlsmibuy.Enabled = !loggedOut;
                    tlsmisell.Enabled = !loggedOut;

                    TlsmiPreference.Enabled = !loggedOut;
                    TlsmiMessageSetting.Enabled = !loggedOut;
                    // Exit is enabled only in the logged-out layout, so the application is closed
                    // after logging off.
                    tlsmiexit.Enabled = loggedOut;
                    btnExit.Enabled = loggedOut;
                    tlsMiTheam.Enabled = !loggedOut;
                    tlsMenuBook.Visible = !loggedOut;
                    tlsMenuTrading.Visible = !loggedOut;

                    utilityToolStripMenuItem.Visible = !loggedOut;
                    tlsbtnMarkerWatch.Visible = !loggedOut;
                    tlsbtnOBook.Visible = !loggedOut;
                    tlsbtnTBook.Visible = !loggedOut;
                    btnRMSWatch.Visible = !loggedOut;
                    tlsbtnNPosition.Visible = !loggedOut;

                    btnSaveWorkspace.Visible = !loggedOut;
                    btnCalculator.Visible = !loggedOut;
                    btnNotePad.Visible = !loggedOut;
                    btnMessageLog.Visible = !loggedOut;

                    // The chat menu item is both enabled and shown only while logged in;
                    // CTSClient_OnChatMessageReceived runs its click handler whatever this state
                    // is.
                    tlsmiCheckBox.Enabled = !loggedOut;
                    tlsmiCheckBox.Visible = !loggedOut;

                }
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + System.Environment.NewLine + "Source :" +
                                        exp.Source + "     " +
                                        exp.TargetSite + System.Environment.NewLine + "     " +
                                        exp.StackTrace + System.Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #endregion
    }
}
