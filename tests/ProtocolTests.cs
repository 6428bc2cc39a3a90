/*
 * Tests the client protocol layer against loopback peers. CTSClient connects to a plain
 * TcpListener that writes ZipUnZip-compressed packets, and the tests check logon and download
 * handling, error texts, struct sizes and the logoff packets in static CTSUtils fields. The rest
 * drives the socket classes directly: SocketList bookkeeping, TcpScoket through the Listener
 * helper, and UdpSocket and UdpSocketData multicast. Accepted TcpScoket states are queued in
 * BlockingCollectionOfStates, and peer shutdowns are detected by Closed. Tests that change a
 * static value restore it in a finally block.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using ClientInterface;
using ClientInterface.Communication;
using ClientInterface.CTSCommon;
using ClientInterface.WELVANIXConst;
using ClientInterface.ZALVIVEL;
using Communication;
using Xunit;

namespace Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void LogonResponseFramedByZipUnZipReachesTheLogonEvent()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the
            // client to dial.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            CTSClient client = new CTSClient();
            CTSPackets.LogonResponse? received = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // If no logon response is raised, received stays null and the .Value read below
            // throws.
            client.OnLogOnResponse += r => { received = r; done.Set(); };
            client.Connect("U1", "pw", "", "127.0.0.1", port, 1, 0, 0);
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                CTSPackets.LogonResponse response = new CTSPackets.LogonResponse();
                // The marshalled size goes into the header and also bounds StructureToByte, so the
                // header length and the payload agree.
                int size = Marshal.SizeOf(response);
                response.MsgHeader = CTSUtils.GetHeader(121, size);
                response.ClientId = "U1";
                response.LastOrderNo = 41;
                // The peer writes the same compressed framing that the client is expected to undo
                // on receipt.
                byte[] frame = new ZipUnZip().DataCompress(CTSUtils.StructureToByte(response, size));
                // Split the frame in two sends: the receive path must wait for the whole frame.
                peer.GetStream().Write(frame, 0, 3);
                // The pause keeps the first 3 bytes a separate arrival instead of letting both
                // writes run together.
                Thread.Sleep(100);
                peer.GetStream().Write(frame, 3, frame.Length - 3);
                Assert.True(done.WaitOne(5000));
            }
            listener.Stop();
            Assert.Equal("U1", received.Value.ClientId);
            // A LastOrderNo of 41 in the response should leave the client's next internal order
            // number at 42, one past it.
            Assert.Equal(42, client.IntOrdNo);
        }

        [Fact]
        public void ErrorMessagesForKnownAndUnknownCodes()
        {
            Assert.Contains("New Password Updated Successfully", CTSUtils.ErrorMessage((short)CTSEnums.ValidationErrorCode.ChangePasswordSuccess));
            Assert.Contains("Password Mismatch", CTSUtils.ErrorMessage(116));
            Assert.Equal("Market is Closed", CTSUtils.ExchErrorMessage(401).Trim());
            // An unlisted exchange code yields blank text after trimming, not an exception.
            Assert.Equal("", CTSUtils.ExchErrorMessage(999).Trim());
        }

        [Fact]
        public void WireStructSizes()
        {
            // These sizes pin the marshalled layout, so adding, resizing or repacking a field in
            // any of these structs changes them.
            Assert.Equal(275, Marshal.SizeOf(typeof(CTSPackets.OrderRequest)));
            Assert.Equal(1072, Marshal.SizeOf(typeof(CTSPackets.DownLoadData)));
            Assert.Equal(240, Marshal.SizeOf(typeof(CTSBcastPackets.MarketPicture)));
        }

        [Fact]
        public void LogoffPacketsAreHeartbeatSizedAndShortDatesKeepTheYear()
        {
            // GenerateDefaultPack fills the static LogoffRequest and LogoffResponse arrays read
            // below, so it must run first.
            CTSUtils.GenerateDefaultPack();
            int size = Marshal.SizeOf(typeof(CTSPackets.HeartBeat));
            Assert.Equal(size, CTSUtils.LogoffRequest.Length);
            // The Int16 at byte offset 2 of the response is expected to hold the packet length,
            // here the HeartBeat size.
            Assert.Equal(size, BitConverter.ToInt16(CTSUtils.LogoffResponse, 2));
            // Invariant culture keeps the month abbreviation in English: 5 January 2026 formats as
            // 05-Jan-26, with a two-digit year.
            Assert.Equal("05-Jan-26", new DateTime(2026, 1, 5).ToString(ClientConstant.dateddMMMYY, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DownloadsEndingInAnErrorStillRebuildTheContractTables()
        {
            // Use.xml stands for a contract file kept from an earlier day; ReadContractFile loads
            // it because this logon does not allow Use.
            string downloads = Path.Combine(System.Windows.Forms.Application.StartupPath, "Downloads");
            Directory.CreateDirectory(downloads);
            string kept = Path.Combine(downloads, "Use.xml");
            DataTable use = new DataTable("Use");
            use.Columns.Add("Symbol");
            use.Rows.Add("KEPT");
            // WriteSchema stores the column definition with the row, so the table reads back with
            // its Symbol column.
            use.WriteXml(kept, XmlWriteMode.WriteSchema);
            // ExchangeId is static and shared by every CTSClient, so the old value is kept here
            // and restored in finally.
            CTSEnums.ExchangeId before = CTSUtils.ExchangeId;
            CTSUtils.ExchangeId = CTSEnums.ExchangeId.Use;
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                CTSClient client = new CTSClient();
                // Each download notification signals once, and all four packets below must raise
                // one within the 5 s wait.
                CountdownEvent files = new CountdownEvent(4);
                client.OnDownLoadNotification += d => files.Signal();
                client.Connect("U1", "pw", "", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 1, 0, 0);
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    ZipUnZip zip = new ZipUnZip();
                    CTSPackets.LogonResponse response = new CTSPackets.LogonResponse();
                    response.MsgHeader = CTSUtils.GetHeader(121, Marshal.SizeOf(response));
                    response.ExchangesAllowed = (int)CTSEnums.ExchangeId.Bse;
                    byte[] frame = zip.DataCompress(CTSUtils.StructureToByte(response, Marshal.SizeOf(response)));
                    peer.GetStream().Write(frame, 0, frame.Length);
                    // Three files that carry nothing, then the last one fails on the server.
                    for (int i = 0; i < 4; i++)
                    {
                        CTSPackets.DownLoadData part = new CTSPackets.DownLoadData();
                        part.MsgHeader = CTSUtils.GetHeader(133, Marshal.SizeOf(part));
                        part.MsgHeader.ErrorCode = (short)(i == 3 ? 116 : 0);
                        part.NoOfParts = 1;
                        part.FileName = "";
                        part.Data = new byte[1024];
                        frame = zip.DataCompress(CTSUtils.StructureToByte(part, Marshal.SizeOf(part)));
                        peer.GetStream().Write(frame, 0, frame.Length);
                    }
                    Assert.True(files.Wait(5000), "downloads not seen");
                    // The table may be built after the last notification, so the test polls up to
                    // 50 × 100 ms, about 5 s.
                    for (int wait = 0; wait < 50 && client.DsContract.Tables["Use"] == null; wait++)
                        Thread.Sleep(100);
                }
                Assert.NotNull(client.DsContract.Tables["Use"]);
            }
            finally
            {
                listener.Stop();
                CTSUtils.ExchangeId = before;
                File.Delete(kept);
            }
        }

        [Fact]
        public void SocketListClosesByStoredIndexAfterAnEarlierRemoval()
        {
            SocketList list = new SocketList();
            SockState first = new SockState(), second = new SockState(), third = new SockState();
            list.AddSocket(ref first);
            list.AddSocket(ref second);
            list.AddSocket(ref third);
            // Closing first removes an earlier entry. Third is then closed by the StateIndex it
            // got when added, and that index must still find third, not second.
            list.CloseSocket(ref first);
            list.CloseSocket(third.StateIndex);
            Assert.False(list.IsSocketLive(ref third));
            Assert.True(list.IsSocketLive(ref second));
            // Only second is left after the two closes.
            Assert.Single(list.SockList);
        }

        /// <summary>A TcpScoket listening on a free loopback port, with its accepted clients.</summary>
        private static TcpScoket Listener(int maximum, BlockingCollectionOfStates accepted, out int port)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // The probe gives up the port at once so that TcpScoket can bind it.
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            TcpScoket server = new TcpScoket();
            // Accepted states go into the blocking collection, so the test thread can take them in
            // arrival order with Next.
            server.OnAccept += s => accepted.Add(s);
            server.Listen("127.0.0.1", port, maximum);
            return server;
        }

        private class BlockingCollectionOfStates : System.Collections.Concurrent.BlockingCollection<SockState>
        {
            public SockState Next()
            {
                SockState state;
                // Next waits up to 5 s for an accepted state and fails the test with "no accept"
                // otherwise.
                Assert.True(TryTake(out state, 5000), "no accept");
                return state;
            }
        }

        /// <summary>True when the peer's side was closed: a read gives 0 or a reset.</summary>
        private static bool Closed(TcpClient peer)
        {
            // Without a timeout, a read on a still-open, silent socket would block forever.
            peer.ReceiveTimeout = 3000;
            try { return peer.GetStream().Read(new byte[16], 0, 16) == 0; }
            catch (IOException ex)
            {
                SocketException se = ex.InnerException as SocketException;
                // A timeout or WouldBlock means the connection is still open. Any other socket
                // error, such as a reset, counts as closed, and so does an IOException without a
                // SocketException.
                return se == null || (se.SocketErrorCode != SocketError.TimedOut && se.SocketErrorCode != SocketError.WouldBlock);
            }
        }

        [Fact]
        public void ResetSocketListClosesEveryClient()
        {
            BlockingCollectionOfStates accepted = new BlockingCollectionOfStates();
            int port;
            TcpScoket server = Listener(10, accepted, out port);
            using (TcpClient a = new TcpClient("127.0.0.1", port))
            {
                SockState first = accepted.Next();
                using (TcpClient b = new TcpClient("127.0.0.1", port))
                {
                    accepted.Next();
                    // Only the first state is passed, yet both clients are expected to be closed
                    // and none left online.
                    server.ResetSocketList(first);
                    Assert.True(Closed(a));
                    Assert.True(Closed(b));
                    Assert.Empty(server.GetOnlineClient());
                }
            }
            server.ResetAllSocketFinal();
        }

        [Fact]
        public void ListenerGoesOnAcceptingAfterTurningAwayAClientThatResets()
        {
            BlockingCollectionOfStates accepted = new BlockingCollectionOfStates();
            ManualResetEvent gone = new ManualResetEvent(false);
            int port;
            // With a maximum of 1, the second client below is over the limit and gets turned away.
            TcpScoket server = Listener(1, accepted, out port);
            // Too big to send while the turned-away client does not read, so the send is still
            // running when that client resets.
            server.MaximumConnectionMessage = new byte[16 * 1024 * 1024];
            server.OnDisconnect += s => gone.Set();
            TcpClient first = new TcpClient("127.0.0.1", port);
            accepted.Next();
            using (TcpClient extra = new TcpClient())
            {
                // A small receive buffer keeps the client from absorbing the large message, so the
                // server's send stays pending.
                extra.ReceiveBufferSize = 4096;
                extra.Connect("127.0.0.1", port);
                Thread.Sleep(500);
                // Linger enabled with a zero timeout makes the Dispose at the end of this using
                // block send a reset instead of a normal close.
                extra.LingerState = new LingerOption(true, 0);
            }
            Thread.Sleep(500);
            // Closing first frees the only slot, and the OnDisconnect wait confirms the server saw
            // it go.
            first.Close();
            Assert.True(gone.WaitOne(5000), "first client not dropped");
            // Accepting this new client shows the listener kept going after the reset that came
            // during the pending send.
            using (TcpClient next = new TcpClient("127.0.0.1", port))
                accepted.Next();
            server.ResetAllSocketFinal();
        }

        [Fact]
        public void ConnectToAClosedPortReportsAnErrorAndNoConnect()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // Stopping the probe leaves the port with no listener, so the connect attempt is
            // refused.
            probe.Stop();
            TcpScoket client = new TcpScoket();
            ManualResetEvent error = new ManualResetEvent(false);
            bool connected = false;
            client.OnConnect += s => connected = true;
            client.OnError += e => error.Set();
            client.Connect("127.0.0.1", port);
            Assert.True(error.WaitOne(5000), "no error");
            Assert.False(connected);
        }

        [Fact]
        public void ReadingSurvivesAThrowingHandlerAndAResetPeerIsDropped()
        {
            BlockingCollectionOfStates accepted = new BlockingCollectionOfStates();
            int port;
            TcpScoket server = Listener(10, accepted, out port);
            int arrivals = 0;
            ManualResetEvent second = new ManualResetEvent(false);
            ManualResetEvent dropped = new ManualResetEvent(false);
            server.OnDataArrival += s =>
            {
                s.DataBuffer = new byte[0];
                // The first arrival throws inside the handler, and the second byte must still be
                // delivered on the same connection.
                if (Interlocked.Increment(ref arrivals) == 1)
                    throw new InvalidOperationException("handler fault");
                second.Set();
            };
            server.OnDisconnect += s => dropped.Set();
            using (TcpClient talker = new TcpClient("127.0.0.1", port))
            {
                accepted.Next();
                talker.GetStream().Write(new byte[] { 1 }, 0, 1);
                // The pause makes the two bytes separate arrivals, so each one gets its own
                // handler call.
                Thread.Sleep(300);
                talker.GetStream().Write(new byte[] { 2 }, 0, 1);
                Assert.True(second.WaitOne(5000), "reading stopped after the handler threw");

                TcpClient resetter = new TcpClient("127.0.0.1", port);
                accepted.Next();
                // Zero linger turns Close into a reset, which the server is expected to treat as a
                // disconnect.
                resetter.LingerState = new LingerOption(true, 0);
                resetter.Close();
                Assert.True(dropped.WaitOne(5000), "reset peer not dropped");
                // Only talker remains online after the reset peer is dropped.
                Assert.Single(server.GetOnlineClient());

                server.ResetAllSocketFinal();
                Assert.True(Closed(talker));
                Assert.Empty(server.GetOnlineClient());
            }
        }

        [Fact]
        public void MulticastSocketsKeepTheirOwnGroupAndBuffer()
        {
            // SetBufferSize is static. First and data are created before it is doubled, and second
            // and otherData after, so instances made under both values run side by side.
            int before = UdpSocket.SetBufferSize;
            UdpSocket first = new UdpSocket();
            UdpSocketData data = new UdpSocketData();
            UdpSocket.SetBufferSize = before * 2;
            UdpSocketData.SetBufferSize = UdpSocketData.SetBufferSize * 2;
            try
            {
                int firstPort = FreeUdpPort(), secondPort = FreeUdpPort();
                ManualResetEvent firstGot = new ManualResetEvent(false), dataGot = new ManualResetEvent(false);
                first.OnDataArrival += d => firstGot.Set();
                data.OnDataArrival += d => dataGot.Set();
                Assert.False(first.IsConnected);
                first.Connect("239.255.17.1", firstPort);
                data.Connect("239.255.17.2", firstPort + 1, "0.0.0.0");
                UdpSocket second = new UdpSocket();
                second.Connect("239.255.17.3", secondPort);
                UdpSocketData otherData = new UdpSocketData();
                otherData.Connect("239.255.17.4", secondPort + 1, "0.0.0.0");
                Assert.True(first.IsConnected);
                Assert.True(data.IsConnected);

                // Each instance sends to its own group at once, before anything arrived.
                first.SendMultiCast(new byte[] { 1, 2, 3 });
                data.SendMultiCast(new byte[] { 4, 5, 6 });
                // Each instance is expected to receive its own send, which shows it sends to the
                // group it joined.
                Assert.True(firstGot.WaitOne(3000), "UdpSocket send missed its group");
                Assert.True(dataGot.WaitOne(3000), "UdpSocketData send missed its group");
                foreach (UdpSocket s in new[] { first, second }) s.ResetSocket();
                foreach (UdpSocketData s in new[] { data, otherData }) s.ResetSocket();
                Assert.False(first.IsConnected);
            }
            finally
            {
                UdpSocket.SetBufferSize = before;
                // The original UdpSocketData value was not kept, so it is halved back from the
                // doubled one.
                UdpSocketData.SetBufferSize = UdpSocketData.SetBufferSize / 2;
            }
        }

        private static int FreeUdpPort()
        {
            // Binding UDP port 0 gets an OS-assigned port, which is released when the probe is
            // disposed.
            using (UdpClient probe = new UdpClient(0))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }
    }
}
