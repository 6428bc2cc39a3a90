/*
 * Helpers the forms share. Token subscribe and unsubscribe both call CTSClient.TokenRequest, with
 * true to add and false to remove, and removal first counts every place the token is still shown.
 * Order packets are marshalled to bytes and sent as they are. Each WriteMessage overload puts the
 * packet's fields into a dictionary of field name to text, Format turns that dictionary into one
 * line using the saved message settings, and LogWriter writes the line in a colour chosen by
 * message kind: blue for buy orders, red for sell orders, green for trades and dark orange for
 * triggers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;

namespace Client_New.AppClass
{
    /// <summary>
    /// Calls the forms share: the exchange list, token subscription, order sending and the order,
    /// trade and trigger lines of the message window.
    /// </summary>
    public static class GlobalFunctions
    {
        /// <summary>
        /// One item per contract table downloaded at login; each table is named after its exchange.
        /// </summary>
        public static void FillExchange(ComboBox cmbExchange)
        {
            // Clearing first lets the list be refilled without repeating items.
            cmbExchange.Items.Clear();
            // Items follow the order of DsContract.Tables; with no tables downloaded the list
            // stays empty.
            foreach (DataTable table in AppGlobal.CTSClient.DsContract.Tables)
                cmbExchange.Items.Add(table.TableName);
        }

        public static void SendAddTokenRequest(string tokenNo, string exchangeName)
        {
            // SendDeleteTokenRequest passes false to the same call for the same token and exchange
            // pair.
            AppGlobal.CTSClient.TokenRequest(true, tokenNo, exchangeName);
        }

        /// <summary>
        /// The server keeps one set of tokens per connection, so a token stays subscribed while a
        /// market-watch row or a market picture other than the caller's still shows it.
        /// </summary>
        public static void SendDeleteTokenRequest(string tokenNo, string exchangeName)
        {
            // A null market-watch array counts as zero rows. Tokens are compared as text, and
            // best-five windows are matched by their Tag and the text of their exchange combo;
            // only windows owned by the main window are counted. Example: one market-watch row
            // plus one best-five window gives 2, so nothing is sent.
            int shown = (AppGlobal.MarketWatchStruct ?? new MarketWatchStructure[0]).Count(w => Convert.ToString(w.TokenNo) == tokenNo && w.Exchange == exchangeName)
                + AppGlobal.frmMain.OwnedForms.OfType<frmBestFive>().Count(f => Convert.ToString(f.Tag) == tokenNo && f.contractPanel1.cmbExchange.Text == exchangeName);
            // A count of 0 or 1 sends the unsubscribe; 2 or more leaves the token subscribed.
            if (shown <= 1)
                AppGlobal.CTSClient.TokenRequest(false, tokenNo, exchangeName);
        }

        /// <summary>
        /// Sends a new, modify or cancel order packet on the interactive link; the packet's own
        /// header carries the message code.
        /// </summary>
        public static void SendOrderToManager(CTSPackets.OrderRequest order, short remarks, int index)
        {
            // The whole struct, header included, goes out at its unmanaged size, the same size
            // OrderConfirm gives the headers of the modify and cancel packets.
            AppGlobal.CTSClient.SendData(CTSUtils.StructureToByte(order, Marshal.SizeOf(order)));
        }

        /// <summary>
        /// The header's message code picks the status text, so one packet type can be written as a
        /// confirmation, a rejection, a modification or a cancellation.
        /// </summary>
        public static void WriteMessage(ref CTSPackets.OrderRequest order)
        {
            Dictionary<string, string> values = Contract(order.ContractInfo, order.PriceDivisor);
            values["ExchangeId"] = Convert.ToString((CTSEnums.ExchangeId)order.ExchangeId);
            // Times arrive as seconds and are shown as HH:mm:ss.
            values["EntryTime"] = CTSMethods.SecondsToDateTime(order.EntryTime).ToString("HH:mm:ss");
            values["Status"] = OrderMessage(order.MsgHeader.TransCode);
            values["BuySell"] = Convert.ToString((CTSEnums.BuySell)order.BuySell);
            values["BookType"] = Convert.ToString((CTSEnums.BookType)order.BookType);
            values["Qty"] = order.Qty.ToString();
            values["QtyRemaining"] = order.QtyRemaining.ToString();
            values["QtyTraded"] = order.QtyTraded.ToString();
            values["Price"] = Price(order.Price, order.PriceDivisor);
            values["TriggerPrice"] = Price(order.TriggerPrice, order.PriceDivisor);
            values["ValidityType"] = Convert.ToString((CTSEnums.Validity)order.ValidityType);
            values["AccountType"] = Convert.ToString((CTSEnums.AccountType)order.AccountType);
            values["ClientCode"] = order.Clientcode;
            values["IntOrderNo"] = order.IntOrderNo.ToString();
            values["ExchangeOrderNo"] = order.ExchangeOrderNo.ToString();
            values["Remarks"] = order.ExchRemarks;
            // Any side other than Buy is written in red.
            LogWriter.WriteLog(Format(values), order.BuySell == (short)CTSEnums.BuySell.Buy ? Color.Blue : Color.Red);
        }

        /// <summary>
        /// The order price and the trade price are both scaled by the trade's own PriceDivisor.
        /// </summary>
        public static void WriteMessage(ref CTSPackets.TradeConfirmation trade)
        {
            Dictionary<string, string> values = Contract(trade.ContractInfo, trade.PriceDivisor);
            values["ExchangeId"] = Convert.ToString((CTSEnums.ExchangeId)trade.ExchangeId);
            values["TradeTime"] = CTSMethods.SecondsToDateTime(trade.TradeTime).ToString("HH:mm:ss");
            values["Status"] = "Trade";
            values["BuySell"] = Convert.ToString((CTSEnums.BuySell)trade.BuySell);
            values["BookType"] = Convert.ToString((CTSEnums.BookType)trade.BookType);
            values["Qty"] = trade.Qty.ToString();
            values["QtyRemaining"] = trade.QtyRemaining.ToString();
            values["QtyTraded"] = trade.QtyTraded.ToString();
            values["QtyTradedTotal"] = trade.QtyTradedTotal.ToString();
            // The order price goes under Price, so a settings entry for Price shows it on trade
            // lines too; the fill price has its own TradePrice key.
            values["Price"] = Price(trade.OrderPrice, trade.PriceDivisor);
            values["TradePrice"] = Price(trade.TradePrice, trade.PriceDivisor);
            values["ValidityType"] = Convert.ToString((CTSEnums.Validity)trade.ValidityType);
            values["AccountType"] = Convert.ToString((CTSEnums.AccountType)trade.AccountType);
            values["ClientCode"] = trade.Clientcode;
            values["IntOrderNo"] = trade.IntOrderNo.ToString();
            values["ExchangeOrderNo"] = trade.ExchangeOrderNo.ToString();
            values["TradeNo"] = trade.TradeNo.ToString();
            values["Remarks"] = trade.ExchangeRemarks;
            LogWriter.WriteLog(Format(values), Color.Green);
        }

        /// <summary>
        /// No contract fields are added here, so Format drops any settings entries for Symbol, Qty
        /// and the like on trigger lines.
        /// </summary>
        public static void WriteMessage(ref CTSPackets.StopLossTriggerNotification trigger)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values["ExchangeId"] = Convert.ToString((CTSEnums.ExchangeId)trigger.ExchangeId);
            // The trigger time goes under the EntryTime key, so the settings entry for EntryTime
            // places it on the line.
            values["EntryTime"] = CTSMethods.SecondsToDateTime(trigger.TriggerTime).ToString("HH:mm:ss");
            values["Status"] = "Stop Loss Triggered";
            values["IntOrderNo"] = trigger.IntOrderNo.ToString();
            values["ExchangeOrderNo"] = trigger.ExchangeOrderNo.ToString();
            LogWriter.WriteLog(Format(values), Color.DarkOrange);
        }

        /// <summary>
        /// Holds the contract fields that order and trade lines share; the strike price is scaled
        /// by the same divisor as the prices.
        /// </summary>
        private static Dictionary<string, string> Contract(CTSPackets.ContractInformation contract, int divisor)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values["InstrumentName"] = contract.InstrumentName;
            values["Symbol"] = contract.Symbol;
            values["ExpiryDate"] = CTSMethods.SecondsToDateTime(contract.ExpiryDate).ToString("ddMMMyyyy");
            values["Series"] = contract.Series;
            values["StrikePrice"] = Price(contract.StrikePrice, divisor);
            return values;
        }

        /// <summary>
        /// The format gives two to four decimals: 12345 with divisor 100 gives 123.45, 1234567 with
        /// divisor 10000 gives 123.4567, and 500 with divisor 0 gives 500.00.
        /// </summary>
        private static string Price(int value, int divisor)
        {
            return OrderTableMethods.Scaled(value, divisor).ToString("0.00##");
        }

        private static string OrderMessage(short transCode)
        {
            switch (transCode)
            {
                case WELVANIXTransCode.OrderEntryConfirm: return "Order Confirmed";
                case WELVANIXTransCode.OrderEntryError: return "Order Rejected";
                case WELVANIXTransCode.OrderFreeze: return "Order Freezed";
                case WELVANIXTransCode.OrderModifyConfirm: return "Order Modified";
                case WELVANIXTransCode.OrderModifyError: return "Modify Rejected";
                case WELVANIXTransCode.OrderCancelConfirm: return "Order Cancelled";
                case WELVANIXTransCode.OrderCancelError: return "Cancel Rejected";
                // An unknown code is shown as its number.
                default: return transCode.ToString();
            }
        }

        /// <summary>
        /// Builds the line from NewPrefrence.MessageSettings: '#' separates the fields and the
        /// saved separator splits each into name, prefix, shown flag and position. Shown fields
        /// that the message carries are written in position order, joined by the separator.
        /// </summary>
        private static string Format(Dictionary<string, string> values)
        {
            // Only the first character of the separator splits the entries, while the whole
            // separator joins the output.
            string separator = string.IsNullOrEmpty(AppGlobal.PS.MessageSettingsSeperator) ? "|" : AppGlobal.PS.MessageSettingsSeperator;
            // Entries with fewer than four parts, hidden entries, names the message lacks and
            // empty values are all dropped. The flag and position text go to Convert.ToBoolean and
            // Convert.ToInt32, which throw on text they cannot parse.
            IEnumerable<string> fields = AppGlobal.PS.MessageSettings.Split('#')
                .Select(entry => entry.Split(separator[0]))
                .Where(parts => parts.Length > 3 && Convert.ToBoolean(parts[2]) && values.ContainsKey(parts[0]) && !string.IsNullOrEmpty(values[parts[0]]))
                .OrderBy(parts => Convert.ToInt32(parts[3]))
                .Select(parts => parts[1] + values[parts[0]].Trim());
            // Example with separator "|": the entries "Qty|Qty: |True|2" and "Symbol|Sym: |True|1"
            // give "Sym: NIFTY | Qty: 50". Empty settings give an empty line.
            return string.Join(" " + separator + " ", fields);
        }
    }
}
