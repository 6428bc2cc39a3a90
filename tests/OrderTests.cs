/*
 * Tests the client's order path from start to end. Each OrderTests instance starts a Server from
 * Data/server.xml with port arguments of 0, builds a fresh frmMain and logs its CTSClient on as
 * U1, then waits for four completed downloads and market status 1. Orders go out either through
 * private order-entry handlers called by reflection, or through Send, which fills an OrderRequest
 * field by field. The tests then wait in updates for transaction codes 152, 162 or 167 and check
 * the order book, trade book and net-position tables. Private members of frmMain, frmOrderEntry,
 * NetTableMethods, CalcClientLimit and LogWriter are reached through Field, Call and reflection.
 * OrderBookTests instead works the shared MarketFixture window and its order book grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Client_New;
using Client_New.AppClass;
using ClientInterface;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;
using TradingServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Orders through the client's own main window handlers, order entry and table methods, logged on as U1 to an
    /// in-process trading-server stand-in on free ports.
    /// </summary>
    public class OrderTests : IDisposable
    {
        private readonly Server server;
        private readonly frmMain main;
        /// <summary>
        /// Filled by the OnOrderUpdate handler, which may run on another thread, so every read and
        /// write locks the list.
        /// </summary>
        private readonly List<CTSPackets.OrderRequest> updates = new List<CTSPackets.OrderRequest>();

        /// <summary>
        /// Every static helper goes through AppGlobal.CTSClient, so Send, Contract and BookRow act
        /// on whichever client is current, including the fixture's client in OrderBookTests.
        /// </summary>
        private static CTSClient Client { get { return AppGlobal.CTSClient; } }

        public OrderTests()
        {
            // Port arguments of 0; the ports actually used are read back from BroadcastPort and
            // InteractivePort.
            server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "server.xml"), 0, 0);
            server.Start();
            main = new frmMain();
            // Preferences and the order dictionary are static, so they are reset here to keep an
            // earlier test's orders out of this one.
            AppGlobal.PS = new NewPrefrence();
            AppGlobal.dctOrdPacket.Clear();
            // Must be in place before Connect is called below.
            AppGlobal.AppSettings.TCPBroadcastIP = "127.0.0.1";
            AppGlobal.AppSettings.TCPBroadcastPort = server.BroadcastPort;
            // Subscribed after the main window, so the book is updated when this sees the message.
            Client.OnOrderUpdate += o => { lock (updates) updates.Add(o); };
            int downloads = 0;
            // Counts only the final part of each download; for example, a 3-part download counts
            // once, at CurrPart 2. Interlocked is used because the handler may run off this
            // thread.
            Client.OnDownLoadNotification += d => { if (d.CurrPart == d.NoOfParts - 1) Interlocked.Increment(ref downloads); };
            Client.Connect("U1", "pass1", "", "127.0.0.1", server.InteractivePort, 1, 0, 0);
            // The constructor itself fails the test if logon does not finish within the wait
            // limit.
            WaitFor(() => downloads >= 4 && Client.MarketStatus == 1, "logon, downloads and market status");
        }

        public void Dispose()
        {
            // Forms held in static AppGlobal fields are closed before the main window is disposed
            // and the server stopped, since the next test builds a new frmMain.
            if (AppGlobal.frmOrderEntry != null)
                AppGlobal.frmOrderEntry.Close();
            if (AppGlobal.FrmMessage != null)
                AppGlobal.FrmMessage.Close();
            main.Dispose();
            server.Stop();
        }

        /// <summary>Waits up to 10 s, pumping messages in case a handler marshals to this thread.</summary>
        private static void WaitFor(Func<bool> done, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                // Asserting inside the loop turns a timeout into a failure that names what was
                // awaited, instead of a hang.
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                // Without DoEvents, a handler that marshals onto this thread could never run, and
                // the wait would never finish.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private CTSPackets.OrderRequest Update(short code, long intOrderNo)
        {
            // When nothing matches, the returned packet's TransCode is compared with code, so the
            // loop goes on until a real packet arrives; Last picks the newest of several matches.
            CTSPackets.OrderRequest found = new CTSPackets.OrderRequest();
            WaitFor(() => { lock (updates) { found = updates.LastOrDefault(o => o.MsgHeader.TransCode == code && o.IntOrderNo == intOrderNo); } return found.MsgHeader.TransCode == code; }, code + " for order " + intOrderNo);
            return found;
        }

        /// <summary>
        /// Re-reads the first RELIANCE row of the Bse table on every access; indexing with [0]
        /// throws if the downloads lack that symbol.
        /// </summary>
        internal static DataRow Contract { get { return Client.DsContract.Tables["Bse"].Select("Symbol = 'RELIANCE'")[0]; } }

        /// <summary>Sends a fresh RELIANCE order as order entry builds it; price in rupees.</summary>
        internal static long Send(CTSEnums.BuySell side, decimal price, int qty, decimal trigger = 0)
        {
            CTSPackets.OrderRequest order = new CTSPackets.OrderRequest();
            // Transaction code 151, with the marshalled size of the struct as the message length.
            order.MsgHeader = CTSUtils.GetHeader(151, Marshal.SizeOf(order));
            order.ExchangeId = (int)Client.ExchangeId;
            // Post-increment: the order takes the current number and the client moves on, which is
            // why tests read IntOrdNo before a submit to learn the next order's number.
            order.IntOrderNo = Client.IntOrdNo++;
            order.UniqueId = Client.UniqueID;
            order.LoginId = Client.UserID;
            order.LocationId = Client.LocationId;
            order.CtclId = Client.CtclID;
            order.MemberId = Client.MemberID;
            order.ContractInfo.TokenNo = Convert.ToInt32(Contract["TokenNo"]);
            order.ContractInfo.Symbol = Contract["Symbol"].ToString();
            order.ContractInfo.InstrumentName = Contract["InstrumentName"].ToString();
            order.ContractInfo.ExpiryDate = CTSMethods.DateTimeToSecond(Convert.ToDateTime(Contract["ExpiryDate"]));
            // A nonzero trigger makes this a stop-loss order; for example, trigger 2450.5 gives
            // TriggerPrice 245050.
            order.BookType = (short)(trigger == 0 ? CTSEnums.BookType.RegularLotOrder : CTSEnums.BookType.StopLoss);
            order.TriggerPrice = (int)(trigger * 100);
            order.ValidityType = (short)CTSEnums.Validity.GoodTillDay;
            order.AccountType = (short)CTSEnums.AccountType.Pro;
            order.BuySell = (short)side;
            order.PriceDivisor = 100;
            // Prices travel as integers in paise with PriceDivisor 100, so 2500.35 becomes 250035;
            // the int cast drops any fraction smaller than a paisa.
            order.Price = (int)(price * 100);
            order.Qty = order.QtyRemaining = qty;
            order.AvgPrice = Convert.ToInt16(Contract["Multiplier"]);
            order.OrderStatus = 1;
            // Sent through the client's own GlobalFunctions path; the returned number is the key
            // used by Update, BookRow and dctOrdPacket.
            GlobalFunctions.SendOrderToManager(order, 0, 0);
            return order.IntOrderNo;
        }

        private static DataRow BookRow(long intOrderNo)
        {
            // Returns null while the order is not yet in the book, and throws if two rows share
            // the number.
            return Client.DtOrderBook.Select("IntOrderNo = " + intOrderNo).SingleOrDefault();
        }

        private static object Field(object target, string name)
        {
            // Finds instance fields of any visibility on the runtime type; a wrong name returns
            // null from GetField, and GetValue then throws NullReferenceException.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static object Call(object target, string name, params object[] args)
        {
            // Same lookup for methods; GetMethod throws AmbiguousMatchException if the name is
            // overloaded.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Opens order entry as F1 (buy) or F2 (sell) does; it picks the first contract and its close price.</summary>
        private frmOrderEntry OpenOrderEntry(string handler)
        {
            // Calls the private menu handler with the main window as sender.
            Call(main, handler, main, EventArgs.Empty);
            frmOrderEntry entry = AppGlobal.frmOrderEntry;
            Assert.NotNull(entry);
            // Waits for exactly one contract row in the panel, the state a plain submit expects; a
            // later test shows that several rows are refused.
            WaitFor(() => ((ContractPanel)Field(entry, "contractPanel1")).dtGetData != null && ((ContractPanel)Field(entry, "contractPanel1")).dtGetData.Rows.Count == 1, "a contract in order entry");
            return entry;
        }

        /// <summary>The lines LogWriter has written to today's log file, or to the error log.</summary>
        internal static string[] LogLines(string folderField = "LogFolder", string prefix = "Log_*")
        {
            // Reads a private static folder field of LogWriter and swaps backslashes for the
            // platform separator so the path also works outside Windows.
            string folder = ((string)typeof(LogWriter).GetField(folderField, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Replace('\\', Path.DirectorySeparatorChar);
            string[] files = Directory.GetFiles(folder, prefix);
            // Uses the most recently written matching file; with no file it returns an empty
            // array, so counts taken before and after an action compare only the lines added.
            return files.Length == 0 ? new string[0] : File.ReadAllLines(files.OrderBy(File.GetLastWriteTime).Last());
        }

        [Fact]
        public void BuyFromOrderEntryIsConfirmedWith152AndListedInTheOrderBook()
        {
            frmOrderEntry entry = OpenOrderEntry("tlsmibuy_Click");
            Assert.Equal(Color.LightSkyBlue, entry.BackColor);
            Assert.Equal("Buy Order", entry.Text);
            // Read before submit, expecting the handler to give this number to the new order.
            long intOrderNo = Client.IntOrdNo;
            Call(entry, "btnSubmit_Click", entry, EventArgs.Empty);

            // The confirmation's exchange order number must also appear in the order book row.
            CTSPackets.OrderRequest confirmed = Update(152, intOrderNo);
            Assert.Equal((short)CTSEnums.BuySell.Buy, confirmed.BuySell);
            DataRow row = BookRow(intOrderNo);
            Assert.NotNull(row);
            Assert.Equal(confirmed.ExchangeOrderNo, Convert.ToInt64(row["ExchangeOrderNo"]));
            Assert.Equal(CTSEnums.BuySell.Buy, (CTSEnums.BuySell)Convert.ToInt16(row["BuyorSell"]));
        }

        [Fact]
        public void SellOpensCoralOrderEntryAndSendsASell()
        {
            frmOrderEntry entry = OpenOrderEntry("tlsmisell_Click");
            Assert.Equal(Color.LightCoral, entry.BackColor);
            Assert.Equal("Sell Order", entry.Text);
            long intOrderNo = Client.IntOrdNo;
            Call(entry, "btnSubmit_Click", entry, EventArgs.Empty);

            Assert.Equal((short)CTSEnums.BuySell.Sell, Update(152, intOrderNo).BuySell);
            Assert.Equal(CTSEnums.BuySell.Sell, (CTSEnums.BuySell)Convert.ToInt16(BookRow(intOrderNo)["BuyorSell"]));
        }

        [Fact]
        public void OrderEntryRefusesQuantityZeroAndSeveralMatchingContracts()
        {
            frmOrderEntry entry = OpenOrderEntry("tlsmibuy_Click");
            long before = Client.IntOrdNo;
            // Current line count, so only lines written by this submit are searched.
            int logged = LogLines().Length;
            ((TextBox)Field(entry, "tbQty")).Text = "0";
            Call(entry, "btnSubmit_Click", entry, EventArgs.Empty);
            Assert.Contains(LogLines().Skip(logged), l => l.Contains(" >> Order Quantity Zero is Not allowed."));

            ((TextBox)Field(entry, "tbQty")).Text = "1";
            ContractPanel panel = (ContractPanel)Field(entry, "contractPanel1");
            // Copying the whole Bse table gives the panel several matching contracts, which submit
            // must refuse by logging their count; the double spaces in the expected text are part
            // of that log message.
            panel.dtGetData = Client.DsContract.Tables["Bse"].Copy();
            Assert.True(panel.dtGetData.Rows.Count > 1);
            logged = LogLines().Length;
            Call(entry, "btnSubmit_Click", entry, EventArgs.Empty);
            Assert.Contains(LogLines().Skip(logged), l => l.EndsWith(" >> Selected  Script  Count : " + panel.dtGetData.Rows.Count));

            // An unchanged IntOrdNo, and no updates after 300 ms, show that neither refused submit
            // sent anything.
            Assert.Equal(before, Client.IntOrdNo);
            Thread.Sleep(300);
            lock (updates) Assert.Empty(updates);
        }

        [Fact]
        public void OrderEntrySendsAFractionalStrikeScaled()
        {
            frmOrderEntry entry = OpenOrderEntry("tlsmibuy_Click");
            ContractPanel panel = (ContractPanel)Field(entry, "contractPanel1");
            DataTable option = panel.dtGetData.Copy();
            // Replaced with a decimal column so the row can hold 102.5.
            option.Columns.Remove("StrikePrice");
            option.Columns.Add("StrikePrice", typeof(decimal));
            option.Rows[0]["StrikePrice"] = 102.5m;
            panel.dtGetData = option;
            long intOrderNo = Client.IntOrdNo;
            Call(entry, "btnSubmit_Click", entry, EventArgs.Empty);
            // The strike is sent multiplied by 100: 102.5 becomes 10250.
            Assert.Equal(10250, Update(152, intOrderNo).ContractInfo.StrikePrice);
        }

        [Fact]
        public void OrderEntryOpenedOnAnExchangeWithEveryBookTypeOffersStopLoss()
        {
            // The first exchange of the list is one that takes every book type.
            DataTable bse = Client.DsContract.Tables["Bse"];
            DataTable mcx = bse.Copy();
            mcx.TableName = Convert.ToString(CTSEnums.ExchangeId.Mcx);
            // Removing Bse and adding it back puts the Mcx copy ahead of it in the table
            // collection, so Mcx is the first exchange order entry offers.
            Client.DsContract.Tables.Remove(bse);
            Client.DsContract.Tables.Add(mcx);
            Client.DsContract.Tables.Add(bse);
            try
            {
                frmOrderEntry entry = OpenOrderEntry("tlsmibuy_Click");
                Assert.Equal(mcx.TableName, ((ContractPanel)Field(entry, "contractPanel1")).cmbExchange.Text);
                string[] types = ((ComboBox)Field(entry, "cmbType")).Items.Cast<string>().ToArray();
                // Stop-loss must be the second type listed, and market orders must be offered too.
                Assert.Equal(Convert.ToString(CTSEnums.BookType.StopLoss), types[1]);
                Assert.Contains(Convert.ToString(CTSEnums.BookType.MarketOrder), types);
            }
            finally
            {
                // Only the copy is removed; Bse stays, now last in the collection.
                Client.DsContract.Tables.Remove(mcx);
            }
        }

        [Fact]
        public void OrderEntrySendsNothingWhenACheckThrowsOrTheModifiedOrderIsGone()
        {
            frmOrderEntry entry = OpenOrderEntry("tlsmibuy_Click");
            long before = Client.IntOrdNo;
            ContractPanel panel = (ContractPanel)Field(entry, "contractPanel1");
            // Copied first so the zero tick size does not touch the client's own contract table.
            panel.dtGetData = panel.dtGetData.Copy();
            panel.dtGetData.Rows[0]["TickSize"] = 0m;
            Call(entry, "btnSubmit_Click", entry, EventArgs.Empty);
            // An unchanged IntOrdNo shows the throwing check stopped the send.
            Assert.Equal(before, Client.IntOrdNo);

            panel.dtGetData.Rows[0]["TickSize"] = 0.05m;
            // The title and ModifyIntOrdNo make submit treat this as a modify of order 4321, which
            // dctOrdPacket does not hold because the constructor cleared it.
            entry.Text = "Modify Buy Order";
            entry.GetType().GetField("ModifyIntOrdNo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(entry, 4321);
            int errors = LogLines("ErrorFolder", "Error_*").Length;
            Call(entry, "btnSubmit_Click", entry, EventArgs.Empty);
            // The missing order must be handled without adding error-log lines and without
            // sending.
            Assert.Equal(errors, LogLines("ErrorFolder", "Error_*").Length);
            Thread.Sleep(300);
            lock (updates) Assert.Empty(updates);
        }

        [Fact]
        public void CrossingBuyReachesTheTradeBookAndTheNetPosition()
        {
            // Buying at the upper price band is expected to cross and trade at once.
            long intOrderNo = Send(CTSEnums.BuySell.Buy, Convert.ToDecimal(Contract["DprHigh"]), 3);
            Update(152, intOrderNo);
            // Net position must reach exactly one row; order-book QtyRemaining is awaited
            // separately at the end because it may update after the trade.
            WaitFor(() => Client.DtTradeBook.Select("IntOrderNo = " + intOrderNo).Length > 0 && Client.DtNetPosition.Rows.Count == 1, "trade and net position");

            Assert.Equal(3, Client.DtTradeBook.Select("IntOrderNo = " + intOrderNo).Sum(r => Convert.ToInt32(r["QtyTraded"])));
            DataRow net = Client.DtNetPosition.Rows[0];
            Assert.Equal(Convert.ToInt32(Contract["TokenNo"]), Convert.ToInt32(net["TokenNo"]));
            Assert.Equal(3, Convert.ToInt32(net["BuyQuantity"]));
            Assert.Equal(3, Convert.ToInt32(net["CFQuantity"]));
            WaitFor(() => Convert.ToInt32(BookRow(intOrderNo)["QtyRemaining"]) == 0, "order filled in the book");
        }

        [Fact]
        public void ModifyOfAConfirmedOrderSends161AndTheBookTakesTheNewPriceOn162()
        {
            long intOrderNo = Send(CTSEnums.BuySell.Buy, Convert.ToDecimal(Contract["DprLow"]), 1);
            Update(152, intOrderNo);
            // After confirmation, dctOrdPacket holds a ready 161 modify packet; a buy at DprLow
            // stays open, so it can still be modified.
            CTSPackets.OrderRequest modify = AppGlobal.dctOrdPacket[intOrderNo].OrderModifyPacket;
            Assert.Equal(161, modify.MsgHeader.TransCode);
            // Adding 100 paise is one rupee, so the book must show DprLow + 1 after the 162.
            modify.Price += 100;
            GlobalFunctions.SendOrderToManager(modify, 0, 0);

            Update(162, intOrderNo);
            Assert.Equal(Convert.ToDecimal(Contract["DprLow"]) + 1, Convert.ToDecimal(BookRow(intOrderNo)["Price"]));
        }

        [Fact]
        public void StopLossTriggerReachesTheBook()
        {
            bool triggered = false;
            Client.OnTriggerNotification += t => triggered = true;
            // A buy stop with its trigger at DprLow and its limit at DprHigh, so the trigger is
            // expected to be reached straight away.
            long intOrderNo = Send(CTSEnums.BuySell.Buy, Convert.ToDecimal(Contract["DprHigh"]), 1, Convert.ToDecimal(Contract["DprLow"]));
            Update(152, intOrderNo);
            WaitFor(() => triggered, "201");
            // Once triggered, the book row's BookType changes from StopLoss to RegularLotOrder.
            WaitFor(() => (CTSEnums.BookType)Convert.ToInt16(BookRow(intOrderNo)["BookType"]) == CTSEnums.BookType.RegularLotOrder, "the book shows the trigger");
        }

        [Fact]
        public void CancelOfAConfirmedOrderSends166AndTheBookShowsItCancelledOn167()
        {
            // A sell at the upper band stays open, so the cancel finds it still NEW.
            long intOrderNo = Send(CTSEnums.BuySell.Sell, Convert.ToDecimal(Contract["DprHigh"]), 1);
            Update(152, intOrderNo);
            Assert.Equal(CTSEnums.OrderStatus.NEW, (CTSEnums.OrderStatus)Convert.ToInt16(BookRow(intOrderNo)["OrderStatus"]));
            CTSPackets.OrderRequest cancel = AppGlobal.dctOrdPacket[intOrderNo].OrderCancelpacket;
            Assert.Equal(166, cancel.MsgHeader.TransCode);
            GlobalFunctions.SendOrderToManager(cancel, 0, 0);

            Update(167, intOrderNo);
            Assert.Equal(CTSEnums.OrderStatus.ECancelled, (CTSEnums.OrderStatus)Convert.ToInt16(BookRow(intOrderNo)["OrderStatus"]));
            // The cancel confirmation removes the order's packets from dctOrdPacket.
            Assert.False(AppGlobal.dctOrdPacket.ContainsKey(intOrderNo));
        }

        [Fact]
        public void NetPositionAddsBuyAndSellTradesOfOneContract()
        {
            // InsertNet is private and static; trades are fed to it directly, with no server.
            MethodInfo insertNet = typeof(NetTableMethods).GetMethod("InsertNet", BindingFlags.Static | BindingFlags.NonPublic);
            // Buy 4 at 10000 paise and sell 1 at 11000, with divisor 100 and AvgPrice 1, give
            // BuyAmount 4 × 100 = 400, SellAmount 110, NetQuantity 4 − 1 = 3 and BuyAvg 400 / 4 =
            // 100.
            foreach (var fill in new[] { new { Side = CTSEnums.BuySell.Buy, Qty = 4, Price = 10000 }, new { Side = CTSEnums.BuySell.Sell, Qty = 1, Price = 11000 } })
            {
                CTSPackets.TradeConfirmation trade = new CTSPackets.TradeConfirmation();
                trade.ExchangeId = (int)Client.ExchangeId;
                trade.MemberId = "M001";
                trade.CtclId = "C001";
                trade.LocationID = "LOC01";
                trade.ContractInfo.TokenNo = 777;
                trade.ContractInfo.Symbol = "TEST";
                trade.BuySell = (short)fill.Side;
                trade.QtyTraded = fill.Qty;
                trade.TradePrice = fill.Price;
                trade.PriceDivisor = 100;
                trade.AvgPrice = 1;
                insertNet.Invoke(null, new object[] { trade });
            }
            DataRow net = Client.DtNetPosition.Select("TokenNo = 777").Single();
            Assert.Equal(4, Convert.ToInt32(net["BuyQuantity"]));
            Assert.Equal(1, Convert.ToInt32(net["SellQuantity"]));
            Assert.Equal(400m, Convert.ToDecimal(net["BuyAmount"]));
            Assert.Equal(110m, Convert.ToDecimal(net["SellAmount"]));
            Assert.Equal(3, Convert.ToInt32(net["NetQuantity"]));
            Assert.Equal(3, Convert.ToInt32(net["CFQuantity"]));
            Assert.Equal(100m, Convert.ToDecimal(net["BuyAvg"]));

            // An update of the contract's parameter replaces its commission.
            CTSPackets.Parameter parameter = new CTSPackets.Parameter { MemberID = "M001", CtclID = "C001", LocationID = "LOC01", TokenNo = 777, Commission = 1, Operation = (short)OperationType.Add };
            // Added with commission 1 and then updated to 2 through the private IUDParameter of
            // frmMain; the net row must show 2 afterwards.
            Call(main, "IUDParameter", parameter);
            parameter.Commission = 2;
            parameter.Operation = (short)OperationType.Update;
            Call(main, "IUDParameter", parameter);
            // Removes the entry by its key (member, CTCL, location and token joined with '|') so
            // later tests see no leftover parameter.
            AppGlobal.dctParametersRef.Remove("M001|C001|LOC01|777");
            Assert.Equal(2m, Convert.ToDecimal(net["Commision"]));

            // Beside a per-contract limit, the all-contract totals are summed afresh on each recompute.
            bool added = !AppGlobal.dctClientLimit.ContainsKey(777);
            // A limit for 777 is created only if absent and removed afterwards, so an existing
            // entry is left as it was.
            if (added)
                AppGlobal.dctClientLimit[777] = new StrClientLimit { TokenNo = 777 };
            if (!AppGlobal.dctClientLimit.ContainsKey(-1))
                AppGlobal.dctClientLimit[-1] = new StrClientLimit { TokenNo = -1 };
            MethodInfo calculate = typeof(CalcClientLimit).GetMethod("CalculateParameter", BindingFlags.Static | BindingFlags.NonPublic);
            // Run twice: if the totals were added to rather than rebuilt, the second pass would
            // double them and the sums below would fail.
            calculate.Invoke(null, new object[] { -1 });
            calculate.Invoke(null, new object[] { -1 });
            if (added)
                AppGlobal.dctClientLimit.Remove(777);
            // The totals of entry -1 must equal the sums over every net-position row.
            Assert.Equal(Client.DtNetPosition.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["BuyAmount"])), AppGlobal.dctClientLimit[-1].BuyTurnOver);
            Assert.Equal(Client.DtNetPosition.Rows.Cast<DataRow>().Sum(r => Convert.ToInt32(r["SellQuantity"])), AppGlobal.dctClientLimit[-1].SellTradedQuantity);
        }

        [Fact]
        public void OrderConfirmKeepsModifyAndCancelPacketsAndTradesLeaveTheOpenQuantity()
        {
            CTSPackets.OrderRequest order = new CTSPackets.OrderRequest();
            order.MsgHeader = CTSUtils.GetHeader(152, Marshal.SizeOf(order));
            order.IntOrderNo = 901;
            order.ExchangeOrderNo = 5551;
            order.Qty = order.QtyRemaining = 5;
            // Stored before OrderConfirm is called, with no network involved.
            AppGlobal.dctOrdPacket[901] = new OrderReference { OrderPacket = order };
            AppGlobal.OrderConfirm(order);

            // Confirmation keeps the 152 packet and derives 161 modify and 166 cancel packets,
            // both carrying exchange order 5551.
            OrderReference kept = AppGlobal.dctOrdPacket[901];
            Assert.Equal(152, kept.OrderPacket.MsgHeader.TransCode);
            Assert.Equal(161, kept.OrderModifyPacket.MsgHeader.TransCode);
            Assert.Equal(166, kept.OrderCancelpacket.MsgHeader.TransCode);
            Assert.Equal(5551L, kept.OrderModifyPacket.ExchangeOrderNo);
            Assert.Equal(5551L, kept.OrderCancelpacket.ExchangeOrderNo);

            CTSPackets.TradeConfirmation trade = new CTSPackets.TradeConfirmation();
            trade.IntOrderNo = 901;
            trade.QtyRemaining = 2;
            trade.QtyTradedTotal = 3;
            // With 3 of 5 filled, QtyRemaining 2 must reach the modify packet and QtyTradedTotal 3
            // the cancel packet's QtyTraded.
            AppGlobal.OrderTrade(trade);
            Assert.Equal(2, AppGlobal.dctOrdPacket[901].OrderModifyPacket.QtyRemaining);
            Assert.Equal(3, AppGlobal.dctOrdPacket[901].OrderCancelpacket.QtyTraded);
        }
    }

    /// <summary>The order book window of the shown main window, as the user works it.</summary>
    public class OrderBookTests : IClassFixture<MarketFixture>
    {
        /// <summary>
        /// One fixture serves the whole class, so the book and its totals persist between tests,
        /// and each test tracks only its own order numbers.
        /// </summary>
        private readonly MarketFixture f;

        public OrderBookTests(MarketFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void CancelWithDeleteDropsTheRowAndItsTotalFromTheNewBook()
        {
            f.Click("TlsmiorderBook");
            frmOrderBook book = AppGlobal.frmOrderBook;
            DataGridView grid = MarketFixture.Field<DataGridView>(book, "dgvOrderBook");
            ToolStripItem sellQty = MarketFixture.Field<ToolStripItem>(book, "tlsl_SellOrderQty");
            int errors = OrderTests.LogLines("ErrorFolder", "Error_*").Length;
            // Send goes through AppGlobal.CTSClient, which here is the fixture's logged-on client.
            long intOrderNo = OrderTests.Send(CTSEnums.BuySell.Sell, Convert.ToDecimal(OrderTests.Contract["DprHigh"]), 7);
            f.Wait(() => grid.Rows.Count == 1 && sellQty.Text == "7" && AppGlobal.dctOrdPacket.ContainsKey(intOrderNo));
            // The current cell marks the row the key handler acts on.
            grid.CurrentCell = grid["Symbol", 0];
            // The private KeyDown handler is called inside Confirming, which answers the
            // confirmation prompt.
            MarketFixture.Confirming(() => typeof(frmOrderBook).GetMethod("dgvOrderBook_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(book, new object[] { grid, new KeyEventArgs(Keys.Delete) }));
            f.Wait(() => grid.Rows.Count == 0 && sellQty.Text == "0");
            // A further 300 ms of message pumping gives late handlers time to log errors before
            // the error log is counted again.
            MarketFixture.Pump(() => false, 300);
            Assert.Equal(errors, OrderTests.LogLines("ErrorFolder", "Error_*").Length);
        }

        private static bool New(long intOrderNo)
        {
            // Reads status from the client table rather than the grid; indexing with [0] throws if
            // the order is absent.
            return Convert.ToInt16(AppGlobal.CTSClient.DtOrderBook.Select("IntOrderNo = " + intOrderNo)[0]["OrderStatus"]) == (short)CTSEnums.OrderStatus.NEW;
        }

        /// <summary>Selects the order's row and presses a key in the book, answering Yes.</summary>
        private static void Press(frmOrderBook book, DataGridView grid, long intOrderNo, Keys key)
        {
            // The row is found by IntOrderNo, since grid order need not follow sending order.
            grid.CurrentCell = grid["Symbol", MarketFixture.Row(grid, "IntOrderNo", intOrderNo)];
            MarketFixture.Confirming(() => typeof(frmOrderBook).GetMethod("dgvOrderBook_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(book, new object[] { grid, new KeyEventArgs(key) }));
        }

        [Fact]
        public void KeyCCancelsTheSelectedLowerRowNotTheFirstRow()
        {
            f.Click("TlsmiorderBook");
            frmOrderBook book = AppGlobal.frmOrderBook;
            DataGridView grid = MarketFixture.Field<DataGridView>(book, "dgvOrderBook");
            decimal high = Convert.ToDecimal(OrderTests.Contract["DprHigh"]);
            long first = OrderTests.Send(CTSEnums.BuySell.Sell, high, 3), second = OrderTests.Send(CTSEnums.BuySell.Sell, high, 4);
            f.Wait(() => MarketFixture.Row(grid, "IntOrderNo", first) >= 0 && MarketFixture.Row(grid, "IntOrderNo", second) >= 0 && AppGlobal.dctOrdPacket.ContainsKey(first) && AppGlobal.dctOrdPacket.ContainsKey(second));
            // Picks whichever order sits lower in the grid, so the test shows the handler uses the
            // selected row and not row 0.
            long lower = MarketFixture.Row(grid, "IntOrderNo", first) > MarketFixture.Row(grid, "IntOrderNo", second) ? first : second, upper = lower == first ? second : first;
            Press(book, grid, lower, Keys.C);
            f.Wait(() => !New(lower));
            Assert.True(New(upper));
            Press(book, grid, upper, Keys.C);
            f.Wait(() => !New(upper));
            book.Close();
        }

        [Fact]
        public void BookClosedAndReopenedFollowsACancel()
        {
            f.Click("TlsmiorderBook");
            // Closing and reopening first checks that a rebuilt book still follows later updates.
            AppGlobal.frmOrderBook.Close();
            f.Click("TlsmiorderBook");
            frmOrderBook book = AppGlobal.frmOrderBook;
            DataGridView grid = MarketFixture.Field<DataGridView>(book, "dgvOrderBook");
            ToolStripItem sellQty = MarketFixture.Field<ToolStripItem>(book, "tlsl_SellOrderQty");
            long order = OrderTests.Send(CTSEnums.BuySell.Sell, Convert.ToDecimal(OrderTests.Contract["DprHigh"]), 6);
            f.Wait(() => MarketFixture.Row(grid, "IntOrderNo", order) >= 0 && sellQty.Text == "6" && AppGlobal.dctOrdPacket.ContainsKey(order));
            Press(book, grid, order, Keys.C);
            // The cancelled order must leave this grid, and the sell total must fall back to 0.
            f.Wait(() => MarketFixture.Row(grid, "IntOrderNo", order) < 0 && sellQty.Text == "0");
            book.Close();
        }

        [Fact]
        public void TradeBookFromTheOrderBookKeepsTheOrderFilterWhileTheWatchHasARow()
        {
            // Remembered so the watch is closed at the end only if this test opened it.
            bool watchOpen = AppGlobal.frmMarketWatch != null;
            f.Click("tlsmimarketWatch");
            DataGridView watch = MarketFixture.Field<DataGridView>(AppGlobal.frmMarketWatch, "dgvPortFolio");
            // RELIANCE is added through the panel only if missing, and then deleted again at the
            // end.
            bool added = MarketFixture.Row(watch, "Symbol", "RELIANCE") < 0;
            if (added)
            {
                ContractPanel panel = MarketFixture.Field<ContractPanel>(AppGlobal.frmMarketWatch, "contractPanel1");
                panel.cmbExchange.Text = "Bse";
                panel.cmbSymbol.Text = "RELIANCE";
                panel.btnAdd.PerformClick();
            }
            f.Wait(() => MarketFixture.Row(watch, "Symbol", "RELIANCE") >= 0);
            watch.CurrentCell = watch["Symbol", MarketFixture.Row(watch, "Symbol", "RELIANCE")];
            f.Click("TlsmiorderBook");
            frmOrderBook book = AppGlobal.frmOrderBook;
            DataGridView grid = MarketFixture.Field<DataGridView>(book, "dgvOrderBook");
            long order = OrderTests.Send(CTSEnums.BuySell.Sell, Convert.ToDecimal(OrderTests.Contract["DprHigh"]), 5);
            f.Wait(() => MarketFixture.Row(grid, "IntOrderNo", order) >= 0 && AppGlobal.dctOrdPacket.ContainsKey(order));
            // The order row is selected before the trade book is created, so the trade book can
            // take its filter from that row.
            grid.CurrentCell = grid["Symbol", MarketFixture.Row(grid, "IntOrderNo", order)];
            if (AppGlobal.frmTradeBook != null)
                AppGlobal.frmTradeBook.Close();
            // A trade book restored with the workspace is only loaded, with no menu filter after it.
            AppGlobal.frmTradeBook = new frmTradeBook();
            // Shown in the main dock panel as a document.
            AppGlobal.frmTradeBook.Show(MarketFixture.Field<WeifenLuo.WinFormsUI.Docking.DockPanel>(f.Main, "dockMain"), WeifenLuo.WinFormsUI.Docking.DockState.Document);
            MarketFixture.Pump(() => false, 300);
            // The filter quotes the order number as a string, for example IntOrderNo = '42'.
            Assert.Equal("IntOrderNo = '" + order + "'", AppGlobal.CTSClient.DtTradeBook.DefaultView.RowFilter);
            AppGlobal.frmTradeBook.Close();
            // Cancels the order so it does not stay open in the shared book.
            Press(book, grid, order, Keys.C);
            f.Wait(() => !New(order));
            book.Close();
            if (added)
            {
                watch.CurrentCell = watch["Symbol", MarketFixture.Row(watch, "Symbol", "RELIANCE")];
                // Deletes the watch row this test added, answering the confirmation.
                MarketFixture.Confirming(() => typeof(frmMarketWatch).GetMethod("dgvPortFolio_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(AppGlobal.frmMarketWatch, new object[] { watch, new KeyEventArgs(Keys.Delete) }));
            }
            if (!watchOpen)
                AppGlobal.frmMarketWatch.Close();
        }
    }
}
