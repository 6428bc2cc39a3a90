/*
 * Runs the order entry window. The user picks a contract in the embedded ContractPanel, and the
 * window fills quantity and price from that contract, from live market data or from whichever book
 * window is active. On submit it validates the input, builds an order packet and passes it to
 * AppClass.GlobalFunctions.SendOrderToManager. Two pieces of form state steer the flow: the back
 * colour gives the side (LightSkyBlue is buy, LightCoral sell), and the title gives the mode (new,
 * modify or square-off). Prices are typed as decimals and sent as integers scaled by PriceDivisor,
 * which the contract change handler sets for each exchange before Submit reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ClientInterface.ZALVIVEL;
using System.Runtime.InteropServices;
using ClientInterface.CTSCommon;
using Microsoft.VisualBasic;
using ZALVIVEL = ClientInterface.ZALVIVEL;
using CTSCommon = ClientInterface.CTSCommon;

namespace Client_New
{
    public partial class frmOrderEntry : Form 
    {
        /// <summary>
        /// Every event is wired here in code rather than in the designer. InitializeComponent has
        /// to run first, because the controls these handlers attach to do not exist until it has
        /// created them.
        /// </summary>
        public frmOrderEntry()
        {
            InitializeComponent();
            // Load fills the combo lists and prefills the form before it is first shown.
            // FormClosed releases the shared reference to this window.
            Load += new EventHandler(frmOrderEntry_Load);
            FormClosed += new FormClosedEventHandler(frmOrderEntry_FormClosed);            
            // contractPanel1 is built by its field initializer, so it can be subscribed to here
            // even though it is only added to pnlControlPanelHolder later, in the Load handler.
            contractPanel1.onComboChange += new ContractPanel.ComboChange(contractPanel1_onComboChange);
            // The designer sets KeyPreview, so this form-level handler sees a key before the
            // focused child control does. That is how Escape closes the window from any field.
            KeyDown += new KeyEventHandler(frmOrderEntry_KeyDown);
            Activated += new EventHandler(frmOrderEntry_Activated);
            // btnSubmit is also the form's AcceptButton, so pressing Enter in most fields raises
            // this same Click handler and submits the order.
            btnSubmit.Click += new EventHandler(btnSubmit_Click);
            // The KeyPress filters limit which characters can be typed. The quantity field takes
            // digits only; the price and trigger fields also take a dot.
            tbQty.KeyPress += new KeyPressEventHandler(tbQty_KeyPress);
            tbPrice.KeyPress += new KeyPressEventHandler(tbPrice_KeyPress);
            tbTriggPrice.KeyPress += new KeyPressEventHandler(tbTriggPrice_KeyPress);
            // The KeyDown handlers let the arrow keys step the price, trigger price and quantity,
            // and let Ctrl+PageUp and Ctrl+PageDown jump to band limits.
            tbPrice.KeyDown += new KeyEventHandler(tbPrice_KeyDown);            
            cmbValidity.SelectedIndexChanged += new EventHandler(cmbValidity_SelectedIndexChanged);            
            cmbPro.SelectedIndexChanged += new EventHandler(cmbPro_SelectedIndexChanged);
            cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);
            tbTriggPrice.KeyDown += new KeyEventHandler(tbTriggPrice_KeyDown);
            tbQty.KeyDown += new KeyEventHandler(tbQty_KeyDown);
            // Selecting all text when a field gets focus means the first typed digit replaces the
            // prefilled value instead of being appended to it.
            tbQty.GotFocus += new EventHandler(tbQty_GotFocus);
            tbPrice.GotFocus += new EventHandler(tbPrice_GotFocus);
        }

        /// <summary>
        /// Selects the whole price text on focus, so a price typed after tabbing in replaces the
        /// one SetPrice or the prefill put there.
        /// </summary>
        void tbPrice_GotFocus(object sender, EventArgs e)
        {
            tbPrice.SelectAll();
        }

        /// <summary>
        /// Selects the whole quantity text on focus, so a typed quantity replaces the default or
        /// prefilled one.
        /// </summary>
        void tbQty_GotFocus(object sender, EventArgs e)
        {
            tbQty.SelectAll();
        }

        #region frmOrderEntry_Load

        /// <summary>
        /// Order matters here. The combo lists must be filled before their SelectedIndex is set to
        /// 0, which would otherwise throw on an empty list. CheckOpenMdiForm runs last, because it
        /// sets cmbType, cmbValidity and cmbPro by text and needs their items to exist. Any
        /// exception stops the remaining steps and is only logged.
        /// </summary>
        private void frmOrderEntry_Load(object sender, EventArgs e)
        {
            try
            {
                // The panel sits in pnlControlPanelHolder, which the designer spans over seven
                // columns and two rows of the layout table, above the order fields.
                pnlControlPanelHolder.Controls.Add(contractPanel1);
                // The exchange list is filled before its index is set to 0 further down. That
                // first exchange becomes the default contract exchange when CheckOpenMdiForm finds
                // nothing to prefill from.
                AppClass.GlobalFunctions.FillExchange(contractPanel1.cmbExchange);
                LoadOrderType();
                LoadOrderVAlidity();
                LoadProClient();
                // The panel's Add button has no use in this window, so it is hidden.
                this.contractPanel1.btnAdd.Visible = false;

                // Setting each index raises its SelectedIndexChanged handler. Validity disables
                // the GTD picker. Type sets the trigger to 0.00 and disables it for
                // RegularLotOrder, and puts Immediate back into the validity list if it is
                // missing. Pro enables or disables the client code list.
                cmbValidity.SelectedIndex = 0;
                cmbType.SelectedIndex = 0;
                cmbPro.SelectedIndex = 0;

                contractPanel1.cmbExchange.SelectedIndex = 0;

                // Setting Text on a DropDownList combo selects the item with that text, which in
                // turn raises cmbPro_SelectedIndexChanged.
                cmbPro.Text = Convert.ToString(AppClass.AppGlobal.PS.ProClient);

                // When client mappings exist, the account type defaults to ClientCode, which binds
                // the client code list to DtMapClient. Otherwise it defaults to PrincipalCode, and
                // the client code list stays disabled.
                if (AppClass.AppGlobal.DtMapClient != null && AppClass.AppGlobal.DtMapClient.Rows.Count > 0)
                    cmbPro.Text = Convert.ToString(CTSCommon.CTSEnums.AccountType.ClientCode);
                else
                    cmbPro.Text = Convert.ToString(CTSCommon.CTSEnums.AccountType.PrincipalCode);

                // Sets the default title from the colour and prefills contract, price and, for
                // modify or square-off, the order fields, based on the window that is active.
                CheckOpenMdiForm();
                // Puts the caret in the quantity field, whose GotFocus handler selects the whole
                // value.
                tbQty.Select();
            }
            catch (Exception ex)
            {
                // Errors are written to the error log as message, source, failing method and stack
                // trace, followed by a separator line. The same pattern is used in every handler
                // in this class.
                AppClass.LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }            
        }
        #endregion 
           
        #region frmOrderEntry_FormClosed

        /// <summary>
        /// Clears the shared reference, so code that tests AppGlobal.frmOrderEntry for null, such
        /// as Activated and CheckOpenMdiForm here, no longer sees this window.
        /// </summary>
        void frmOrderEntry_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppClass.AppGlobal.frmOrderEntry = null;
        }
        #endregion 
        
        #region frmOrderEntry_KeyDown

        private void frmOrderEntry_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Escape exactly, so Escape held with a modifier key does not close
            // the window.
            if (e.KeyData == Keys.Escape)
                Close();
        }
        #endregion 
          
        #region btnSubmit_Click

        /// <summary>
        /// Runs the whole submit path. It picks up the latest LTP, checks trading status, market
        /// status and Validation, asks for confirmations, builds or updates the packet, applies the
        /// price offset rule and sends. Every early return sends nothing. Any exception, including
        /// a failed number conversion, is logged and likewise sends nothing.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one contract may match the panel's choice, as for the market watch's Add;
                // any other count is only logged and nothing is sent.
                int iScriptCount = contractPanel1.dtGetData == null ? 0 : contractPanel1.dtGetData.Rows.Count;
                // Because exactly one row is required, the code below can read dtGetData.Rows[0]
                // without checking the row count again.
                if (iScriptCount != 1)
                {
                    AppClass.LogWriter.WriteLog("Selected  Script  Count : " + iScriptCount);
                    return;
                }
                // Refreshes the LTP field from the market watch row that has the same exchange
                // name and token. LTP is a field and is not reset here: when no row matches, or
                // the match has LTP 0, it keeps the value from an earlier submit, or 0 on the
                // first one.
                if (AppClass.AppGlobal.MarketWatchStruct != null && AppClass.AppGlobal.MarketWatchStruct.Length > 0 &&
                    contractPanel1.dtGetData.Columns.Contains("TokenNo"))
                {
                    for (int i = 0; i < AppClass.AppGlobal.MarketWatchStruct.Length; i++)
                    {
                        if (AppClass.AppGlobal.MarketWatchStruct[i] != null && AppClass.AppGlobal.MarketWatchStruct[i].Exchange == contractPanel1.cmbExchange.Text
                        && AppClass.AppGlobal.MarketWatchStruct[i].TokenNo == Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]))
                        {
                            if (AppClass.AppGlobal.MarketWatchStruct[i].LTP != 0)
                            {
                                LTP = AppClass.AppGlobal.MarketWatchStruct[i].LTP;
                            }
                        }                    
                    }
                }
                // The exchange id is written only into fresh packets. A modification keeps the
                // exchange id already stored in its packet.
                int ExchId = Convert.ToInt32(CTSEnums.StringToEnum<CTSEnums.ExchangeId>(contractPanel1.cmbExchange.Text));

                // A client whose trading status is 'D' cannot submit anything. The check only
                // writes a log line and shows no message.
                if (AppClass.AppGlobal.ClientTradingStatus == 'D')
                {
                    AppClass.LogWriter.WriteLog("Your trading Status is Deactivated.");
                    return;
                }

                // Every status except Close lets the order through to validation. When the market
                // is Close, a message box is shown and the event is also logged.
                if (AppClass.AppGlobal.CTSClient.MarketStatus != (short)CTSEnums.MarketStatus.Close)
                {
                    // Validation returns true when a rule fails, so the packet is built only when
                    // it returns false.
                    if (Validation() == false)
                    {
                        // For a stop-loss, a sell whose trigger is at or above LTP, or a buy whose
                        // trigger is at or below LTP, would fire at once, so the user must
                        // confirm. For example, with LTP 100.00, a sell with trigger 100.50 asks
                        // first, while a sell with trigger 99.50 does not.
                        if (cmbType.Text == Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss) && tbTriggPrice.Enabled && LTP != 0)
                            if ((this.BackColor == System.Drawing.Color.LightCoral && Convert.ToDecimal(tbTriggPrice.Text) >= LTP) || (this.BackColor == System.Drawing.Color.LightSkyBlue && Convert.ToDecimal(tbTriggPrice.Text) <= LTP))
                            {
                                if (MessageBox.Show("Order is immediately Triggered.Are  You  Sure  to Send Order  ?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                    return;
                            }


                        // A price that scales to 0 is treated as a market order. The cast
                        // truncates, so 0.004 with divisor 100 gives 0.4, which becomes 0. The
                        // confirmation appears only when the MarketOrder setting is on.
                        if ((int)(Convert.ToDecimal(tbPrice.Text)*PriceDivisor) == 0 && AppClass.AppGlobal.PS != null && AppClass.AppGlobal.PS.MarketOrder)
                        {
                            if (MessageBox.Show(this, "Are  You  Sure  Want  to Submit Market Order  ?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;
                        }

                        // The new packet is used as built only for a fresh order. The modify
                        // branch replaces it with the stored packet of the order being changed.
                        ZALVIVEL.CTSPackets.OrderRequest OrderRequest = new ZALVIVEL.CTSPackets.OrderRequest();
                        // The window title tells a new order from a modification. Only the plain
                        // Buy/Sell titles and the SquareOff titles build a fresh packet; any other
                        // title, such as "Modify Buy Order", falls to the modify branch. Changing
                        // the titles set in CheckOpenMdiForm changes which branch runs. They are
                        // compared as written there: BuySell has aliases (BUY, SELL), so its
                        // names may come out in either spelling.
                        if (this.Text == "Buy Order" || this.Text == "Sell Order" ||
                            this.Text == "SquareOff Buy Order" || this.Text == "SquareOff Sell Order")
                        {
                            // The FreshOrder setting turns on a Yes/No confirmation. Answering No
                            // leaves the form as it is and sends nothing.
                            if (AppClass.AppGlobal.PS != null && AppClass.AppGlobal.PS.FreshOrder)
                            {
                                if (MessageBox.Show(this, "Are  You  Sure  Want  to Submit Fresh Order  ?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;
                            }
                            
                            // Account and book type are parsed back from the combo text through
                            // StringToEnum, so the combo items must stay the enum names that
                            // LoadProClient and onComboChange add.
                            OrderRequest.AccountType = Convert.ToInt16(CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.AccountType>(cmbPro.Text.Trim()));
                            OrderRequest.BookType = Convert.ToInt16(CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.BookType>(cmbType.Text.Trim()));

                            // The side comes only from the back colour: LightSkyBlue means buy,
                            // and any other colour means sell.
                            if (BackColor == System.Drawing.Color.LightSkyBlue)
                                OrderRequest.BuySell = Convert.ToInt16(CTSEnums.BuySell.Buy);
                            else
                                OrderRequest.BuySell = Convert.ToInt16(CTSEnums.BuySell.Sell);

                            // While the client list is disabled (PrincipalCode), the client code
                            // is sent as 11 spaces rather than an empty string.
                            if (cmbClientCode.Enabled)
                                OrderRequest.Clientcode = cmbClientCode.Text.ToUpper();
                            else
                                OrderRequest.Clientcode = string.Empty.PadRight(11, ' ');

                            // Each contract field is copied from the panel's single row when that
                            // column exists and holds a value. Otherwise it gets 0 or an empty
                            // string.
                            if (contractPanel1.dtGetData.Columns.Contains("ExpiryDate") && contractPanel1.dtGetData.Rows[0]["ExpiryDate"] != DBNull.Value)
                                OrderRequest.ContractInfo.ExpiryDate = CTSCommon.CTSMethods.DateTimeToSecond(Convert.ToDateTime(contractPanel1.dtGetData.Rows[0]["ExpiryDate"]));
                            else
                                OrderRequest.ContractInfo.ExpiryDate = 0;
                            
                            if (contractPanel1.dtGetData.Columns.Contains("InstrumentName") && contractPanel1.dtGetData.Rows[0]["InstrumentName"] != DBNull.Value)
                                OrderRequest.ContractInfo.InstrumentName = Convert.ToString(contractPanel1.dtGetData.Rows[0]["InstrumentName"]);
                            else
                                OrderRequest.ContractInfo.InstrumentName = String.Empty;
                            
                            if (contractPanel1.dtGetData.Columns.Contains("Series") && contractPanel1.dtGetData.Rows[0]["Series"] != DBNull.Value)
                                OrderRequest.ContractInfo.Series = Convert.ToString(contractPanel1.dtGetData.Rows[0]["Series"]);
                            else
                                OrderRequest.ContractInfo.Series = string.Empty;

                            // The strike is scaled like the prices. For example, 250.50 with
                            // divisor 100 is sent as 25050.
                            if (contractPanel1.dtGetData.Columns.Contains("StrikePrice") && contractPanel1.dtGetData.Rows[0]["StrikePrice"] != DBNull.Value)
                                OrderRequest.ContractInfo.StrikePrice = (int)(Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["StrikePrice"])*PriceDivisor);
                            else
                                OrderRequest.ContractInfo.StrikePrice = 0;

                            if (contractPanel1.dtGetData.Columns.Contains("Symbol") && contractPanel1.dtGetData.Rows[0]["Symbol"] != DBNull.Value)
                                OrderRequest.ContractInfo.Symbol = Convert.ToString(contractPanel1.dtGetData.Rows[0]["Symbol"]);
                            else
                                OrderRequest.ContractInfo.Symbol = string.Empty;
                            
                            if (contractPanel1.dtGetData.Columns.Contains("TokenNo") && contractPanel1.dtGetData.Rows[0]["TokenNo"] != DBNull.Value)
                                OrderRequest.ContractInfo.TokenNo = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]);
                            else
                                OrderRequest.ContractInfo.TokenNo = 0;

                            // The packet carries the divisor it was scaled with, so its integer
                            // prices can be turned back into decimals. The offset check below
                            // divides by it.
                            OrderRequest.PriceDivisor = PriceDivisor;
                            OrderRequest.ExchangeId= ExchId;

                            // The GTD time is written only while the picker is enabled. Every
                            // validity change disables it, so otherwise the field keeps the
                            // packet's default.
                            if (this.dtpGTD.Enabled)
                                OrderRequest.GtdTime = CTSCommon.CTSMethods.DateTimeToSecond(dtpGTD.Value);
                            
                            OrderRequest.LocationId = AppClass.AppGlobal.CTSClient.LocationId;
                            OrderRequest.LoginId = AppClass.AppGlobal.CTSClient.UserID;
                            // Example: 123.45 with divisor 100 is sent as 12345. With divisor
                            // 10000000, any price above about 214.75 exceeds the int range, and
                            // the cast throws. The catch logs it and nothing is sent.
                            OrderRequest.Price = (int)(Convert.ToDecimal(tbPrice.Text) * PriceDivisor);

                            // Validation has already rejected an empty or zero quantity. The
                            // field's MaxLength of 8 keeps the text within int range, at most
                            // 99999999.
                            int OrderQty = Convert.ToInt32(tbQty.Text);
                            // A new order has nothing filled yet, so the remaining quantity starts
                            // equal to the order quantity.
                            OrderRequest.Qty = OrderQty;
                            OrderRequest.QtyRemaining = OrderQty;
                            
                            // The trigger field is enabled only for StopLoss, so other book types
                            // leave TriggerPrice at its default.
                            if (tbTriggPrice.Enabled)
                                OrderRequest.TriggerPrice = (int)(Convert.ToDecimal(tbTriggPrice.Text) * PriceDivisor);
                            
                            OrderRequest.UserRemarks = tbRemarks.Text;
                            // Validity is parsed from the combo text, GoodTillDay or Immediate,
                            // with the same StringToEnum lookup used for the other enums.
                            OrderRequest.ValidityType = Convert.ToInt16(CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.Validity>(cmbValidity.Text));

                            OrderRequest.OrderStatus = (short)CTSEnums.OrderStatus.Submitted;

                            // The header is built for the order entry transaction code and carries
                            // the packet's unmanaged size as computed by Marshal.SizeOf.
                            OrderRequest.MsgHeader = ZALVIVEL.CTSUtils.GetHeader(WELVANIXTransCode.OrderEntryRequest, Marshal.SizeOf(OrderRequest));
                            // The exchange order number starts at 0 for a fresh order.
                            // CheckOpenMdiForm later allows a modification only when the stored
                            // order has a nonzero one.
                            OrderRequest.ExchangeOrderNo = 0;
                            OrderRequest.EntryTime = CTSCommon.CTSMethods.DateTimeToSecond(DateTime.Now);
                            // The packet's AvgPrice field receives the contract's Multiplier
                            // column as a short. A missing Multiplier column or a value beyond the
                            // short range throws, and nothing is sent.
                            OrderRequest.AvgPrice = Convert.ToInt16(contractPanel1.dtGetData.Rows[0]["Multiplier"]);
                            // The packet takes the shared counter's current value, and the counter
                            // then moves on by one. If it is 41, this order gets 41 and the next
                            // gets 42.
                            OrderRequest.IntOrderNo = (short)AppClass.AppGlobal.CTSClient.IntOrdNo++;

                            OrderRequest.CtclId = AppClass.AppGlobal.CTSClient.CtclID;
                            OrderRequest.MemberId = AppClass.AppGlobal.CTSClient.MemberID;
                            OrderRequest.UniqueId = AppClass.AppGlobal.CTSClient.UniqueID;
                            // For a market order, the scaled LTP travels in LTPOb. For example, an
                            // LTP of 101.25 with divisor 100 gives 10125.
                            if (OrderRequest.Price == 0)
                            {
                                OrderRequest.LTPOb = (int)(LTP * PriceDivisor);
                            }
                        }
                        else
                        {                                
                            // A modification is only built when the order is found in the shared
                            // packet table. When it is missing, nothing is sent.
                            if (AppClass.AppGlobal.dctOrdPacket.ContainsKey(ModifyIntOrdNo))
                            {
                                // The OrderModification setting turns on a Yes/No confirmation
                                // before the stored packet is changed.
                                if (AppClass.AppGlobal.PS != null && AppClass.AppGlobal.PS.OrderModification)
                                {
                                    if (MessageBox.Show(this, "Are  You  Sure  Want  to Submit Modify Order  ?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                        return;
                                }
                                
                                // The modify packet stored under the order's internal number is
                                // the starting point. Only the fields assigned below are replaced;
                                // side, contract, exchange, ids and header keep their stored
                                // values.
                                OrderRequest = AppClass.AppGlobal.dctOrdPacket[ModifyIntOrdNo].OrderModifyPacket;

                                OrderRequest.AccountType = Convert.ToInt16(CTSEnums.StringToEnum<CTSCommon.CTSEnums.AccountType>(cmbPro.Text.Trim()));
                                OrderRequest.BookType = Convert.ToInt16(CTSEnums.StringToEnum<CTSCommon.CTSEnums.BookType>(cmbType.Text.Trim()));

                                // The divisor comes from the current contract selection, which
                                // CheckOpenMdiForm sets from the modified order's exchange.
                                OrderRequest.PriceDivisor = PriceDivisor;
                                                                
                                if (cmbClientCode.Enabled)
                                    OrderRequest.Clientcode = cmbClientCode.Text.ToUpper();
                                else
                                    OrderRequest.Clientcode = string.Empty.PadRight(11, ' ');

                                if (dtpGTD.Enabled)
                                    OrderRequest.GtdTime = CTSCommon.CTSMethods.DateTimeToSecond(dtpGTD.Value);                                
                                
                                // The new price is scaled exactly as for a fresh order, and the
                                // same int range limits apply.
                                OrderRequest.Price = (int)(Convert.ToDecimal(tbPrice.Text) * PriceDivisor);

                                // Both quantity fields get the new quantity, so the remaining
                                // quantity stored before the modification is replaced, not reduced
                                // by any fills.
                                int OrderQty = Convert.ToInt32(tbQty.Text);
                                OrderRequest.Qty = OrderQty;
                                OrderRequest.QtyRemaining = OrderQty;
                                
                                if (tbTriggPrice.Enabled)
                                    OrderRequest.TriggerPrice = (int)(Convert.ToDecimal(tbTriggPrice.Text) * PriceDivisor);
                                
                                OrderRequest.UserRemarks = tbRemarks.Text;
                                OrderRequest.ValidityType = Convert.ToInt16(CTSCommon.CTSEnums.StringToEnum<CTSCommon.CTSEnums.Validity>(cmbValidity.Text));
                                // A modification to price 0 also carries the scaled LTP, the same
                                // as a fresh market order.
                                if (OrderRequest.Price == 0)
                                {
                                    OrderRequest.LTPOb = (int)(LTP * PriceDivisor);
                                }
                            }
                            else
                                return;
                        }


                        // These offsets stay 0 when no parameter entry matches, and a 0 offset
                        // skips the offset check below.
                        decimal BuyOffset = 0;
                        decimal SellOffset = 0;
                        string cMSG = string.Empty;
                        // The offset parameters are looked up from the most specific key to the
                        // most general, each step widening one part to "All": member, CTCL id and
                        // location first, then location "All", then CTCL "All", and finally member
                        // "All". The token is part of every key. The first key found wins.
                        string Key = AppClass.AppGlobal.CTSClient.MemberID.Trim() + "|" + AppClass.AppGlobal.CTSClient.CtclID.Trim() + "|" + OrderRequest.LocationId.Trim() + "|" + OrderRequest.ContractInfo.TokenNo;

                        if (AppClass.AppGlobal.dctParametersRef.ContainsKey(Key))
                        {
                            BuyOffset = AppClass.AppGlobal.dctParametersRef[Key].BuyLimitOffset;
                            SellOffset = AppClass.AppGlobal.dctParametersRef[Key].SellLimitOffset;
                        }
                        else
                        {
                            // Second try: same member and CTCL id, any location.
                            Key = AppClass.AppGlobal.CTSClient.MemberID.Trim() + "|" + AppClass.AppGlobal.CTSClient.CtclID.Trim() + "|All|" + OrderRequest.ContractInfo.TokenNo;
                            if (AppClass.AppGlobal.dctParametersRef.ContainsKey(Key))
                            {
                                BuyOffset = AppClass.AppGlobal.dctParametersRef[Key].BuyLimitOffset;
                                SellOffset = AppClass.AppGlobal.dctParametersRef[Key].SellLimitOffset;
                            }
                            else
                            {
                                // Third try: same member, any CTCL id and location.
                                Key = AppClass.AppGlobal.CTSClient.MemberID.Trim() + "|" + "All|All|" + OrderRequest.ContractInfo.TokenNo;
                                if (AppClass.AppGlobal.dctParametersRef.ContainsKey(Key))
                                {
                                    BuyOffset = AppClass.AppGlobal.dctParametersRef[Key].BuyLimitOffset;
                                    SellOffset = AppClass.AppGlobal.dctParametersRef[Key].SellLimitOffset;
                                }
                                else
                                {
                                    // Last try: a setting that covers only the token, for every
                                    // member.
                                    Key = "All|All|All|"+OrderRequest.ContractInfo.TokenNo;
                                    if (AppClass.AppGlobal.dctParametersRef.ContainsKey(Key))
                                    {
                                        BuyOffset = AppClass.AppGlobal.dctParametersRef[Key].BuyLimitOffset;
                                        SellOffset = AppClass.AppGlobal.dctParametersRef[Key].SellLimitOffset;
                                    }
                                    else
                                    {
                                        BuyOffset = 0;
                                        SellOffset = 0;
                                    }
                                }
                            }
                        }
                        
                        // Buy rule: the order is blocked when its price is at or above LTP minus
                        // the buy offset. For example, with LTP 100 and offset 2, a buy at 98.50
                        // is blocked (98.50 >= 98) and a buy at 97.50 passes. Price 0 (market) is
                        // never checked.
                        if (OrderRequest.BuySell == (short)CTSEnums.BuySell.Buy && BuyOffset != 0 && OrderRequest.Price!=0)
                        {
                            if ((decimal)OrderRequest.Price / OrderRequest.PriceDivisor >= (LTP - BuyOffset))
                            {
                                // The offset block applies only when the client code is empty. Any
                                // selected client code skips it, and then the order is sent.
                                if (string.IsNullOrEmpty(cmbClientCode.Text))
                                {
                                    AppClass.LogWriter.WriteLog("Order can not place because of offset");
                                    cMSG = "Order can not place because of offset";
                                }
                            }
                        }
                        else if (OrderRequest.BuySell == (short)CTSEnums.BuySell.Sell && SellOffset != 0 && OrderRequest.Price != 0)
                        {
                            // Sell rule, mirrored: the order is blocked when its price is at or
                            // below LTP plus the sell offset. For example, with LTP 100 and offset
                            // 2, a sell at 101.50 is blocked and a sell at 102.50 passes.
                            if ((decimal)OrderRequest.Price / OrderRequest.PriceDivisor <= (LTP + SellOffset))
                            {
                                if (string.IsNullOrEmpty(cmbClientCode.Text))
                                {
                                    AppClass.LogWriter.WriteLog("Order can not place because of offset");
                                    cMSG = "Order can not place because of offset";
                                }
                            }
                        }
                        // An offset block only writes the log. The form stays open with its
                        // values, and nothing is sent.
                        if (string.IsNullOrEmpty(cMSG))
                        {
                            AppClass.GlobalFunctions.SendOrderToManager(OrderRequest,0,0);
                            // With the CloseOrderEntryOnSubmit setting on, the window closes after
                            // every send, and FormClosed clears the shared reference.
                            if (AppClass.AppGlobal.PS.CloseOrderEntryOnSubmit)
                                this.Close();
                            // ModifyIntOrdNo is nonzero whenever CheckOpenMdiForm took an order
                            // number from the order book. In that case the window closes after
                            // sending, whatever the setting says.
                            if (ModifyIntOrdNo != 0)
                            {
                                ModifyIntOrdNo = 0;
                                this.Close();
                            }
                        }                                  
                    }
                }
                else
                {
                    // Closed market is the one rejection here that the user sees in a message box
                    // as well as in the log.
                    MessageBox.Show("Currently Market is Closed.");
                    AppClass.LogWriter.WriteErrorLog("Currently Market is Closed.");
                }
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------" );
            }
        }
        #endregion 
        #region Validation

        /// <summary>
        /// Validation returns true when at least one rule fails. It does not stop at the first
        /// failure, so every failing rule writes its own log line, and the caret is left on the
        /// last field it selected. Any exception is logged and counts as a failed rule.
        /// </summary>
        private bool Validation()
        {
            // Result starts false, meaning valid. Each failing rule sets it to true, and later
            // rules cannot set it back to false.
            bool Result = false;            
            try
            {
                // Order of checks: quantity, price, trigger price, then client code. Each group
                // selects its own field, so when several fail, the caret ends on the last one
                // selected.
                if (string.IsNullOrEmpty(tbQty.Text) == false)
                {
                    // This throws for text that is not a whole number. The catch below then logs
                    // the error and marks validation as failed.
                    if (Convert.ToInt32(tbQty.Text.Trim()) == 0)
                    {
                        Result = true;
                        AppClass.LogWriter.WriteLog("Order Quantity Zero is Not allowed. " + tbQty.Text);
                    }
                    else if (contractPanel1.dtGetData.Columns.Contains("MaxSingleTransactionQuantity"))
                    {
                        // A MaxSingleTransactionQuantity of -1 means no quantity limit. Any other
                        // value caps the quantity, so with a cap of 500, 501 fails and 500 passes.
                        if (Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["MaxSingleTransactionQuantity"]) != -1)
                        {
                            if (Convert.ToInt32(tbQty.Text.Trim()) > Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["MaxSingleTransactionQuantity"]))
                            {
                                Result = true;
                                AppClass.LogWriter.WriteLog("Order Quantity More than Max Qty is Not Allowed : MaxQty " + Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["MaxSingleTransactionQuantity"]));
                            }
                        }
                    }
                    // The quantity field gets focus only when a quantity rule has failed. Later
                    // failures then move the selection on.
                    if (Result)
                    {
                        tbQty.Focus();
                        tbQty.Select();
                    }
                }
                else
                {
                    Result = true;
                    AppClass.LogWriter.WriteLog("Order Quantity is Required. " + tbQty.Text);
                    tbQty.Select();
                    tbQty.Focus();
                }                

                // The price is required even for a market order, where 0 is typed. An empty field
                // fails.
                if (string.IsNullOrEmpty(tbPrice.Text))
                {
                    Result = true;
                    AppClass.LogWriter.WriteLog("Order price is Required. " + tbPrice.Text);
                    tbPrice.Select();
                }
                else
                {                    
                    if (string.IsNullOrEmpty(tbPrice.Text) == false && contractPanel1.dtGetData.Columns.Contains("TickSize"))
                    {
                        decimal Price;
                        // When TryParse fails, Result is set, but the Convert.ToDecimal on the
                        // next check then throws. The catch logs it and returns true, so the rules
                        // after it are not run for this call.
                        if (decimal.TryParse(tbPrice.Text, out Price) == false)
                        {
                            Result = true;
                            AppClass.LogWriter.WriteLog("Invalid Order Price. " + tbPrice.Text);
                        }
                        // The price must be an exact multiple of the tick. For example, with tick
                        // 0.05, 100.05 % 0.05 = 0 passes, while 100.07 % 0.05 = 0.02 fails. A
                        // price of 0 always passes this check.
                        if (Convert.ToDecimal(tbPrice.Text) % Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"]) != 0)
                        {
                            Result = true;
                            AppClass.LogWriter.WriteLog("Order Price should be in multiple of TickSize." + tbPrice.Text);
                        }
                    }
                    
                    // The order value is price × quantity × LotSize × AvgPrice, rounded to two
                    // places. For example, 10.50 × 2 × 50 × 1 = 1050.00, which fails against a
                    // maximum of 1000 and passes against 2000. A maximum of -1 means no limit.
                    // LotSize and AvgPrice are set when the contract changes.
                    if (string.IsNullOrEmpty(tbPrice.Text) == false && string.IsNullOrEmpty(tbQty.Text) == false && contractPanel1.dtGetData.Columns.Contains("MaximumSingleTransactionValue"))
                    {
                        if (Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["MaximumSingleTransactionValue"]) != -1 && Math.Round((Convert.ToDecimal(tbPrice.Text) * Convert.ToInt32(tbQty.Text) * LotSize * AvgPrice),2) > Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["MaximumSingleTransactionValue"]))
                        {
                            Result = true;
                            AppClass.LogWriter.WriteLog("Order price > MaxValue : " + Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["MaximumSingleTransactionValue"]));                           
                        }
                    }

                    // The daily price band is checked only for a nonzero price and only when both
                    // bounds are nonzero. A market order at 0, or a contract with no band, skips
                    // it.
                    if (string.IsNullOrEmpty(tbPrice.Text) == false && Convert.ToDecimal(tbPrice.Text) != 0 && contractPanel1.dtGetData.Columns.Contains("DprLow") && contractPanel1.dtGetData.Columns.Contains("DprHigh"))
                    {
                        if (Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]) != 0 && Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]) != 0)
                        {
                            if (Convert.ToDecimal(tbPrice.Text) < Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]))
                            {
                                Result = true;
                                AppClass.LogWriter.WriteLog("Order price below the Low Price not allowed." + Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]).ToString());
                            }
                            if (Convert.ToDecimal(tbPrice.Text) > Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]))
                            {
                                Result = true;
                                AppClass.LogWriter.WriteLog("Order price beyond the High Price not allowed." + Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]).ToString());
                            }
                        }
                    }
                    // The price field gets the selection after the price checks whether they
                    // failed or not, so it also moves the caret when nothing failed.
                    tbPrice.Select();
                }

                // An empty trigger field fails for every book type. The type change handler always
                // writes 0.00 into it, so it is empty only after the user clears it.
                if (string.IsNullOrEmpty(tbTriggPrice.Text))
                {
                    Result = true;
                    AppClass.LogWriter.WriteLog("Trigger price is Required. " + tbTriggPrice.Text);
                    tbTriggPrice.Select();
                    tbTriggPrice.Focus();
                }
                else
                {
                    // The trigger is checked further only for a StopLoss with the trigger field
                    // enabled. Other types carry 0.00, which is not checked.
                    if (cmbType.Text == Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss) && tbTriggPrice.Enabled)
                    {
                        if (string.IsNullOrEmpty(tbTriggPrice.Text) == false)
                        {
                            decimal TriggPrice;
                            if (decimal.TryParse(tbTriggPrice.Text, out TriggPrice) == false)
                            {
                                Result = true;
                                AppClass.LogWriter.WriteLog("Invalid Trigger Price. " + tbTriggPrice.Text);
                            }
                        }
                        // A zero trigger fails. For a nonzero order price, a buy's trigger must
                        // not be above the price and a sell's trigger must not be below it. For
                        // example, buy price 100 with trigger 101 fails, and sell price 100 with
                        // trigger 99 fails.
                        if (Convert.ToDecimal(tbTriggPrice.Text) == 0)
                        {                            
                            Result = true;
                            AppClass.LogWriter.WriteLog("Stop loss Order can not be Zero. " + tbTriggPrice.Text);
                        }
                        else if (this.BackColor == System.Drawing.Color.LightSkyBlue && string.IsNullOrEmpty(tbPrice.Text) == false && Convert.ToDecimal(tbPrice.Text) != 0 && Convert.ToDecimal(tbTriggPrice.Text) > Convert.ToDecimal(tbPrice.Text))
                        {
                            Result = true;
                            AppClass.LogWriter.WriteLog("Trigger price should be <= to Order price for Buy order : " + tbPrice.Text);
                        }
                        else if (this.BackColor == System.Drawing.Color.LightCoral && string.IsNullOrEmpty(tbPrice.Text) == false && Convert.ToDecimal(tbPrice.Text) != 0 && Convert.ToDecimal(tbTriggPrice.Text) < Convert.ToDecimal(tbPrice.Text) )
                        {
                            Result = true;
                            AppClass.LogWriter.WriteLog("Trigger price should be >= to Order price for Sell order : " + tbPrice.Text);
                        }

                        // The trigger follows the same tick rule as the price. With tick 0.05, a
                        // trigger of 99.95 passes and 99.97 fails.
                        if (contractPanel1.dtGetData.Columns.Contains("TickSize"))
                        {
                            if (Convert.ToDecimal(tbTriggPrice.Text) % Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"]) != 0)
                            {
                                Result = true;
                                AppClass.LogWriter.WriteLog("Trigger Price should be in multiple of TickSize." + tbTriggPrice.Text);
                            }
                        }
                        // The trigger must lie within the same daily band as the price, and the
                        // band check is skipped when either bound is 0.
                        if (contractPanel1.dtGetData.Columns.Contains("DprLow") && contractPanel1.dtGetData.Columns.Contains("DprHigh"))
                        {
                            if (Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]) != 0 && Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]) != 0)
                            {
                                if (Convert.ToDecimal(tbTriggPrice.Text) < Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]))
                                {
                                    Result = true;
                                    AppClass.LogWriter.WriteLog("Trigger price below the Low Price not allowed." + Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]).ToString());
                                }
                                if (Convert.ToDecimal(tbTriggPrice.Text) > Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]))
                                {
                                    Result = true;
                                    AppClass.LogWriter.WriteLog("Trigger price beyond the High Price not allowed." + Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]).ToString());
                                }
                            }
                        }                        
                        // Like the price field, the trigger field gets the selection once its
                        // checks have run.
                        tbTriggPrice.Select();
                    }
                }
                // A ClientCode account needs a selected client code. PrincipalCode orders skip
                // this check.
                if (cmbPro.Text == Convert.ToString(CTSCommon.CTSEnums.AccountType.ClientCode))
                {
                    if (string.IsNullOrEmpty(cmbClientCode.Text))
                    {
                        Result = true;
                        AppClass.LogWriter.WriteLog("ClientCode is Required . ");
                        cmbClientCode.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during validation counts as a failed rule, so Submit never sends
                // after a conversion error here.
                Result = true;
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------" );
            }           
            return Result;
        }
        #endregion
        #region frmOrderEntry_Activated

        /// <summary>
        /// Does its work only on the first activation after bOrdEntryActivate has been set to true.
        /// The flag is cleared first, so the next activation does nothing until it is set again.
        /// </summary>
        public void frmOrderEntry_Activated(object sender, EventArgs e)
        {
            try
            {
                if (bOrdEntryActivate)
                {
                    bOrdEntryActivate = false;
                    // Sets the title and prefills the form again from whichever window is active
                    // at that moment, as at load.
                    CheckOpenMdiForm();
                    if (AppClass.AppGlobal.frmOrderEntry != null)
                    {
                        // When this window is the active MDI child, the contract panel and book
                        // type are unlocked and any modify rows are dropped, even if
                        // CheckOpenMdiForm has just locked them.
                        if (AppClass.AppGlobal.frmMain.ActiveMdiChild == AppClass.AppGlobal.frmOrderEntry)
                        {
                            if (contractPanel1.Enabled == false)
                                contractPanel1.Enabled = true;
                            if (cmbType.Enabled == false)
                                cmbType.Enabled = true;

                            if (drModify != null)
                                drModify = null;
                            // Focus goes through the shared reference, which points to this window
                            // while it is open.
                            AppClass.AppGlobal.frmOrderEntry.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region contractPanel1_onComboChange

        /// <summary>
        /// Runs when the panel's selection changes. It takes the scaling, lot size, default
        /// quantity, price and AvgPrice from a single matching contract, then adjusts the book type
        /// list and the display format for the exchange, which needs only the exchange text.
        /// </summary>
        void contractPanel1_onComboChange()
        {
            try
            {
                // Contract-specific values are taken only when exactly one row matches. With zero
                // or several rows, the previous divisor, lot size and price stay.
                if (contractPanel1.dtGetData != null && contractPanel1.dtGetData.Rows.Count == 1)
                {

                    // Price scaling by exchange: MCXSX and NCDEX use 10000 (four decimals), NSE_CD
                    // uses 10000000, and every other exchange uses 100. For example, 82.1234 on
                    // NSE_CD is sent as 821234000.
                    if (contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.MCXSX) || contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.NCDEX))                    
                    {
                        PriceDivisor = 10000;
                    }
                    else if (contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.NSE_CD))
                    {
                        PriceDivisor = 10000000;
                    }
                    else
                    {
                        PriceDivisor = 100;
                    }

                    // The quantity field is reset to the configured default quantity only when the
                    // contract has a lot size.
                    if (contractPanel1.dtGetData.Columns.Contains("LotSize") && contractPanel1.dtGetData.Rows[0]["LotSize"] != DBNull.Value)
                    {
                        LotSize = Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["LotSize"]);
                        tbQty.Text = Convert.ToString(AppClass.AppGlobal.PS.DefaultButQty);
                    }

                    // The close price is only a starting value. SetPrice below replaces it with
                    // live market watch or Best Five prices when they exist; with no close price
                    // the field shows 0.
                    if (contractPanel1.dtGetData.Columns.Contains("ClosePrice") && contractPanel1.dtGetData.Rows[0]["ClosePrice"] != DBNull.Value)
                    {
                        tbPrice.Text = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["ClosePrice"]).ToString();
                    }
                    else
                    {
                        tbPrice.Text = "0";
                    }
                    // SetPrice runs after the close price is written, so any live price it finds
                    // takes precedence.
                    SetPrice();

                    // AvgPrice feeds the order value check in Validation. With no AvgPrice value
                    // it keeps its earlier value, 0 at first.
                    if (contractPanel1.dtGetData.Columns.Contains("AvgPrice") && contractPanel1.dtGetData.Rows[0]["AvgPrice"] != DBNull.Value)
                    {
                        AvgPrice = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["AvgPrice"]);
                    }
                }

                // The book type list is rebuilt only when an exchange is chosen. LoadOrderType
                // guarantees at least one item, which satisfies the Items.Count check.
                if (string.IsNullOrEmpty(contractPanel1.cmbExchange.Text) == false)                
                {
                    // For these exchanges only RegularLotOrder and StopLoss are offered, at
                    // positions 0 and 1. The other book types are removed and put back at fixed
                    // positions 2 to 7 for the remaining exchanges, after the two basic types.
                    if (contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.NSE_FO)
                        || contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.MCXSX)
                        || contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.BSE_CD)
                        || contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.NSE)
                        || contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.BSE)
                        || contractPanel1.cmbExchange.Text == Convert.ToString(CTSCommon.CTSEnums.ExchangeId.NSE_CD))
                    {
                        if (cmbType.Items.Count > 0)
                        {
                            // Each type is removed only if present, so running this on every
                            // contract change leaves the list unchanged after the first time.
                            if (cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.AtMarket)))
                                cmbType.Items.Remove(Convert.ToString(CTSCommon.CTSEnums.BookType.AtMarket));
                            if (cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.AcrossTheSpread)))
                                cmbType.Items.Remove(Convert.ToString(CTSCommon.CTSEnums.BookType.AcrossTheSpread));
                            if (cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.CoveredOrder)))
                                cmbType.Items.Remove(Convert.ToString(CTSCommon.CTSEnums.BookType.CoveredOrder));
                            if (cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.Iceberg)))
                                cmbType.Items.Remove(Convert.ToString(CTSCommon.CTSEnums.BookType.Iceberg));
                            if (cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.MarketOrder)))
                                cmbType.Items.Remove(Convert.ToString(CTSCommon.CTSEnums.BookType.MarketOrder));
                            if (cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.SpoofOrder)))
                                cmbType.Items.Remove(Convert.ToString(CTSCommon.CTSEnums.BookType.SpoofOrder));

                            // RegularLotOrder and StopLoss go back at the top only when they are
                            // missing, so repeated calls add no duplicates.
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.RegularLotOrder)))
                                cmbType.Items.Insert(0, Convert.ToString(CTSCommon.CTSEnums.BookType.RegularLotOrder));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss)))
                                cmbType.Items.Insert(1, Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss));
                        }
                    }
                    else
                    {
                        // For exchanges outside the list above, any missing type is inserted at a
                        // fixed position. For example, switching from NSE to NCDEX restores
                        // AtMarket through SpoofOrder after RegularLotOrder and StopLoss.
                        if (cmbType.Items.Count > 0)
                        {
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.RegularLotOrder)))
                                cmbType.Items.Insert(0, Convert.ToString(CTSCommon.CTSEnums.BookType.RegularLotOrder));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss)))
                                cmbType.Items.Insert(1, Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.AtMarket)))
                                cmbType.Items.Insert(2, Convert.ToString(CTSCommon.CTSEnums.BookType.AtMarket));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.AcrossTheSpread)))
                                cmbType.Items.Insert(3, Convert.ToString(CTSCommon.CTSEnums.BookType.AcrossTheSpread));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.CoveredOrder)))
                                cmbType.Items.Insert(4, Convert.ToString(CTSCommon.CTSEnums.BookType.CoveredOrder));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.Iceberg)))
                                cmbType.Items.Insert(5, Convert.ToString(CTSCommon.CTSEnums.BookType.Iceberg));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.MarketOrder)))
                                cmbType.Items.Insert(6, Convert.ToString(CTSCommon.CTSEnums.BookType.MarketOrder));
                            if (!cmbType.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.BookType.SpoofOrder)))
                                cmbType.Items.Insert(7, Convert.ToString(CTSCommon.CTSEnums.BookType.SpoofOrder));
                        }

                    }
                    // Four-decimal display is set for the same exchanges that use the larger
                    // divisors. The arrow key steppers format prices with this string.
                    if (Convert.ToString(contractPanel1.cmbExchange.Text) == Convert.ToString(CTSEnums.ExchangeId.MCXSX) || Convert.ToString(contractPanel1.cmbExchange.Text) == Convert.ToString(CTSEnums.ExchangeId.NSE_CD) || Convert.ToString(contractPanel1.cmbExchange.Text) == Convert.ToString(CTSEnums.ExchangeId.NCDEX))
                        FormatString = "N4";

                }
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------" );
            }
        }
        #endregion 
        #region LoadOrderType

        /// <summary>
        /// Only RegularLotOrder is loaded here. The contract change handler adds StopLoss and the
        /// other types to match the exchange.
        /// </summary>
        private void LoadOrderType()
        {
            try
            {
                cmbType.Items.Add(Convert.ToString(CTSCommon.CTSEnums.BookType.RegularLotOrder));
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------" );
            }
        }
        #endregion         
        
        #region LoadOrderVAlidity

        /// <summary>
        /// The order matters: GoodTillDay must be at index 0, because the stop-loss handler selects
        /// index 0 after removing Immediate, and Immediate is put back at index 1.
        /// </summary>
        private void LoadOrderVAlidity()
        {
            try
            {
                cmbValidity.Items.Add(Convert.ToString(CTSCommon.CTSEnums.Validity.GoodTillDay));
                cmbValidity.Items.Add(Convert.ToString(CTSCommon.CTSEnums.Validity.Immediate));
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");                
            }
        }
        #endregion 
        #region LoadProClient

        /// <summary>
        /// PrincipalCode comes first, so the SelectedIndex of 0 set at load means PrincipalCode
        /// until the Text assignments after it change the choice.
        /// </summary>
        private void LoadProClient()
        {
            try
            {
                cmbPro.Items.Add(Convert.ToString(CTSCommon.CTSEnums.AccountType.PrincipalCode));
                cmbPro.Items.Add(Convert.ToString(CTSCommon.CTSEnums.AccountType.ClientCode));
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region SetPrice

        /// <summary>
        /// Fills the price field with a live price for the selected contract, first from the
        /// matching market watch row and otherwise from the Best Five window when it shows the same
        /// contract. Later assignments override earlier ones, so a best opposite-side price wins
        /// over LTP. When no source matches, the field keeps its value.
        /// </summary>
        private void SetPrice()
        {
            try
            {
                // The market watch is searched only when a single contract is selected. The first
                // row with a matching exchange name and token is used.
                if (AppClass.AppGlobal.MarketWatchStruct != null && AppClass.AppGlobal.MarketWatchStruct.Length > 0 && contractPanel1.dtGetData != null && contractPanel1.dtGetData.Rows.Count == 1)
                {
                    if (contractPanel1.dtGetData.Rows.Count == 1)
                    {
                        for (int i = 0; i < AppClass.AppGlobal.MarketWatchStruct.Length; i++)
                        {
                            if (AppClass.AppGlobal.MarketWatchStruct[i] != null && AppClass.AppGlobal.MarketWatchStruct[i].Exchange == contractPanel1.cmbExchange.Text
                            && AppClass.AppGlobal.MarketWatchStruct[i].TokenNo == Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]))
                            {
                                // LTP is the default. A sell (LightCoral) then takes the best buy
                                // price and a buy (LightSkyBlue) takes the best sell price, each
                                // only when nonzero.
                                if (AppClass.AppGlobal.MarketWatchStruct[i].LTP != 0)
                                    tbPrice.Text = AppClass.AppGlobal.MarketWatchStruct[i].LTP.ToString();
                                if (AppClass.AppGlobal.MarketWatchStruct[i].BuyPrice != 0 && this.BackColor == System.Drawing.Color.LightCoral)
                                    tbPrice.Text = AppClass.AppGlobal.MarketWatchStruct[i].BuyPrice.ToString();
                                if (AppClass.AppGlobal.MarketWatchStruct[i].SellPrice != 0 && this.BackColor == System.Drawing.Color.LightSkyBlue)
                                    tbPrice.Text = AppClass.AppGlobal.MarketWatchStruct[i].SellPrice.ToString();
                                // The first market watch match ends the search, so the Best Five
                                // window is consulted only when the contract is not in the market
                                // watch.
                                return;
                            }
                        }
                    }
                }
                // The Best Five window is used only when it is open, has an exchange chosen and
                // carries its token in Tag, and that exchange and token match this contract.
                if (AppClass.AppGlobal.BestFiveCounter > 0 && AppClass.AppGlobal.frmBestFive != null && string.IsNullOrEmpty(AppClass.AppGlobal.frmBestFive.contractPanel1.cmbExchange.Text) == false && string.IsNullOrEmpty(Convert.ToString(AppClass.AppGlobal.frmBestFive.Tag)) == false)
                {
                    if (contractPanel1.dtGetData.Rows.Count==1)
                    {
                        if (AppClass.AppGlobal.frmBestFive.contractPanel1.cmbExchange.Text == contractPanel1.cmbExchange.Text && Convert.ToInt32(AppClass.AppGlobal.frmBestFive.Tag) == Convert.ToInt32(contractPanel1.dtGetData.Rows[0]["TokenNo"]))
                        {                            
                            // The last trade label is split at '@', and the second piece is read
                            // as the price. A label without '@' throws, and the catch logs it.
                            if (string.IsNullOrEmpty(AppClass.AppGlobal.frmBestFive.lblLastTrdQty.Text) == false  &&  Convert.ToDecimal(AppClass.AppGlobal.frmBestFive.lblLastTrdQty.Text.Split('@')[1]) != 0)
                                tbPrice.Text = Convert.ToDecimal(AppClass.AppGlobal.frmBestFive.lblLastTrdQty.Text.Split('@')[1]).ToString();
                            // Row 0 of the Best Five grid gives the top buy and sell prices,
                            // chosen by side as in the market watch branch.
                            if (AppClass.AppGlobal.frmBestFive.dgvBestFive.Rows.Count>0 && AppClass.AppGlobal.frmBestFive.dgvBestFive["BuyPrice", 0].Value != DBNull.Value && Convert.ToDecimal(AppClass.AppGlobal.frmBestFive.dgvBestFive["BuyPrice", 0].Value) != 0 && this.BackColor == System.Drawing.Color.LightCoral)
                                tbPrice.Text = Convert.ToDecimal(AppClass.AppGlobal.frmBestFive.dgvBestFive["BuyPrice", 0].Value).ToString();
                            if (AppClass.AppGlobal.frmBestFive.dgvBestFive.Rows.Count > 0 && AppClass.AppGlobal.frmBestFive.dgvBestFive["SellPrice", 0].Value != DBNull.Value && Convert.ToDecimal(AppClass.AppGlobal.frmBestFive.dgvBestFive["SellPrice", 0].Value) != 0 && this.BackColor == System.Drawing.Color.LightSkyBlue)
                                tbPrice.Text = Convert.ToDecimal(AppClass.AppGlobal.frmBestFive.dgvBestFive["SellPrice", 0].Value).ToString();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion
        #region tbQty_KeyDown

        /// <summary>
        /// The arrow keys step the quantity by one. Down stops at 0: from 1 it goes to 0, and from
        /// 0 it stays. Non-numeric text is left alone.
        /// </summary>
        private void tbQty_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Information.IsNumeric(tbQty.Text))
                {
                    if (e.KeyCode == Keys.Up)
                        tbQty.Text = (Convert.ToInt32(tbQty.Text) + 1).ToString();
                    else if (e.KeyCode == Keys.Down)
                        if (Convert.ToInt32(tbQty.Text) >= 1)
                            tbQty.Text = (Convert.ToInt32(tbQty.Text) - 1).ToString();
                }
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + "     " + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region tbTriggPrice_KeyDown

        /// <summary>
        /// The arrow keys step the trigger by one tick, formatted with FormatString. The step is
        /// allowed while the order price, not the trigger, is below DprHigh for Up or above DprLow
        /// for Down.
        /// </summary>
        private void tbTriggPrice_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    if (contractPanel1.dtGetData.Columns.Contains("TickSize"))
                    {
                        // Example: trigger 99.90, tick 0.05 and N2 format give 99.95 when the
                        // order price is still under DprHigh.
                        if (string.IsNullOrEmpty(tbPrice.Text)==false && Convert.ToDecimal(tbPrice.Text) < Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]))
                            tbTriggPrice.Text = Convert.ToDecimal(Convert.ToDecimal(tbTriggPrice.Text) + Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"])).ToString(FormatString);
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (contractPanel1.dtGetData.Columns.Contains("TickSize"))
                    {
                        if (string.IsNullOrEmpty(tbPrice.Text) == false && Convert.ToDecimal(tbPrice.Text) > Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]))
                            tbTriggPrice.Text = Convert.ToDecimal(Convert.ToDecimal(tbTriggPrice.Text) - Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"])).ToString(FormatString);
                    }
                }
                // LButton|Space is the value of Keys.PageUp and RButton|Space is Keys.PageDown, so
                // Ctrl+PageUp sets the trigger to DprHigh and Ctrl+PageDown sets it to DprLow.
                if (e.KeyData == (Keys.LButton | Keys.Space | Keys.Control))
                    tbTriggPrice.Text = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprHigh"]).ToString(FormatString);
                else if (e.KeyData == (Keys.RButton | Keys.Space | Keys.Control))
                    tbTriggPrice.Text = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["DprLow"]).ToString(FormatString);
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region cmbType_SelectedIndexChanged

        /// <summary>
        /// Each type change resets the trigger to 0.00. The trigger field is enabled only for
        /// StopLoss, which is also what makes Submit send a TriggerPrice.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbType.Text == Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss))
                {
                    tbTriggPrice.Text = "0.00";
                    tbTriggPrice.Enabled = true;
                    // StopLoss does not offer Immediate validity. It is removed, and index 0,
                    // GoodTillDay, is selected so the selection is never left on the removed item.
                    if (cmbValidity.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.Validity.Immediate)))
                        cmbValidity.Items.Remove(Convert.ToString(CTSCommon.CTSEnums.Validity.Immediate));
                    cmbValidity.SelectedIndex = 0;
                }
                else
                {
                    tbTriggPrice.Text = "0.00";
                    tbTriggPrice.Enabled = false;
                    // For every other type, Immediate goes back at index 1, after GoodTillDay, as
                    // LoadOrderVAlidity first placed it.
                    if (cmbValidity.Items.Contains(Convert.ToString(CTSCommon.CTSEnums.Validity.Immediate)) == false)
                        cmbValidity.Items.Insert(1, Convert.ToString(CTSCommon.CTSEnums.Validity.Immediate));
                }
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region cmbPro_SelectedIndexChanged
        
        /// <summary>
        /// A ClientCode account enables the client code list. Any other account disables it, and
        /// Submit then sends 11 spaces as the client code.
        /// </summary>
        private void cmbPro_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbPro.Text == Convert.ToString(CTSCommon.CTSEnums.AccountType.ClientCode))
                {
                    cmbClientCode.Enabled = true;
                    cmbClientCode.DisplayMember = "ClientCode";
                    cmbClientCode.ValueMember = "ClientCode";
                    // The display and value members are set before DataSource, so the list binds
                    // straight to the ClientCode column of DtMapClient. The table is bound again
                    // on every switch to ClientCode.
                    cmbClientCode.DataSource = AppClass.AppGlobal.DtMapClient;
                }
                else
                    cmbClientCode.Enabled = false;
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region cmbValidity_SelectedIndexChanged
        
        /// <summary>
        /// Every change of validity disables the GTD date picker, and Submit writes a GTD time only
        /// while the picker is enabled.
        /// </summary>
        private void cmbValidity_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                dtpGTD.Enabled = false;
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region tbPrice_KeyDown

        /// <summary>
        /// The arrow keys step the price by one tick within the contract's HighPrice and LowPrice.
        /// Ctrl+PageUp and Ctrl+PageDown jump to those limits, as the trigger handler does with the
        /// daily band.
        /// </summary>
        private void tbPrice_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Up)
                {
                    if (contractPanel1.dtGetData.Columns.Contains("TickSize"))
                    {
                        // Example: price 100.00, tick 0.05 and HighPrice 105 give 100.05. At
                        // 105.00, Up no longer changes the price.
                        if (string.IsNullOrEmpty(tbPrice.Text) == false && Convert.ToDecimal(tbPrice.Text) < Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["HighPrice"]))
                            tbPrice.Text = Convert.ToDecimal(Convert.ToDecimal(tbPrice.Text) + Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"])).ToString(FormatString);
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (contractPanel1.dtGetData.Columns.Contains("TickSize"))
                    {
                        if (string.IsNullOrEmpty(tbPrice.Text) == false && Convert.ToDecimal(tbPrice.Text) > Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["LowPrice"]))
                            tbPrice.Text = Convert.ToDecimal(Convert.ToDecimal(tbPrice.Text) - Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["TickSize"])).ToString(FormatString);
                    }
                }
                // The same key values as in the trigger handler apply: LButton|Space equals PageUp
                // and RButton|Space equals PageDown.
                if (e.KeyData == (Keys.LButton | Keys.Space | Keys.Control))
                    tbPrice.Text = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["HighPrice"]).ToString(FormatString);
                else if (e.KeyData == (Keys.RButton | Keys.Space | Keys.Control))
                    tbPrice.Text = Convert.ToDecimal(contractPanel1.dtGetData.Rows[0]["LowPrice"]).ToString(FormatString);
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }

        #endregion 
        #region txtProt_KeyPress

        /// <summary>
        /// Lets through only digits and control characters such as Backspace. Any other character
        /// is marked handled and is not entered.
        /// </summary>
        private void txtProt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region tbTriggPrice_KeyPress
        private void tbTriggPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, control characters and the dot are let through. Several dots can still
                // be typed; Validation then rejects the value when TryParse fails.
                if (!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar) && '.' != e.KeyChar)
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region tbPrice_KeyPress

        private void tbPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same filter as the trigger field. A minus sign is blocked, so a typed price is
                // never negative.
                if (!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar) && '.' != e.KeyChar)
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region tbQty_KeyPress

        private void tbQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits only, so the quantity cannot hold a sign or a decimal point. Validation
                // still rejects an empty field or 0.
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog( ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion 
        #region CheckOpenMdiForm

        /// <summary>
        /// Sets the title from the side and then prefills the form from the first source that
        /// applies: the order book (modify), the trade book, the net position (optionally a
        /// square-off), this window itself, or the market watch. Submit chooses its branch from the
        /// title set here.
        /// </summary>
        private void CheckOpenMdiForm()
        {
            try
            {
                // The default title depends only on the colour. Any colour other than LightSkyBlue
                // gives "Sell Order".
                if (BackColor == System.Drawing.Color.LightSkyBlue)
                    Text = "Buy Order";
                else
                    Text = "Sell Order";
                // The order book branch applies only when the active docked document's type name
                // equals the order book form's Name and both the order book table and its grid
                // have rows.
                if (AppClass.AppGlobal.frmOrderBook != null && AppClass.AppGlobal.frmMain.dockMain.ActiveDocument != null && AppClass.AppGlobal.frmMain.dockMain.ActiveDocument.GetType().Name == AppClass.AppGlobal.frmOrderBook.Name
                    && AppClass.AppGlobal.CTSClient.DtOrderBook != null && AppClass.AppGlobal.CTSClient.DtOrderBook.Rows.Count > 0 && AppClass.AppGlobal.frmOrderBook.dgvOrderBook.Rows.Count > 0)
                {
                    drModify = new DataRow[0];
                    // ModifyIntOrdNo keeps the number from the selected row even when the order
                    // turns out not to be modifiable. The title, not this field, decides which
                    // branch Submit takes.
                    ModifyIntOrdNo = Convert.ToInt16(AppClass.AppGlobal.frmOrderBook.dgvOrderBook.SelectedRows[0].Cells["IntOrderNo"].Value);
                    // The internal order number is looked up as a quoted value in
                    // DataTable.Select.
                    drModify = AppClass.AppGlobal.CTSClient.DtOrderBook.Select("IntOrderNo =  '" + ModifyIntOrdNo + "'");
                    if (drModify.Length > 0)
                    {
                        // Contract fields are copied into the panel in a fixed order, exchange
                        // first, so the panel's lists can narrow down to the order's contract.
                        if (drModify[0]["ExchangeId"] != DBNull.Value)
                            contractPanel1.cmbExchange.Text = Convert.ToString((CTSEnums.ExchangeId)Convert.ToInt16(drModify[0]["ExchangeId"]));
                        if (drModify[0]["InstrumentName"] != DBNull.Value)
                            contractPanel1.cmbInstrument.Text = Convert.ToString(drModify[0]["InstrumentName"]);
                        if (drModify[0]["Symbol"] != DBNull.Value)
                            contractPanel1.cmbSymbol.Text = Convert.ToString(drModify[0]["Symbol"]);
                        if (drModify[0]["ExpiryDate"] != DBNull.Value)
                            contractPanel1.cmbExpiry.Text = Convert.ToDateTime(drModify[0]["ExpiryDate"]).ToString("ddMMMyyyy");
                        if (drModify[0]["Series"] != DBNull.Value)
                            contractPanel1.cmbOption.Text = Convert.ToString(drModify[0]["Series"]).Trim();
                        if (drModify[0]["TokenNo"] != DBNull.Value)
                            contractPanel1.cmbToken.Text = Convert.ToString(drModify[0]["TokenNo"]);
                        if (drModify[0]["StrikePrice"] != DBNull.Value)
                            contractPanel1.cmbStrikePrice.Text = Convert.ToDecimal(drModify[0]["StrikePrice"]).ToString("0.00");

                        // Only an order already at the exchange (nonzero exchange order number)
                        // and still Pending or PartExecuted is put into modify mode. Other orders
                        // only get a live price, and the contract and type stay unlocked.
                        if (drModify != null && drModify.Length > 0 && drModify[0].Table.Columns.Contains("ExchangeOrderNo") && Convert.ToInt64(drModify[0]["ExchangeOrderNo"]) != 0
                            && drModify[0].Table.Columns.Contains("OrderStatus") && (Convert.ToInt16(drModify[0]["OrderStatus"]) == (short)CTSEnums.OrderStatus.Pending
                            || Convert.ToInt16(drModify[0]["OrderStatus"]) == (short)CTSEnums.OrderStatus.PartExecuted))
                        {
                            if (drModify[0]["Qty"] != DBNull.Value)
                            {
                                // The remaining quantity, not the original one, is offered as the
                                // new quantity, and OldQty keeps a copy of it. For example, 100
                                // ordered with 40 filled shows 60.
                                tbQty.Text = Convert.ToString(drModify[0]["QtyRemaining"]);
                                OldQty = Convert.ToInt32(drModify[0]["QtyRemaining"]);
                            }
                            if (drModify[0]["Price"] != DBNull.Value)
                                tbPrice.Text = Convert.ToString(drModify[0]["Price"]);
                            if (drModify[0]["UserRemarks"] != DBNull.Value)
                                tbRemarks.Text = Convert.ToString(drModify[0]["UserRemarks"]);
                            if (drModify[0]["ClientCode"] != DBNull.Value)
                                cmbClientCode.Text = Convert.ToString(drModify[0]["ClientCode"]);
                            // Stored numeric codes are turned back into enum names, because the
                            // combos hold the enum names as text.
                            if (drModify[0]["ValidityType"] != DBNull.Value)
                                cmbValidity.Text = Convert.ToString((CTSCommon.CTSEnums.Validity)Convert.ToByte(drModify[0]["ValidityType"]));
                            if (drModify[0]["BookType"] != DBNull.Value)
                                cmbType.Text = Convert.ToString((CTSCommon.CTSEnums.BookType)Convert.ToInt16(drModify[0]["BookType"]));
                            if (drModify[0]["AccountType"] != DBNull.Value)
                                cmbPro.Text = Convert.ToString((CTSCommon.CTSEnums.AccountType)Convert.ToInt16(drModify[0]["AccountType"]));
                            // The trigger is loaded only for a stop-loss, because the type handler
                            // has just reset the trigger field to 0.00.
                            if (cmbType.Text == Convert.ToString(CTSCommon.CTSEnums.BookType.StopLoss))
                                if (drModify[0]["TriggerPrice"] != DBNull.Value)
                                    tbTriggPrice.Text = Convert.ToString(drModify[0]["TriggerPrice"]);
                            if (drModify[0]["GtdTime"] != DBNull.Value)
                                dtpGTD.Value = Convert.ToDateTime(drModify[0]["GtdTime"]);
                            // The side of the stored order sets the colour, and through it the
                            // side Submit and SetPrice use.
                            if (drModify[0]["BuyorSell"] != DBNull.Value && Convert.ToInt16(drModify[0]["BuyorSell"]) == Convert.ToInt16(CTSCommon.CTSEnums.BuySell.Buy))
                                this.BackColor = System.Drawing.Color.LightSkyBlue;
                            else
                                this.BackColor = System.Drawing.Color.LightCoral;

                            // In modify mode the contract cannot change. A RegularLotOrder's type
                            // is locked too, but a StopLoss's type stays changeable.
                            contractPanel1.Enabled = false;
                            if (cmbType.Text == Convert.ToString(CTSCommon.CTSEnums.BookType.RegularLotOrder))
                                cmbType.Enabled = false;
                            // The "Modify" title sends Submit into the modify branch, because only
                            // the plain and SquareOff titles build a new packet.
                            if (this.BackColor == System.Drawing.Color.LightSkyBlue)
                                this.Text = "Modify Buy Order";
                            else
                                this.Text = "Modify Sell Order";
                        }
                        else
                        {
                            // A selected order that cannot be modified only prefills a live price,
                            // and any lock left by an earlier modify is released.
                            SetPrice();
                            if (contractPanel1.Enabled == false && drModify != null)
                                contractPanel1.Enabled = true;
                            if (cmbType.Enabled == false && drModify != null)
                                cmbType.Enabled = true;

                            if (drModify != null)
                                drModify = null;
                        }
                    }
                }
                else if (AppClass.AppGlobal.frmTradeBook != null && AppClass.AppGlobal.frmMain.dockMain.ActiveDocument != null && AppClass.AppGlobal.frmMain.dockMain.ActiveDocument.GetType().Name == AppClass.AppGlobal.frmTradeBook.Name
                    && AppClass.AppGlobal.CTSClient.DtTradeBook != null && AppClass.AppGlobal.CTSClient.DtTradeBook.Rows.Count > 0 && AppClass.AppGlobal.frmTradeBook.dgvTradeBook.SelectedRows.Count > 0)
                {
                    DataRow[] drTradeBook = new DataRow[0];
                    // The trade book branch matches the selected trade's internal order number and
                    // copies that contract into the panel. No side, quantity or order fields are
                    // taken.
                    drTradeBook = AppClass.AppGlobal.CTSClient.DtTradeBook.Select("IntOrderNo = '"
                        + Convert.ToInt64(AppClass.AppGlobal.frmTradeBook.dgvTradeBook.SelectedRows[0].Cells["IntOrderNo"].Value)
                        + "'");
                    if (drTradeBook.Length > 0)
                    {
                        if (drTradeBook[0]["ExchangeId"] != DBNull.Value)
                            contractPanel1.cmbExchange.Text = Convert.ToString((CTSEnums.ExchangeId)Convert.ToInt16(drTradeBook[0]["ExchangeId"]));
                        if (drTradeBook[0]["InstrumentName"] != DBNull.Value)
                            contractPanel1.cmbInstrument.Text = Convert.ToString(drTradeBook[0]["InstrumentName"]);
                        if (drTradeBook[0]["Series"] != DBNull.Value)
                            contractPanel1.cmbOption.Text = Convert.ToString(drTradeBook[0]["Series"]);
                        if (drTradeBook[0]["Symbol"] != DBNull.Value)
                            contractPanel1.cmbSymbol.Text = Convert.ToString(drTradeBook[0]["Symbol"]);
                        if (drTradeBook[0]["StrikePrice"] != DBNull.Value)
                            contractPanel1.cmbStrikePrice.Text = Convert.ToString(drTradeBook[0]["StrikePrice"]);
                        if (drTradeBook[0]["ExpiryDate"] != DBNull.Value)
                            contractPanel1.cmbExpiry.Text = Convert.ToDateTime(drTradeBook[0]["ExpiryDate"]).ToString("ddMMMyyyy");
                        if (drTradeBook[0]["TokenNo"] != DBNull.Value)
                            contractPanel1.cmbToken.Text = Convert.ToString(drTradeBook[0]["TokenNo"]);
                        // A live price is looked up after the contract fields are set, so it
                        // matches the trade's contract.
                        SetPrice();
                        if (contractPanel1.Enabled == false && drModify != null)
                            contractPanel1.Enabled = true;
                        if (cmbType.Enabled == false && drModify != null)
                            cmbType.Enabled = true;

                        if (drModify != null)
                            drModify = null;
                    }
                }
                else if (AppClass.AppGlobal.frmNetPosition != null && AppClass.AppGlobal.frmMain.dockMain.ActiveDocument != null && AppClass.AppGlobal.frmMain.dockMain.ActiveDocument.GetType().Name == AppClass.AppGlobal.frmNetPosition.Name
                    && AppClass.AppGlobal.CTSClient.DtNetPosition != null && AppClass.AppGlobal.CTSClient.DtNetPosition.Rows.Count > 0 && AppClass.AppGlobal.frmNetPosition.dgvNetPosition.SelectedRows.Count > 0)
                {
                    DataRow[] drNetPosition = new DataRow[0];
                    // A position is found by exchange id and token together, both read from the
                    // selected grid row.
                    drNetPosition = AppClass.AppGlobal.CTSClient.DtNetPosition.Select("ExchangeId='" + Convert.ToInt32(AppClass.AppGlobal.frmNetPosition.dgvNetPosition.SelectedRows[0].Cells["ExchangeId"].Value) + "'  AND TokenNo='" + Convert.ToInt32(AppClass.AppGlobal.frmNetPosition.dgvNetPosition.SelectedRows[0].Cells["TokenNo"].Value) + "'");
                    if (drNetPosition.Length > 0)
                    {
                        if (drNetPosition[0]["ExchangeId"] != DBNull.Value)
                            contractPanel1.cmbExchange.Text = Convert.ToString((CTSEnums.ExchangeId)Convert.ToInt16(drNetPosition[0]["ExchangeId"]));
                        if (drNetPosition[0]["InstrumentName"] != DBNull.Value)
                            contractPanel1.cmbInstrument.Text = Convert.ToString(drNetPosition[0]["InstrumentName"]);
                        if (drNetPosition[0]["Series"] != DBNull.Value)
                            contractPanel1.cmbOption.Text = Convert.ToString(drNetPosition[0]["Series"]);
                        if (drNetPosition[0]["Symbol"] != DBNull.Value)
                            contractPanel1.cmbSymbol.Text = Convert.ToString(drNetPosition[0]["Symbol"]);
                        if (drNetPosition[0]["StrikePrice"] != DBNull.Value)
                            contractPanel1.cmbStrikePrice.Text = Convert.ToString(drNetPosition[0]["StrikePrice"]);
                        if (drNetPosition[0]["ExpiryDate"] != DBNull.Value)
                            contractPanel1.cmbExpiry.Text = Convert.ToDateTime(drNetPosition[0]["ExpiryDate"]).ToString("ddMMMyyyy");
                        if (drNetPosition[0]["TokenNo"] != DBNull.Value)
                            contractPanel1.cmbToken.Text = Convert.ToString(drNetPosition[0]["TokenNo"]);
                        SetPrice();
                        if (contractPanel1.Enabled == false && drModify != null)
                            contractPanel1.Enabled = true;
                        if (cmbType.Enabled == false && drModify != null)
                            cmbType.Enabled = true;

                        if (drModify != null)
                            drModify = null;
                        // A square-off opens the opposite side of the position: a long position
                        // is sold and a short one bought, and the colour, which Submit reads as
                        // the side, is set to match the title. The price is set to 0, so the order
                        // goes as a market order, and the quantity is the absolute carry-forward
                        // quantity; -25 becomes 25. The flag is cleared so the next activation
                        // acts normally.
                        if (IsSquareOff)
                        {
                            contractPanel1.Enabled = false;
                            tbPrice.Text = "0";
                            if (drNetPosition[0]["CFQuantity"] != DBNull.Value)
                            {
                                if (Convert.ToInt32(drNetPosition[0]["CFQuantity"]) > 0)
                                    tbQty.Text = Convert.ToString(drNetPosition[0]["CFQuantity"]);
                                else
                                    tbQty.Text = Convert.ToString(Convert.ToInt32(drNetPosition[0]["CFQuantity"]) * (-1));
                                this.BackColor = Convert.ToInt32(drNetPosition[0]["CFQuantity"]) > 0 ? System.Drawing.Color.LightCoral : System.Drawing.Color.LightSkyBlue;
                            }
                            if (this.BackColor == System.Drawing.Color.LightSkyBlue)
                                this.Text = "SquareOff Buy Order";
                            else
                                this.Text = "SquareOff Sell Order";
                            IsSquareOff = false;
                        }
                    }
                }
                else if (AppClass.AppGlobal.frmOrderEntry != null && AppClass.AppGlobal.frmMain.ActiveMdiChild == AppClass.AppGlobal.frmOrderEntry)
                    SetPrice();
                else if (AppClass.AppGlobal.frmMarketWatch != null && AppClass.AppGlobal.frmMarketWatch.dgvPortFolio.Rows.Count > 0 && AppClass.AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows.Count > 0)
                {
                    // The grid row index is used directly as the index into MarketWatchStruct, so
                    // the grid rows and the array are expected to be in the same order.
                    int SelectedIndex = AppClass.AppGlobal.frmMarketWatch.dgvPortFolio.SelectedRows[0].Index;
                    if (string.IsNullOrEmpty(AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].Exchange) == false)
                        contractPanel1.cmbExchange.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].Exchange;
                    if (string.IsNullOrEmpty(AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].InstrumentName) == false)
                        contractPanel1.cmbInstrument.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].InstrumentName;
                    if (string.IsNullOrEmpty(AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].Symbol) == false)
                        contractPanel1.cmbSymbol.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].Symbol;
                    // Expiry is always copied, even when it is the default date, while the other
                    // fields are copied only when they hold a value.
                    contractPanel1.cmbExpiry.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].ExpiryDate.ToString("ddMMMyyyy");
                    if (string.IsNullOrEmpty(AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].Series) == false)
                        contractPanel1.cmbOption.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].Series;
                    if (AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].TokenNo != 0)
                        contractPanel1.cmbToken.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].TokenNo.ToString();
                    if (AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].StrikePrice != 0)
                        contractPanel1.cmbStrikePrice.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].StrikePrice.ToString("0.00");
                    // The price priority here matches SetPrice: LTP, then the best opposite-side
                    // price for the form's side.
                    if (AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].LTP != 0)
                        tbPrice.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].LTP.ToString();
                    if (AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].BuyPrice != 0 && this.BackColor == System.Drawing.Color.LightCoral)
                        tbPrice.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].BuyPrice.ToString();
                    if (AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].SellPrice != 0 && this.BackColor == System.Drawing.Color.LightSkyBlue)
                        tbPrice.Text = AppClass.AppGlobal.MarketWatchStruct[SelectedIndex].SellPrice.ToString();

                    // The panel and type are unlocked and the modify rows dropped, then the panel
                    // is disabled again, so a market watch prefill ends with the contract fixed to
                    // the selected row.
                    if (contractPanel1.Enabled == false)
                        contractPanel1.Enabled = true;
                    if (cmbType.Enabled == false)
                        cmbType.Enabled = true;

                    if (drModify != null)
                        drModify = null;
                    contractPanel1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AppClass.LogWriter.WriteErrorLog(ex.Message + Environment.NewLine + "Source :" + ex.Source + Environment.NewLine + Environment.NewLine + ex.TargetSite + Environment.NewLine + "     " + ex.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        #endregion
    }
}
