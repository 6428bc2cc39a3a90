/*
 * InsertTrade fills a whole new row of CTSClient.DtTradeBook under this class's own lock, separate
 * from the order table's lock, adds it, then calls TradeCounter. Value conversion, price scaling
 * and counting reuse OrderTableMethods.SetColumn, Scaled and CountBySide. The trade book's counts
 * therefore follow the same rules as the order book's, except that the trade book's quantities are
 * summed from QtyTraded.
 */
using System;
using System.Data;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;

namespace Client_New.AppClass
{
    /// <summary>
    /// Inserts trades into CTSClient.DtTradeBook and raises the trade counts the status bar and
    /// the trade book show.
    /// </summary>
    public static class TradeTableMethods
    {
        public delegate void TradeCount(int BuyTrade, int SellTrade, int BuyTradeQty, int SellTradeQty);
        public static event TradeCount OnTradeCount;
        private static readonly object LockTradeTable = new object();

        public static void InsertTrade(CTSPackets.TradeConfirmation trade)
        {
            DataTable table = AppGlobal.CTSClient.DtTradeBook;
            // Before the trade book is downloaded the table is null and the trade is ignored.
            if (table == null)
                return;
            lock (LockTradeTable)
            {
                DataRow row = table.NewRow();
                // Computed under the lock, so two trades arriving together never share an ID.
                OrderTableMethods.SetColumn(row, "ID", table.Rows.Count + 1);
                OrderTableMethods.SetColumn(row, "ExchangeID", trade.ExchangeId);
                OrderTableMethods.SetColumn(row, "IntOrderNo", trade.IntOrderNo);
                OrderTableMethods.SetColumn(row, "ExchangeOrderNo", trade.ExchangeOrderNo);
                OrderTableMethods.SetColumn(row, "TradeNo", trade.TradeNo);
                OrderTableMethods.SetColumn(row, "UniqueId", trade.UniqueId);
                OrderTableMethods.SetColumn(row, "LoginId", trade.LoginId);
                OrderTableMethods.SetColumn(row, "TokenNo", trade.ContractInfo.TokenNo);
                OrderTableMethods.SetColumn(row, "Symbol", trade.ContractInfo.Symbol);
                OrderTableMethods.SetColumn(row, "InstrumentName", trade.ContractInfo.InstrumentName);
                OrderTableMethods.SetColumn(row, "Series", trade.ContractInfo.Series);
                OrderTableMethods.SetColumn(row, "ExpiryDate", CTSMethods.SecondsToDateTime(trade.ContractInfo.ExpiryDate));
                // The strike price and both prices use the trade's PriceDivisor; a divisor of 0
                // leaves them unscaled.
                OrderTableMethods.SetColumn(row, "StrikePrice", OrderTableMethods.Scaled(trade.ContractInfo.StrikePrice, trade.PriceDivisor));
                OrderTableMethods.SetColumn(row, "BuyorSell", trade.BuySell);
                OrderTableMethods.SetColumn(row, "BookType", trade.BookType);
                OrderTableMethods.SetColumn(row, "ValidityType", trade.ValidityType);
                OrderTableMethods.SetColumn(row, "AccountType", trade.AccountType);
                // Qty is the order's quantity, QtyTraded the quantity of this fill and
                // QtyRemaining what is left open after it.
                OrderTableMethods.SetColumn(row, "Qty", trade.Qty);
                OrderTableMethods.SetColumn(row, "QtyTraded", trade.QtyTraded);
                OrderTableMethods.SetColumn(row, "QtyRemaining", trade.QtyRemaining);
                OrderTableMethods.SetColumn(row, "Price", OrderTableMethods.Scaled(trade.OrderPrice, trade.PriceDivisor));
                OrderTableMethods.SetColumn(row, "TradePrice", OrderTableMethods.Scaled(trade.TradePrice, trade.PriceDivisor));
                OrderTableMethods.SetColumn(row, "PriceDivisor", trade.PriceDivisor);
                OrderTableMethods.SetColumn(row, "TradeTime", CTSMethods.SecondsToDateTime(trade.TradeTime));
                OrderTableMethods.SetColumn(row, "ClientCode", trade.Clientcode);
                OrderTableMethods.SetColumn(row, "MemberId", trade.MemberId);
                OrderTableMethods.SetColumn(row, "CtclId", trade.CtclId);
                OrderTableMethods.SetColumn(row, "LocationId", trade.LocationID);
                // The row is added only after every field is set, so listeners never see a partly
                // filled row.
                table.Rows.Add(row);
            }
            // Counting runs after the insert's lock is released; TradeCounter takes the lock again
            // itself.
            TradeCounter();
        }

        public static void TradeCounter()
        {
            DataTable table = AppGlobal.CTSClient.DtTradeBook;
            if (table == null || OnTradeCount == null)
                return;
            int[] counts;
            lock (LockTradeTable)
                counts = OrderTableMethods.CountBySide(table, "QtyTraded");
            OnTradeCount(counts[0], counts[1], counts[2], counts[3]);
        }
    }
}
