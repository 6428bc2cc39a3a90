/*
 * Keeps a net-position table up to date from trade confirmations, with one row per contract, and
 * pushes running totals to subscribers. InsertNet finds the row in
 * AppGlobal.CTSClient.DtNetPosition whose TokenNo matches the trade. If there is none, it builds a
 * new row from the contract details and a commission looked up in AppGlobal.dctParametersRef. It
 * then adds the trade's value and quantity to the buy or sell side. Next it calls
 * LiveM2MandTurnOver, which sums table columns and raises the M2M and turnover events, and passes
 * the token to CalcClientLimit.CalculateParameter. Both methods log exceptions instead of passing
 * them to the caller.
 */
using System;
using System.Linq;
using System.Data;
using ClientInterface;
using ClientInterface.CTSCommon; 

namespace Client_New.AppClass
{
    public class NetTableMethods
    {

        #region Event Declaration

        public delegate void TurnOverNotification(decimal BuyTurnOver, decimal SellTurnOver);
        /// <summary>
        /// Raised by LiveM2MandTurnOver with the sums of BuyAmount and SellAmount over all net
        /// rows; being static, one subscription hears every trade.
        /// </summary>
        public static event TurnOverNotification OnTurnOverNotification;
        public delegate void m2mNotification(decimal M2M);
        /// <summary>
        /// Raised with the sum of M2MGain over all rows; InsertNet sets M2MGain to 0 on new rows
        /// and does not change it later.
        /// </summary>
        public static event m2mNotification OnM2mNotification;
        #endregion


        #region "Net Table Operation"

        /// <summary>
        /// LockTableOperation serializes whole InsertNet calls, so two calls cannot interleave
        /// their read-and-add on the same row; LockNetOperation is taken inside it only around the
        /// row lookup and the Rows.Add.
        /// </summary>
        private static readonly object LockTableOperation = new object();
        private static readonly object LockNetOperation = new object();
        private delegate void dlInsertNet(ClientInterface.ZALVIVEL.CTSPackets.TradeConfirmation Trade);

        /// <summary>
        /// Merges one trade confirmation into the net table; only the first row matching TokenNo is
        /// used, and a new row joins the table only after all its columns are filled.
        /// </summary>
        internal static void InsertNet(ClientInterface.ZALVIVEL.CTSPackets.TradeConfirmation trade)
        {
            lock (LockTableOperation)
            {
                try
                {
                    bool NewRow = true;
                    System.Data.DataRow row = null;
                    lock (LockNetOperation)
                    {
                        if (AppGlobal.CTSClient.DtNetPosition != null && AppGlobal.CTSClient.DtNetPosition.Rows.Count > 0)
                        {
                            // The filter compares TokenNo with the token as quoted text; if
                            // several rows share the token, only dr[0] is updated.
                            System.Data.DataRow[] dr = AppGlobal.CTSClient.DtNetPosition.Select("TokenNo='" + trade.ContractInfo.TokenNo + "'");
                            if (dr.Length > 0)
                            {
                                row = dr[0];
                                NewRow = false;
                            }
                            else
                                row = AppGlobal.CTSClient.DtNetPosition.NewRow();
                        }
                        else
                        {
                            if (AppGlobal.CTSClient.DtNetPosition != null) row = AppGlobal.CTSClient.DtNetPosition.NewRow();
                        }
                    }
                    // Static columns, the format string and the commission are set only when the
                    // row is created; later trades for the same token keep what the first trade
                    // wrote.
                    if (NewRow)
                    {
                        //Fill the Static Details of the Packet!
                        if (trade.PriceDivisor == 100)
                            FormatString = "N2";
                        else
                            FormatString = "N4";
                        row["ExchangeId"] = trade.ExchangeId;
                        row["UniqueId"] = trade.UniqueId;
                        row["MemberID"] = trade.MemberId;
                        row["CtclID"] = trade.CtclId;
                        row["LocationID"] = trade.LocationID;
                        row["LoginId"] = trade.LoginId;
                        row["TokenNo"] = trade.ContractInfo.TokenNo;
                        row["Symbol"] = trade.ContractInfo.Symbol;
                        row["ExpiryDate"] = ClientInterface.CTSCommon.CTSMethods.SecondsToDateTime(trade.ContractInfo.ExpiryDate);
                        // Prices arrive as integers scaled by PriceDivisor: a raw strike of
                        // 1500000 with divisor 100 stores 15000. A divisor of 0 throws
                        // DivideByZeroException, which the catch below logs.
                        row["StrikePrice"] = (decimal)trade.ContractInfo.StrikePrice / trade.PriceDivisor;
                        row["Series"] = trade.ContractInfo.Series;
                        row["InstrumentName"] = trade.ContractInfo.InstrumentName;
                        row["AccountType"] = trade.AccountType;
                        row["ClientCode"] = trade.Clientcode;
                        row["BFQuantity"] = 0;
                        row["BFAmount"] = 0;
                        row["Diviser"] = trade.PriceDivisor;
                        // Multiplier holds AvgPrice as text formatted with FormatString, set just
                        // above to N2 for a divisor of 100 and N4 otherwise.
                        row["Multiplier"] = trade.AvgPrice.ToString(FormatString);
                        row["CFAmount"] = 0;
                        row["CFAvg"] = 0;
                        row["M2MPosition"] = 0;
                        row["M2MGain"] = 0;
                        row["CFM2MPosition"] = 0;
                        row["CFM2MGain"] = 0;

                        decimal Commission = 0;
                        // The commission key is MemberId|CtclId|LocationID|TokenNo with ids
                        // trimmed. LocationID, then CtclId, then MemberId are replaced by All in
                        // turn, and the first key found wins. If none is found, the commission is
                        // 0.
                        String ind = trade.MemberId.Trim() + "|" + trade.CtclId.Trim() + "|" + trade.LocationID.Trim() + "|" + Convert.ToString(trade.ContractInfo.TokenNo);
                        if (AppGlobal.dctParametersRef.ContainsKey(ind))
                        {
                            Commission = AppGlobal.dctParametersRef[ind].Commission;
                        }
                        else
                        {
                            ind = trade.MemberId.Trim() + "|" + trade.CtclId.Trim() + "|" + "All" + "|" + Convert.ToString(trade.ContractInfo.TokenNo);
                            if (AppGlobal.dctParametersRef.ContainsKey(ind))
                            {
                                Commission = AppGlobal.dctParametersRef[ind].Commission;
                            }
                            else
                            {
                                ind = trade.MemberId.Trim() + "|" + "All" + "|" + "All" + "|" + Convert.ToString(trade.ContractInfo.TokenNo);
                                if (AppGlobal.dctParametersRef.ContainsKey(ind))
                                {
                                    Commission = AppGlobal.dctParametersRef[ind].Commission;
                                }
                                else
                                {
                                    ind = "All" + "|" + "All" + "|" + "All" + "|" + Convert.ToString(trade.ContractInfo.TokenNo);
                                    if (AppGlobal.dctParametersRef.ContainsKey(ind))
                                    {
                                        Commission = AppGlobal.dctParametersRef[ind].Commission;
                                    }
                                    else
                                    {
                                        Commission = 0;
                                    }

                                }
                            }

                        }
                        row["Commision"] = Commission;

                    }


                    // Any BuySell value other than Buy is treated as a sell.
                    if (trade.BuySell == (short)CTSEnums.BuySell.Buy)
                    {
                        if (NewRow)
                        {
                            // Trade value is TradePrice / PriceDivisor * QtyTraded * AvgPrice; for
                            // example, TradePrice 12345, divisor 100, QtyTraded 10 and AvgPrice 1
                            // give 123.45 * 10 * 1 = 1234.5. A new row also zeroes the opposite
                            // side, so the later sums never meet an empty cell.
                            row["BuyAmount"] = ((decimal)trade.TradePrice / trade.PriceDivisor * trade.QtyTraded * trade.AvgPrice);
                            row["SellAmount"] = 0;
                            row["BuyQuantity"] = trade.QtyTraded;
                            row["SellQuantity"] = 0;
                        }
                        else
                        {

                            // An existing row accumulates, adding this trade's value and quantity
                            // to what earlier trades stored.
                            row["BuyAmount"] = Convert.ToDecimal(row["BuyAmount"]) + ((decimal)trade.TradePrice / trade.PriceDivisor * trade.QtyTraded * trade.AvgPrice);
                            row["BuyQuantity"] = Convert.ToInt32(row["BuyQuantity"]) + trade.QtyTraded;

                        }

                    }
                    else
                    {
                        if (NewRow)
                        {
                            row["SellAmount"] = ((decimal)trade.TradePrice / trade.PriceDivisor * trade.QtyTraded * trade.AvgPrice);
                            row["BuyAmount"] = 0;
                            row["SellQuantity"] = trade.QtyTraded;
                            row["BuyQuantity"] = 0;
                        }
                        else
                        {
                            row["SellAmount"] = Convert.ToDecimal(row["SellAmount"]) + ((decimal)trade.TradePrice / trade.PriceDivisor * trade.QtyTraded * trade.AvgPrice);
                            row["SellQuantity"] = Convert.ToInt32(row["SellQuantity"]) + trade.QtyTraded;

                        }

                    }
                    lock (LockNetOperation)
                    {
                        // The new row is attached only now, after every column is set, so the
                        // table never holds a half-filled new row.
                        if (NewRow && AppGlobal.CTSClient.DtNetPosition != null)
                            AppGlobal.CTSClient.DtNetPosition.Rows.Add(row);
                    }
                    // Totals are recomputed over the whole table after each trade, and only then
                    // are the token's limits recalculated.
                    LiveM2MandTurnOver();


                    CalcClientLimit.CalculateParameter(trade.ContractInfo.TokenNo);


                }
                catch (Exception exp)
                {
                    LogWriter.WriteErrorLog(exp.Message + Environment.NewLine + "Source :" + exp.Source + "     " + exp.TargetSite + Environment.NewLine + "     " + exp.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
                }
            }


        }
        /// <summary>
        /// Sums columns over all rows of DtNetPosition and raises each event only when it has a
        /// subscriber; it can be called on its own to refresh the figures.
        /// </summary>
        public static void LiveM2MandTurnOver()
        {
            try
            {
                if (OnM2mNotification != null)
                {
                    decimal M2M = 0;
                    // Compute gives DBNull on a table with no rows, and its empty text fails
                    // TryParse, which leaves M2M at 0 instead of throwing.
                    decimal.TryParse(AppGlobal.CTSClient.DtNetPosition.Compute("Sum(M2MGain)", "").ToString(), out M2M);
                    OnM2mNotification(M2M);
                }
                if (OnTurnOverNotification != null)
                {
                    decimal BTurn = 0;
                    decimal STurn = 0;
                    decimal.TryParse(AppGlobal.CTSClient.DtNetPosition.Compute("Sum(BuyAmount)", "").ToString(), out BTurn);
                    decimal.TryParse(AppGlobal.CTSClient.DtNetPosition.Compute("Sum(SellAmount)", "").ToString(), out STurn);
                    OnTurnOverNotification(BTurn, STurn);
                }
            }
            catch (Exception exp)
            {
                LogWriter.WriteErrorLog(exp.Message + Environment.NewLine + "Source :" + exp.Source + "     " + exp.TargetSite + Environment.NewLine + "     " + exp.StackTrace + Environment.NewLine + "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------");
            }
        }
        /// <summary>
        /// Shared by all InsertNet calls; it holds the choice made for the last trade that created
        /// a row.
        /// </summary>
        private static string FormatString = "N2";

        #endregion
    }
}
