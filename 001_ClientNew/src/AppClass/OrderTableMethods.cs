/*
 * Each update finds the order's row with DataTable.Select on IntOrderNo. Every value goes through
 * SetColumn, which skips columns the downloaded table lacks and converts values to the column's
 * type. After a change, OrderCounter recounts the whole table and raises OnOrderCount outside the
 * lock. One lock object guards every read and write of the order table made here.
 */
using System;
using System.Data;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;

namespace Client_New.AppClass
{
    /// <summary>
    /// Inserts and updates rows of CTSClient.DtOrderBook from order packets and raises the order
    /// counts the status bar and the order book show.
    /// </summary>
    public static class OrderTableMethods
    {
        /// <summary>
        /// The arguments match the counts array: buy rows, sell rows, buy quantity and sell
        /// quantity.
        /// </summary>
        public delegate void OrderCount(int BuyOrder, int SellOrder, int BuyQty, int SellQty);
        public static event OrderCount OnOrderCount;
        private static readonly object LockOrderTable = new object();

        public static void InsertOrder(CTSPackets.OrderRequest order)
        {
            DataTable table = AppGlobal.CTSClient.DtOrderBook;
            // Before the order book is downloaded the table is null and the packet is ignored.
            if (table == null)
                return;
            lock (LockOrderTable)
            {
                DataRow row = table.NewRow();
                // The ID is the row count plus one, for example 4 when 3 rows exist. It is
                // computed under the lock, so two inserts never get the same ID.
                SetColumn(row, "ID", table.Rows.Count + 1);
                SetColumn(row, "IntOrderNo", order.IntOrderNo);
                SetColumn(row, "ExchangeId", order.ExchangeId);
                SetColumn(row, "UniqueId", order.UniqueId);
                SetColumn(row, "LoginId", order.LoginId);
                SetColumn(row, "TokenNo", order.ContractInfo.TokenNo);
                SetColumn(row, "Symbol", order.ContractInfo.Symbol);
                SetColumn(row, "InstrumentName", order.ContractInfo.InstrumentName);
                SetColumn(row, "Series", order.ContractInfo.Series);
                SetColumn(row, "ExpiryDate", CTSMethods.SecondsToDateTime(order.ContractInfo.ExpiryDate));
                SetColumn(row, "StrikePrice", Scaled(order.ContractInfo.StrikePrice, order.PriceDivisor));
                SetColumn(row, "BuyorSell", order.BuySell);
                SetColumn(row, "AccountType", order.AccountType);
                SetColumn(row, "PriceDivisor", order.PriceDivisor);
                SetColumn(row, "MarketProtection", order.MarketProtection);
                SetColumn(row, "ClientCode", order.Clientcode);
                SetColumn(row, "MemberId", order.MemberId);
                SetColumn(row, "CtclId", order.CtclId);
                SetColumn(row, "LocationId", order.LocationId);
                SetColumn(row, "EntryTime", CTSMethods.SecondsToDateTime(order.EntryTime));
                // The row is whole before it is added, so no listener reads it half filled.
                SetOrderFields(row, order);
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Copies what a confirmation, modification, cancellation or rejection changes into the
        /// order's row; the status follows the message code.
        /// </summary>
        public static void UpdateOrder(CTSPackets.OrderRequest order)
        {
            // An unknown order number is ignored. FindOrder takes and releases the lock on its
            // own, so the lock is taken again for the write.
            DataRow row = FindOrder(order.IntOrderNo);
            if (row == null)
                return;
            lock (LockOrderTable)
                SetOrderFields(row, order);
            OrderCounter();
        }

        private static void SetOrderFields(DataRow row, CTSPackets.OrderRequest order)
        {
            // The message code overrides the packet's status for a rejection, a freeze or a
            // cancellation; any other code keeps the packet's OrderStatus. Example: a cancel
            // confirmation that still carries PENDING is stored as ECancelled.
            short status = order.OrderStatus;
            if (order.MsgHeader.TransCode == WELVANIXTransCode.OrderEntryError)
                status = (short)CTSEnums.OrderStatus.ERejected;
            else if (order.MsgHeader.TransCode == WELVANIXTransCode.OrderFreeze)
                status = (short)CTSEnums.OrderStatus.Freezed;
            else if (order.MsgHeader.TransCode == WELVANIXTransCode.OrderCancelConfirm)
                status = (short)CTSEnums.OrderStatus.ECancelled;
            SetColumn(row, "OrderStatus", status);
            SetColumn(row, "ExchangeOrderNo", order.ExchangeOrderNo);
            SetColumn(row, "BookType", order.BookType);
            SetColumn(row, "ValidityType", order.ValidityType);
            SetColumn(row, "Price", Scaled(order.Price, order.PriceDivisor));
            SetColumn(row, "TriggerPrice", Scaled(order.TriggerPrice, order.PriceDivisor));
            SetColumn(row, "Qty", order.Qty);
            SetColumn(row, "QtyRemaining", order.QtyRemaining);
            SetColumn(row, "QtyTraded", order.QtyTraded);
            SetColumn(row, "ModifiedTime", CTSMethods.SecondsToDateTime(order.ModifiedTime));
            SetColumn(row, "GtdTime", CTSMethods.SecondsToDateTime(order.GtdTime));
            SetColumn(row, "UserRemarks", order.UserRemarks);
            SetColumn(row, "ExchRemarks", order.ExchRemarks);
        }

        public static void UpdateOrderOnTrade(CTSPackets.TradeConfirmation trade)
        {
            DataRow row = FindOrder(trade.IntOrderNo);
            if (row == null)
                return;
            lock (LockOrderTable)
            {
                SetColumn(row, "QtyRemaining", trade.QtyRemaining);
                SetColumn(row, "QtyTraded", trade.QtyTradedTotal);
                // QtyTraded takes the running total. Example: on an order of 100, a fill leaving
                // 40 stores 60 traded and PartExecuted; a fill leaving 0 stores Executed.
                SetColumn(row, "OrderStatus", trade.QtyRemaining == 0 ? CTSEnums.OrderStatus.Executed : CTSEnums.OrderStatus.PartExecuted);
            }
            OrderCounter();
        }

        /// <summary>
        /// A triggered stop-loss order goes on as a regular order.
        /// </summary>
        public static void UpdateOrderOnTrigger(CTSPackets.StopLossTriggerNotification trigger)
        {
            DataRow row = FindOrder(trigger.IntOrderNo);
            if (row == null)
                return;
            lock (LockOrderTable)
            {
                // The row moves to the regular lot book type.
                SetColumn(row, "BookType", CTSEnums.BookType.RegularLotOrder);
                SetColumn(row, "TriggerTime", CTSMethods.SecondsToDateTime(trigger.TriggerTime));
            }
        }

        public static void OrderCounter()
        {
            DataTable table = AppGlobal.CTSClient.DtOrderBook;
            if (table == null || OnOrderCount == null)
                return;
            int[] counts;
            lock (LockOrderTable)
                counts = CountBySide(table, "Qty");
            OnOrderCount(counts[0], counts[1], counts[2], counts[3]);
        }

        /// <summary>
        /// Buy rows, sell rows, buy quantity and sell quantity of a book table.
        /// </summary>
        internal static int[] CountBySide(DataTable table, string qtyColumn)
        {
            // Index 0 is buy rows, 1 is sell rows, 2 is buy quantity and 3 is sell quantity.
            int[] counts = new int[4];
            foreach (DataRow row in table.Rows)
            {
                // Any side other than Buy counts as sell.
                int side = Convert.ToInt16(row["BuyorSell"]) == (short)CTSEnums.BuySell.Buy ? 0 : 1;
                counts[side]++;
                // A row with no quantity column or a DBNull quantity is still counted as a row.
                // Example: buy 10, sell 5 and buy 20 give [2, 1, 30, 5].
                if (table.Columns.Contains(qtyColumn) && row[qtyColumn] != DBNull.Value)
                    counts[side + 2] += Convert.ToInt32(row[qtyColumn]);
            }
            return counts;
        }

        private static DataRow FindOrder(long intOrderNo)
        {
            DataTable table = AppGlobal.CTSClient.DtOrderBook;
            if (table == null)
                return null;
            lock (LockOrderTable)
            {
                // If several rows share the number, the first match is used.
                DataRow[] rows = table.Select("IntOrderNo = " + intOrderNo);
                return rows.Length > 0 ? rows[0] : null;
            }
        }

        internal static decimal Scaled(int value, int divisor)
        {
            // A zero divisor returns the value unscaled. Example: 250075 with divisor 100 gives
            // 2500.75.
            return divisor == 0 ? value : (decimal)value / divisor;
        }

        /// <summary>
        /// Sets a column the downloaded table holds; an enum column takes the value as its enum.
        /// </summary>
        internal static void SetColumn(DataRow row, string name, object value)
        {
            // The name indexer returns null for a missing column. Computed columns are skipped
            // because their value comes from their expression.
            DataColumn column = row.Table.Columns[name];
            if (column == null || column.Expression.Length > 0)
                return;
            // Strings are trimmed, so trailing spaces do not reach the book or its filters.
            if (value is string)
                value = ((string)value).Trim();
            // Enum.ToObject takes the numeric value, for example a short side code, as the
            // column's enum; other values go through Convert.ChangeType, which throws if they
            // cannot convert.
            row[column] = column.DataType.IsEnum ? Enum.ToObject(column.DataType, value) : Convert.ChangeType(value, column.DataType);
        }
    }
}
