// Stand-in for the trading servers (interactive order server and broadcast market-data server),
// which can't be had here. This file is the network side: two listeners on 127.0.0.1, the
// frame format of ClientInterface (5 ASCII digits + ZipUnZip-compressed struct), logon with the
// four downloads, orders, chat, logoff, heartbeats, token subscriptions with market pictures,
// and the console commands for what only an exchange decides.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ClientInterface;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;

namespace TradingServer
{
    public class Server
    {
        private class Session
        {
            public TcpClient Client;
            public Stream Stream;
            public bool Broadcast;
            public User User;
            public string Name;
            public readonly HashSet<int> Tokens = new HashSet<int>();
        }

        /// <summary>OperationType.Add of the client (Add, Update, Delete numbered from 0).</summary>
        private const short OperationAdd = 0;

        public int InteractivePort { get; private set; }
        public int BroadcastPort { get; private set; }
        public readonly Exchange Exchange;

        private readonly object gate = new object();
        private readonly List<Session> sessions = new List<Session>();
        private readonly ZipUnZip zip = new ZipUnZip();
        private readonly int tickMilliseconds;
        private readonly int heartbeatSeconds;
        private readonly string manager;
        private TcpListener interactiveListener;
        private TcpListener broadcastListener;
        private Timer tickTimer;
        private Timer heartbeatTimer;

        /// <summary>Reads the settings file; data files are read from its folder. A port &lt; 0 keeps the setting, 0 takes a free port.</summary>
        public Server(string settingsPath, int interactivePort, int broadcastPort)
        {
            XElement settings = XDocument.Load(settingsPath).Root;
            Func<string, string> get = name => settings.Element(name).Value.Trim();
            InteractivePort = interactivePort >= 0 ? interactivePort : int.Parse(get("interactivePort"));
            BroadcastPort = broadcastPort >= 0 ? broadcastPort : int.Parse(get("broadcastPort"));
            tickMilliseconds = int.Parse(get("tickMilliseconds"));
            heartbeatSeconds = int.Parse(get("heartbeatSeconds"));
            manager = get("manager");
            Exchange = new Exchange(Path.GetDirectoryName(Path.GetFullPath(settingsPath)), get("exchange"), int.Parse(get("priceDivisor")));
            Exchange.ToUser = (login, packet) =>
            {
                foreach (Session s in sessions.Where(x => x.User != null && x.User.LoginId == login).ToList())
                    Send(s, packet);
            };
        }

        public void Start()
        {
            interactiveListener = Listen(InteractivePort, false);
            broadcastListener = Listen(BroadcastPort, true);
            InteractivePort = ((IPEndPoint)interactiveListener.LocalEndpoint).Port;
            BroadcastPort = ((IPEndPoint)broadcastListener.LocalEndpoint).Port;
            tickTimer = new Timer(delegate { OnTick(); }, null, tickMilliseconds, tickMilliseconds);
            heartbeatTimer = new Timer(delegate { OnHeartbeat(); }, null, heartbeatSeconds * 1000, heartbeatSeconds * 1000);
            Trace("-", "listening on 127.0.0.1:" + InteractivePort + " (interactive) and :" + BroadcastPort + " (broadcast), exchange " + Exchange.Name);
        }

        public void Stop()
        {
            tickTimer.Dispose();
            heartbeatTimer.Dispose();
            interactiveListener.Stop();
            broadcastListener.Stop();
            lock (gate)
            {
                foreach (Session s in sessions.ToList())
                    s.Client.Close();
            }
        }

        private TcpListener Listen(int port, bool broadcast)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread accept = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        Session s = new Session { Client = client, Stream = client.GetStream(), Broadcast = broadcast, Name = broadcast ? "bcast" : "new" };
                        new Thread(() => Run(s)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                }
            });
            accept.IsBackground = true;
            accept.Start();
            return listener;
        }

        private void Run(Session s)
        {
            lock (gate)
            {
                sessions.Add(s);
                if (s.Broadcast)
                    SendHeartbeat(s);
            }
            try
            {
                byte[] packet;
                while ((packet = ReadFrame(s.Stream)) != null)
                {
                    lock (gate)
                    {
                        if (s.Broadcast)
                            OnBroadcast(s, packet);
                        else
                            OnInteractive(s, packet);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
            lock (gate)
            {
                sessions.Remove(s);
                s.Client.Close();
            }
            Trace(s.Name, "closed");
        }

        /// <summary>Reads one frame: 5 ASCII digits of length, then that many compressed bytes. Null at end of stream.</summary>
        private byte[] ReadFrame(Stream stream)
        {
            byte[] head = ReadExactly(stream, 5);
            int length;
            if (head == null || !int.TryParse(Encoding.ASCII.GetString(head), out length))
                return null;
            byte[] body = ReadExactly(stream, length);
            return body == null ? null : zip.DataUncompress(body);
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>Copies a received struct, padded to its full size so a short packet can't read past the array.</summary>
        private static T Parse<T>(byte[] packet)
        {
            byte[] full = new byte[Math.Max(packet.Length, Marshal.SizeOf(typeof(T)))];
            Array.Copy(packet, full, packet.Length);
            return CTSMethods.RawDataToObject<T>(ref full);
        }

        /// <summary>Sends one struct as a frame; call with the gate held.</summary>
        private void Send(Session s, object packet)
        {
            byte[] data = CTSUtils.StructureToByte(packet, Marshal.SizeOf(packet));
            int code = s.Broadcast ? BitConverter.ToInt32(data, 4) : BitConverter.ToInt16(data, 0);
            byte[] frame = zip.DataCompress(data);
            try
            {
                s.Stream.Write(frame, 0, frame.Length);
                if (code != 300 && code != 133)
                    Trace(s.Name, "> " + code + (s.Broadcast ? "" : " err " + BitConverter.ToInt16(data, 8)));
            }
            catch (Exception e)
            {
                Trace(s.Name, "send failed: " + e.Message);
                s.Client.Close();
            }
        }

        private static void Trace(string who, string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + who + " " + text);
        }

        #region Interactive

        private void OnInteractive(Session s, byte[] packet)
        {
            short code = BitConverter.ToInt16(packet, 0);
            Trace(s.Name, "< " + code);
            if (code == 120)
                Logon(s, Parse<CTSPackets.LogonRequest>(packet));
            else if (s.User == null)
                Trace(s.Name, "ignored before logon");
            else if (code == 101)
                Send(s, new CTSPackets.HeartBeat { MsgHeader = CTSUtils.GetHeader(101, Marshal.SizeOf(typeof(CTSPackets.HeartBeat))) });
            else if (code == 151)
                NewOrder(s, Parse<CTSPackets.OrderRequest>(packet));
            else if (code == 161 || code == 166)
                ChangeOrder(s, code, Parse<CTSPackets.OrderRequest>(packet));
            else if (code == 108)
                Chat(s, Parse<CTSPackets.ChatMessage>(packet).message);
            else if (code == 122)
            {
                Send(s, new CTSPackets.LogoffResponse { MsgHeader = CTSUtils.GetHeader(123, Marshal.SizeOf(typeof(CTSPackets.LogoffResponse))) });
                s.Client.Close();
            }
        }

        private void Logon(Session s, CTSPackets.LogonRequest request)
        {
            User u = Exchange.FindUser((request.ClientId ?? "").Trim());
            bool changing = !string.IsNullOrEmpty(request.NewPassword);
            CTSPackets.LogonResponse r = new CTSPackets.LogonResponse();
            r.MsgHeader = CTSUtils.GetHeader(121, Marshal.SizeOf(r));
            r.ClientId = request.ClientId;
            if (u == null)
                r.MsgHeader.ErrorCode = (short)CTSEnums.ValidationErrorCode.InvalidLogin;
            else if (u.Password != request.Password)
                r.MsgHeader.ErrorCode = (short)(changing ? CTSEnums.ValidationErrorCode.PasswordMissMatch : CTSEnums.ValidationErrorCode.PasswordMismatch);
            else if (u.Status == 'I')
                r.MsgHeader.ErrorCode = (short)CTSEnums.ValidationErrorCode.invalidStatus;
            else if (changing)
            {
                u.Password = request.NewPassword;
                r.MsgHeader.ErrorCode = (short)CTSEnums.ValidationErrorCode.ChangePasswordSuccess;
            }
            if (r.MsgHeader.ErrorCode != 0)
            {
                Send(s, r);
                s.Client.Close();
                return;
            }
            s.User = u;
            s.Name = u.LoginId;
            r.Name = u.Name;
            r.NewPassword = u.Password;
            r.ExchangesAllowed = Exchange.Flag;
            r.Status = u.Status;
            // One fixed id per user, its row in users.csv: the client names saved layouts after it.
            r.UniqueId = (short)(Exchange.Users.IndexOf(u) + 1);
            r.MgrMajorVersion = request.MajorVersion;
            r.MgrMinorVersion = request.MinorVersion;
            r.LastOrderNo = Exchange.LastOrderNo(u.LoginId);
            r.NoOfScriptAllowed = (short)Exchange.Contracts.Count;
            r.LastLogonTime = CTSMethods.DateTimeToSecond(DateTime.Now);
            r.LocationId = u.LocationId;
            r.MemberId = u.MemberId;
            r.CtclId = u.CtclId;
            Send(s, r);
            Send(s, MarketStatus());
            SendFile(s, CTSEnums.FileId.CONTRACT_FILE, Exchange.Name + ".mst", Exchange.ContractTable());
            SendFile(s, CTSEnums.FileId.ORDER_BOOK_FILE, "OrderBook.gz", Exchange.OrderTable(u.LoginId));
            SendFile(s, CTSEnums.FileId.TRADE_BOOK_FILE, "TradeBook.gz", Exchange.TradeTable(u.LoginId));
            SendFile(s, CTSEnums.FileId.NETPOSITION_FILE, "NetPosition.gz", Exchange.NetTable(u));
            if (u.Limit != null)
            {
                Send(s, Limit(u, null));
                foreach (Contract c in Exchange.Contracts)
                    Send(s, Limit(u, c));
            }
        }

        /// <summary>Sends a table as gzip of its XML with schema, in 1024-byte parts of code 133.</summary>
        private void SendFile(Session s, CTSEnums.FileId type, string fileName, DataTable table)
        {
            byte[] body;
            using (MemoryStream memory = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(memory, CompressionMode.Compress, true))
                    table.WriteXml(gzip, XmlWriteMode.WriteSchema);
                body = memory.ToArray();
            }
            int chunk = (int)CTSEnums.FileTransferStructSize.Chunk;
            short parts = (short)((body.Length + chunk - 1) / chunk);
            for (short part = 0; part < parts; part++)
            {
                CTSPackets.DownLoadData d = new CTSPackets.DownLoadData();
                d.MsgHeader = CTSUtils.GetHeader(133, Marshal.SizeOf(d));
                d.ExchangeId = Exchange.Flag;
                d.DataType = (short)(int)type;
                d.NoOfParts = parts;
                d.CurrPart = part;
                d.DataSize = (short)Math.Min(chunk, body.Length - part * chunk);
                d.FileName = fileName;
                d.Data = new byte[chunk];
                Array.Copy(body, part * chunk, d.Data, 0, d.DataSize);
                Send(s, d);
            }
            Trace(s.Name, "> 133 x" + parts + " " + fileName + " (" + table.Rows.Count + " rows)");
        }

        private CTSPackets.ClientLimit Limit(User u, Contract c)
        {
            Func<string, decimal> value = name => decimal.Parse(u.Limit[name], CultureInfo.InvariantCulture);
            CTSPackets.ClientLimit l = new CTSPackets.ClientLimit();
            l.MsgHeader = CTSUtils.GetHeader(503, Marshal.SizeOf(l));
            l.TokenNo = c == null ? -1 : c.Token;
            l.MemberID = u.MemberId;
            l.CtclID = u.CtclId;
            l.ClientID = u.LoginId;
            l.LocationID = u.LocationId;
            l.Symbol = c == null ? "All" : c.Symbol;
            l.ExpiryDate = c == null ? "All" : c.Expiry.ToString("ddMMMyyyy", CultureInfo.InvariantCulture);
            l.Deposit = c == null ? value("Deposit") : 0;
            l.MarginPerLot = value("MarginPerLot");
            l.Percentage = 100;
            l.SingleOrderQuantity = (int)value("SingleOrderQuantity");
            l.OrderQty = l.SingleOrderQuantity;
            l.SingleOrderValue = value("SingleOrderValue");
            l.OrderValue = (long)l.SingleOrderValue;
            l.MaxBuyTurnOver = l.MaxSellTurnOver = l.MaxTotalTurnOver = value("MaxTotalTurnOver");
            l.M2MLimit = value("M2MLimit");
            l.GrossLimitQuantity = l.SingleOrderQuantity * 10;
            l.Operation = OperationAdd;
            return l;
        }

        private void NewOrder(Session s, CTSPackets.OrderRequest p)
        {
            Contract c;
            short error = Exchange.Validate(s.User, p, out c);
            if (error != 0)
            {
                Reply(s, p, 153, error);
                return;
            }
            p.LoginId = s.User.LoginId;
            Order o = Exchange.Enter(p, c);
            Reply(s, o.P, 152, 0);
            Exchange.Match(o);
        }

        private void ChangeOrder(Session s, short code, CTSPackets.OrderRequest p)
        {
            Order o = Exchange.FindOrder(s.User.LoginId, p.ExchangeOrderNo);
            if (o == null || !Exchange.IsOpen(o))
            {
                Reply(s, p, (short)(code + 2), (short)CTSEnums.ExchValidationErrorCode.OrderNotPresent);
                return;
            }
            if (code == 166)
            {
                Exchange.Cancel(o, true);
                return;
            }
            Contract c;
            p.ContractInfo.TokenNo = o.P.ContractInfo.TokenNo;
            short error = Exchange.Validate(s.User, p, out c);
            if (error == 0 && p.Qty <= o.P.QtyTraded)
                error = (short)CTSEnums.ExchValidationErrorCode.InvalidQtyForMod;
            if (error != 0)
            {
                Reply(s, p, 163, error);
                return;
            }
            o.P.Price = p.Price;
            o.P.TriggerPrice = p.TriggerPrice;
            o.P.Qty = p.Qty;
            o.P.QtyRemaining = p.Qty - o.P.QtyTraded;
            o.P.BookType = p.BookType;
            o.P.ValidityType = p.ValidityType;
            o.P.GtdTime = p.GtdTime;
            o.P.UserRemarks = p.UserRemarks;
            o.P.ModifiedTime = CTSMethods.DateTimeToSecond(DateTime.Now);
            Reply(s, o.P, 162, 0);
            Exchange.Match(o);
        }

        /// <summary>Echoes an order with a new code; an error also fills ExchRemarks.</summary>
        private void Reply(Session s, CTSPackets.OrderRequest p, short code, short error)
        {
            p.MsgHeader = CTSUtils.GetHeader(code, Marshal.SizeOf(p));
            p.MsgHeader.ErrorCode = error;
            if (error != 0)
                p.ExchRemarks = CTSUtils.ExchErrorMessage(error);
            Send(s, p);
        }

        private void Chat(Session s, string text)
        {
            CTSPackets.ChatMessage m = new CTSPackets.ChatMessage();
            m.MsgHeader = CTSUtils.GetHeader(108, Marshal.SizeOf(m));
            m.MemberID = s.User.MemberId;
            m.CtclID = s.User.CtclId;
            m.ClientID = s.User.LoginId;
            m.message = text;
            m.From = manager;
            m.Sendto = s.User.LoginId;
            Send(s, m);
        }

        private CTSPackets.MarketNotification MarketStatus()
        {
            CTSPackets.MarketNotification n = new CTSPackets.MarketNotification();
            n.MsgHeader = CTSUtils.GetHeader(106, Marshal.SizeOf(n));
            n.ExchangeId = Exchange.Flag;
            n.MarketStatus = (short)(Exchange.MarketOpen ? CTSEnums.MarketStatus.Open : CTSEnums.MarketStatus.Close);
            return n;
        }

        #endregion

        #region Broadcast and timers

        private void OnBroadcast(Session s, byte[] packet)
        {
            short code = packet.Length >= 2 ? BitConverter.ToInt16(packet, 0) : (short)0;
            if (code != 401 && code != 402)
            {
                Trace(s.Name, "< " + (packet.Length >= 8 ? BitConverter.ToInt32(packet, 4) : 0));
                return;
            }
            CTSPackets.TokenAddRequest request = Parse<CTSPackets.TokenAddRequest>(packet);
            Trace(s.Name, "< " + code + " token " + request.TokenNo);
            Contract c = Exchange.Find(request.TokenNo);
            if (code == 402)
                s.Tokens.Remove(request.TokenNo);
            else if (c != null)
            {
                s.Tokens.Add(c.Token);
                Send(s, Exchange.Picture(c));
            }
        }

        private void SendHeartbeat(Session s)
        {
            if (s.Broadcast)
            {
                CTSBcastPackets.HeartBeart b = new CTSBcastPackets.HeartBeart();
                b.BcastHeader.TransCode = 101;
                Send(s, b);
            }
            else if (s.User != null)
                Send(s, new CTSPackets.HeartBeat { MsgHeader = CTSUtils.GetHeader(101, Marshal.SizeOf(typeof(CTSPackets.HeartBeat))) });
        }

        private void OnHeartbeat()
        {
            lock (gate)
            {
                foreach (Session s in sessions.ToList())
                    SendHeartbeat(s);
            }
        }

        private void OnTick()
        {
            lock (gate)
            {
                Exchange.Tick();
                foreach (Session s in sessions.Where(x => x.Broadcast).ToList())
                    foreach (int token in s.Tokens.ToList())
                        Send(s, Exchange.Picture(Exchange.Find(token)));
            }
        }

        #endregion

        /// <summary>
        /// Exchange-side events typed on the console, sent to every connected client:
        /// mkt open|close, status A|D, dpr &lt;token&gt; &lt;low&gt; &lt;high&gt;, chat &lt;text&gt;.
        /// </summary>
        public void Command(string line)
        {
            string[] word = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0)
                return;
            lock (gate)
            {
                List<Session> users = sessions.Where(x => x.User != null).ToList();
                if (word[0] == "mkt" && word.Length == 2 && (word[1] == "open" || word[1] == "close"))
                {
                    Exchange.MarketOpen = word[1] == "open";
                    users.ForEach(s => Send(s, MarketStatus()));
                }
                else if (word[0] == "status" && word.Length == 2 && (word[1] == "A" || word[1] == "D"))
                {
                    foreach (Session s in users)
                    {
                        s.User.Status = word[1][0];
                        CTSPackets.StatusNotification n = new CTSPackets.StatusNotification();
                        n.MsgHeader = CTSUtils.GetHeader(302, Marshal.SizeOf(n));
                        n.MemberID = s.User.MemberId;
                        n.CtclID = s.User.CtclId;
                        n.LoginID = s.User.LoginId;
                        n.CtclStatus = n.MemberStatus = 'A';
                        n.ClientStatus = s.User.Status;
                        Send(s, n);
                    }
                }
                else if (word[0] == "dpr" && word.Length == 4 && Exchange.Find(int.Parse(word[1])) != null)
                {
                    Contract c = Exchange.Find(int.Parse(word[1]));
                    c.DprLow = Exchange.Scale(word[2]);
                    c.DprHigh = Exchange.Scale(word[3]);
                    c.Ltp = Math.Max(c.DprLow, Math.Min(c.DprHigh, c.Ltp));
                    CTSBcastPackets.ChangeOfDPRForBroadCast d = new CTSBcastPackets.ChangeOfDPRForBroadCast();
                    d.BcastHeader.ExchangeTimeStamp = CTSMethods.DateTimeToSecond(DateTime.Now);
                    d.BcastHeader.TransCode = 301;
                    d.BcastHeader.ExchangeId = Exchange.Flag;
                    d.TokenNo = c.Token;
                    d.LowPrice = c.DprLow;
                    d.HighPrice = c.DprHigh;
                    d.Divisor = Exchange.Divisor;
                    foreach (Session s in sessions.Where(x => x.Broadcast).ToList())
                        Send(s, d);
                }
                else if (word[0] == "chat" && word.Length > 1)
                    users.ForEach(s => Chat(s, line.Trim().Substring(4).Trim()));
                else
                    Console.WriteLine("commands: mkt open|close, status A|D, dpr <token> <low> <high>, chat <text>");
            }
        }
    }
}
