/*
 * Runs end-to-end logons and order flow between CTSClient and the Server class loaded from
 * Data/server.xml. The constructor starts a new Server for each test and Dispose stops it, so each
 * test begins from the data file. Logon connects a fresh client to server.InteractivePort and
 * waits for the logon response. When the response's error code is 0, it also waits for the last
 * part of all four downloads. The tests then inspect the loaded tables, a refused password, and a
 * crossing order that is confirmed and then traded.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ClientInterface;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;
using TradingServer;
using Xunit;

// CTSClient builds its login packet in static CTSUtils fields, so logons must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives the real CTSClient against the trading-server stand-in on free loopback ports.</summary>
    public class ServerTests : IDisposable
    {
        private readonly Server server;

        public ServerTests()
        {
            server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "server.xml"), 0, 0);
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>Logs on with a fresh client and waits for the 121 and, if it succeeds, the four downloads.</summary>
        private CTSClient Logon(string user, string password, out CTSPackets.LogonResponse response)
        {
            CTSClient client = new CTSClient();
            // If no logon response arrives, the default response stays in place and the wait
            // assert below fails first.
            CTSPackets.LogonResponse received = new CTSPackets.LogonResponse();
            ManualResetEvent logon = new ManualResetEvent(false);
            CountdownEvent files = new CountdownEvent(4);
            client.OnLogOnResponse += r => { received = r; logon.Set(); };
            // Only the last part of a file counts, so a file sent in 3 parts signals once, at
            // CurrPart 2. The CurrentCount check stops a fifth signal, which CountdownEvent would
            // reject with an exception.
            client.OnDownLoadNotification += d => { if (d.CurrPart == d.NoOfParts - 1 && files.CurrentCount > 0) files.Signal(); };
            client.Connect(user, password, "", "127.0.0.1", server.InteractivePort, 1, 0, 0);
            Assert.True(logon.WaitOne(10000), "no 121");
            // Downloads are waited for only after a successful logon, because a refused logon is
            // not expected to send them.
            if (received.MsgHeader.ErrorCode == 0)
                Assert.True(files.Wait(10000), "downloads incomplete");
            response = received;
            return client;
        }

        [Fact]
        public void GoodLogonLoadsTheFourTables()
        {
            CTSPackets.LogonResponse response;
            CTSClient client = Logon("U1", "pass1", out response);
            Assert.Equal(0, response.MsgHeader.ErrorCode);
            Assert.Equal("U1", client.UserID);
            // These minimums depend on the orders and contracts that the server loads for this
            // user.
            Assert.True(response.LastOrderNo >= 3);
            // Contract tables are named after the ExchangeId enum member that matches
            // ExchangesAllowed.
            DataTable contracts = client.DsContract.Tables[((CTSEnums.ExchangeId)response.ExchangesAllowed).ToString()];
            Assert.NotNull(contracts);
            Assert.True(contracts.Rows.Count >= 3);
            Assert.NotNull(client.DtOrderBook);
            Assert.NotNull(client.DtTradeBook);
            Assert.NotNull(client.DtNetPosition);
            Assert.True(client.DtOrderBook.Rows.Count >= 1);
        }

        [Fact]
        public void WrongPasswordIsRefusedWith116()
        {
            CTSPackets.LogonResponse response;
            Logon("U2", "wrong", out response);
            Assert.Equal((short)CTSEnums.ValidationErrorCode.PasswordMismatch, response.MsgHeader.ErrorCode);
        }

        [Fact]
        public void CrossingOrderIsConfirmedThenTraded()
        {
            CTSPackets.LogonResponse response;
            CTSClient client = Logon("U2", "pass2", out response);
            // The first contract row of the allowed exchange supplies the token, symbol, price
            // band and multiplier.
            DataRow contract = client.DsContract.Tables[((CTSEnums.ExchangeId)response.ExchangesAllowed).ToString()].Rows[0];
            CTSPackets.OrderRequest confirmed = new CTSPackets.OrderRequest();
            CTSPackets.TradeConfirmation trade = new CTSPackets.TradeConfirmation();
            ManualResetEvent gotOrder = new ManualResetEvent(false);
            ManualResetEvent gotTrade = new ManualResetEvent(false);
            client.OnOrderUpdate += o => { confirmed = o; gotOrder.Set(); };
            client.OnTradeRecive += t => { trade = t; gotTrade.Set(); };

            // A buy at the top of the price band crosses any ask inside it.
            CTSPackets.OrderRequest order = new CTSPackets.OrderRequest();
            order.MsgHeader = CTSUtils.GetHeader(151, Marshal.SizeOf(order));
            order.ExchangeId = response.ExchangesAllowed;
            // The order carries the internal order number, unique id and login of the logged-on
            // client.
            order.IntOrderNo = client.IntOrdNo;
            order.UniqueId = client.UniqueID;
            order.LoginId = client.UserID;
            order.ContractInfo.TokenNo = Convert.ToInt32(contract["TokenNo"]);
            order.ContractInfo.Symbol = contract["Symbol"].ToString();
            order.BookType = (short)CTSEnums.BookType.RegularLotOrder;
            order.ValidityType = (short)CTSEnums.Validity.GoodTillDay;
            order.BuySell = (short)CTSEnums.BuySell.Buy;
            order.PriceDivisor = 100;
            // Prices travel as integers scaled by PriceDivisor: a DprHigh of 105.25 becomes 10525,
            // and the int cast truncates any further decimals.
            order.Price = (int)(Convert.ToDecimal(contract["DprHigh"]) * 100);
            order.Qty = order.QtyRemaining = 2;
            order.AccountType = (short)CTSEnums.AccountType.Client;
            order.AvgPrice = Convert.ToInt16(contract["Multiplier"]);
            order.OrderStatus = 1;
            client.SendData(CTSUtils.StructureToByte(order, Marshal.SizeOf(order)));

            Assert.True(gotOrder.WaitOne(10000), "no order update");
            // The update must carry code 152 and a nonzero exchange order number before the trade
            // is checked.
            Assert.Equal(152, confirmed.MsgHeader.TransCode);
            Assert.NotEqual(0L, confirmed.ExchangeOrderNo);
            Assert.True(gotTrade.WaitOne(10000), "no trade");
            // The trade must refer to the confirmed order and fill the full quantity of 2 at once,
            // leaving none remaining.
            Assert.Equal(confirmed.ExchangeOrderNo, trade.ExchangeOrderNo);
            Assert.Equal(2, trade.QtyTraded);
            Assert.Equal(0, trade.QtyRemaining);
            // A buy may fill at or below its limit, and the trade keeps the same divisor of 100.
            Assert.True(trade.TradePrice <= order.Price && trade.PriceDivisor == 100);
        }
    }
}
