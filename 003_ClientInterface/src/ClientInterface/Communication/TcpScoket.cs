/*
 * Wraps one TCP socket that either connects out to a single remote endpoint or listens and accepts
 * up to a configurable number of peers, and keeps every live connection as a SockState in one
 * shared SocketList. Connect and Listen create the main socket and start an asynchronous connect
 * or accept. SockConnect and Accept then start a receive loop in SockDataArrival, which appends
 * each chunk to the state's DataBuffer and raises OnDataArrival before reading again. Sends go
 * through BeginSend, and SockSendComplete raises OnSendComplete; lookups, broadcasts and resets
 * scan the shared list by UniqueId, LoginId or gateway bits. Two timers stay disabled until
 * started: one drops peers whose last packet is too old, the other broadcasts a heartbeat packet,
 * and like the socket callbacks they run on thread-pool threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;

namespace ClientInterface.Communication
{
    /// <summary>
    /// One instance owns one main socket plus the list of per-connection states; most failures are
    /// reported through OnError or OnDisconnect instead of being thrown to the caller.
    /// </summary>
    public class TcpScoket
    {

        /// <summary>
        /// Static, so it is shared by every instance. Listen, the three-argument Connect and
        /// MaximumConnection all overwrite it, and Accept checks the list count against it, so
        /// changing it on one instance changes the limit for all of them.
        /// </summary>
        public static int MaxAllowedConn = 10;

        public delegate void SocketAcceptHandler(SockState state);

        public delegate void SocketConnectHandler(SockState state);

        /// <summary>
        /// Start of event handlers
        /// </summary>
        /// <param name="state"></param>
        public delegate void SocketDataArrivalHandler(SockState state);

        /// <summary>
        /// Notifies an error message
        /// </summary>
        /// <param name="error"></param>
        public delegate void SocketErrorHandler(string error);

        /// <summary>
        /// Receives only the byte count EndSend reported, so a handler cannot tell which client the
        /// send belonged to.
        /// </summary>
        public delegate void SocketSendCompleteHandler(int bytesSent);

        /// <summary>
        /// Occurs when a user is connected with the new socket.
        /// </summary>
        public event SocketConnectHandler OnConnect;

        /// <summary>
        /// Occurs when connected user sends data.
        /// </summary>
        public event SocketDataArrivalHandler OnDataArrival;

        /// <summary>
        /// Occurs when a user sends the data.
        /// </summary>
        public event SocketSendCompleteHandler OnSendComplete;

        /// <summary>
        /// Error handler.
        /// </summary>
        public event SocketErrorHandler OnError;

        /// <summary>
        /// Occurs when Accept command is executed.
        /// </summary>
        public event SocketAcceptHandler OnAccept;

        /// <summary>
        /// Occurs when Socket command is disconnected.
        /// </summary>
        public event SocketConnectHandler OnDisconnect;
        /// <summary>
        /// Occurs when a socket is disconnected by the heart beat timeout.
        /// </summary>
        public event SocketConnectHandler OnHeartBeatDisconnect;
        #region " Properties "

        /// <summary>
        /// Byte count passed to every BeginReceive. Each SockState's InternalBuffer must be at
        /// least this long, or BeginReceive throws an ArgumentOutOfRangeException.
        /// </summary>
        private static int _setBuffer;

        /// <summary>
        /// Static: a new value takes effect at the next BeginReceive of every instance, and
        /// constructing any instance sets it back to 64000.
        /// </summary>
        public static int SetBuffer
        {
            get { return _setBuffer; }
            set { _setBuffer = value; }
        }

        /// <summary>
        /// Instance view of the static MaxAllowedConn, so setting it affects all instances.
        /// </summary>
        public int MaximumConnection
        {
            set { MaxAllowedConn = value; }
            get { return MaxAllowedConn; }
        }

        /// <summary>
        /// Acts only on the current main socket and does nothing before Connect or Listen creates
        /// one. Listen makes a fresh socket and sets DontFragment to false itself, so the call has
        /// to come after Listen.
        /// </summary>
        public void DontFragmentation(bool state)
        {
            if (_sockMain != null)
                _sockMain.DontFragment = state;
        }

        /// <summary>
        /// Bytes that Accept sends synchronously to a peer it turns away because the list is full.
        /// The default empty array sends nothing before the socket is closed.
        /// </summary>
        private byte[] _MaximumConnectionMessage = new byte[0];

        public byte[] MaximumConnectionMessage
        {
            get { return _MaximumConnectionMessage; }
            set { _MaximumConnectionMessage = value; }
        }

        /// <summary>
        /// Local machine name, looked up through Dns on every read; it has nothing to do with the
        /// remote side.
        /// </summary>
        public string Hostname
        {
            get { return Dns.GetHostName(); }
        }

        /// <summary>
        /// Passed to IPAddress.Parse, so it must be an IPv4 literal rather than a host name. In
        /// listening mode it holds the local address that Listen binds to.
        /// </summary>
        private string _remoteHostname;

        public string RemoteHostname
        {
            get { return _remoteHostname; }
            private set { _remoteHostname = value; }
        }

        /// <summary>
        /// Remote port in client mode, local bind port after Listen.
        /// </summary>
        private int _remotePort;

        public int RemotePort
        {
            get { return _remotePort; }
            private set { _remotePort = value; }
        }

        #endregion " Properties "
        #region " Public "

        /// <summary>
        /// The outgoing connection socket in client mode, the listening socket in server mode; each
        /// Connect or Listen call replaces it with a new socket.
        /// </summary>
        private Socket _sockMain;

        /// <summary>
        /// Timeout in Milli.
        /// </summary>
        private int HeartBeatTimeOut = 150000;
        /// <summary>
        /// Shared by every path in this class; Listen and the three-argument Connect replace its
        /// SockList with a new, empty list, which drops the earlier entries from view.
        /// </summary>
        private SocketList _serverSockList = new SocketList();

        /// <summary>
        /// Makes no connection. It sets the receive size and creates both heartbeat timers
        /// disabled: the check timer ticks every 30000 ms, and the send timer every 120000 ms
        /// unless StartHeartBeatSend changes it. Call Connect or Listen next.
        /// </summary>
        public TcpScoket()
        {
            RemotePort = 0;
            SetTcpBuffer();

            HeartBeatCheck = new System.Timers.Timer();
            HeartBeatCheck.Interval = 30000;
            HeartBeatCheck.Elapsed += new ElapsedEventHandler(HeartBeatCheck_Elapsed);
            HeartBeatCheck.Enabled = false;

            HeartBeatSend = new System.Timers.Timer();
            HeartBeatSend.Interval = 120000;
            HeartBeatSend.Elapsed += new ElapsedEventHandler(HeartBeatSend_Elapsed);
            HeartBeatSend.Enabled = false;

        }

        /// <summary>
        /// Connect runs before the timers exist and before any caller can subscribe to events. A
        /// failure here therefore reaches no OnError handler, and OnConnect may be raised before
        /// anyone listens for it.
        /// </summary>
        public TcpScoket(string ipAddress, int port)
        {
            RemotePort = 0;
            RemoteHostname = ipAddress;
            RemotePort = port;
            SetTcpBuffer();
            Connect(ipAddress, port);

            HeartBeatCheck = new System.Timers.Timer();
            HeartBeatCheck.Interval = 30000;
            HeartBeatCheck.Elapsed += new ElapsedEventHandler(HeartBeatCheck_Elapsed);
            HeartBeatCheck.Enabled = false;

            HeartBeatSend = new System.Timers.Timer();
            HeartBeatSend.Interval = 120000;
            HeartBeatSend.Elapsed += new ElapsedEventHandler(HeartBeatSend_Elapsed);
            HeartBeatSend.Enabled = false;

        }

        /// <summary>
        /// Writes the static buffer size, so every new instance resets the receive size for all
        /// instances to 64000.
        /// </summary>
        private void SetTcpBuffer()
        {
            SetBuffer = 64000;
        }

        #region " Connections "

        /// <summary>
        /// Reconnects to the stored host and port. On a default-constructed instance these are
        /// still null and 0, so IPAddress.Parse throws and the message goes to OnError.
        /// </summary>
        public void Connect()
        {
            Connect(RemoteHostname, RemotePort);
        }

        /// <summary>
        /// Creates a new IPv4 TCP socket, records the host and port, and registers the state in the
        /// shared list before the connect starts; SockConnect finishes the work asynchronously.
        /// </summary>
        public void Connect(string ipAddress, int port)
        {
            RemoteHostname = ipAddress;
            RemotePort = port;
            SockState stateRef = new SockState();
            try
            {
                _sockMain = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // Only an IPv4 literal fits the InterNetwork socket created above.
                IPAddress remoteAddress = IPAddress.Parse(RemoteHostname);
                IPEndPoint hostEp = new IPEndPoint(remoteAddress, RemotePort);

                stateRef.WSocket = _sockMain;
                // The connect starts only if AddSocket accepts the state, which then travels to
                // SockConnect as the AsyncState.
                if (_serverSockList.AddSocket(ref stateRef))
                    stateRef.WSocket.BeginConnect(hostEp, new AsyncCallback(SockConnect), stateRef);
                else
                {
                    stateRef.WSocket.Shutdown(SocketShutdown.Both);
                    stateRef.WSocket.Close();
                    if (OnDisconnect != null)
                        OnDisconnect(stateRef);
                }
            }
            catch (Exception ex)
            {
                // Error text is the current method name, " : ", then the exception message, for
                // example "Connect : " followed by the parse error; the same pattern is used
                // throughout the class.
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);

            }
        }

        /// <summary>
        /// Same flow as the two-argument Connect, but it first sets the shared limit and swaps in a
        /// new SockList whose capacity is maximumConnection. An ObjectDisposedException is
        /// swallowed with no event.
        /// </summary>
        public void Connect(string ipAddress, int port, int maximumConnection)
        {
            MaxAllowedConn = maximumConnection;
            _serverSockList.SockList = new System.Collections.Generic.List<SockState>(maximumConnection);
            RemoteHostname = ipAddress;
            RemotePort = port;
            SockState stateRef;
            try
            {
                stateRef = new SockState();
                _sockMain = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                IPAddress remoteAddress = IPAddress.Parse(RemoteHostname);
                IPEndPoint hostEp = new IPEndPoint(remoteAddress, RemotePort);

                stateRef.WSocket = _sockMain;
                if (_serverSockList.AddSocket(ref stateRef))
                    stateRef.WSocket.BeginConnect(hostEp, new AsyncCallback(SockConnect), stateRef);
                else
                {
                    stateRef.WSocket.Shutdown(SocketShutdown.Both);
                    stateRef.WSocket.Close();
                    if (OnDisconnect != null)
                        OnDisconnect(stateRef);
                }
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
            }
        }

        #endregion " Connections "

        #region " Listening "

        /// <summary>
        /// Uses the current shared limit, which is 10 unless it was changed.
        /// </summary>
        public void Listen(string ipAddress, int port)
        {
            Listen(ipAddress, port, MaxAllowedConn);
        }

        /// <summary>
        /// Binds to the given local IPv4 address and port. The same number serves as the OS listen
        /// backlog and as the cap Accept enforces on the list. A bind failure, such as a port
        /// already in use, goes to OnError and leaves no accept pending.
        /// </summary>
        public void Listen(string ipAddress, int port, int maximumConnection)
        {
            MaxAllowedConn = maximumConnection;
            _serverSockList.SockList = new System.Collections.Generic.List<SockState>(MaxAllowedConn);
            RemoteHostname = ipAddress;
            RemotePort = port;

            _sockMain = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IPAddress hostAddress = IPAddress.Parse(RemoteHostname);

                IPEndPoint hostEp = new IPEndPoint(hostAddress, RemotePort);
                // Turns off Nagle batching on the main socket so small writes are not delayed.
                _sockMain.NoDelay = true;
                _sockMain.DontFragment = false;
                _sockMain.Bind(hostEp);
                _sockMain.Listen(MaxAllowedConn);
                // One accept is outstanding at a time; Accept re-arms it after each peer. The
                // `this` passed as state is not read back, since Accept uses _sockMain directly.
                _sockMain.BeginAccept(new AsyncCallback(Accept), this);
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
            }
        }

        /// <summary>
        /// Completes one pending accept, then either registers the peer and starts reading from it
        /// or turns it away when the list is full, and in both cases arms the next accept.
        /// </summary>
        private void Accept(IAsyncResult iar)
        {
            SockState state = new SockState();
            try
            {
                // Once _sockMain is closed, EndAccept throws ObjectDisposedException, which ends
                // the accept loop with no error event.
                state.WSocket = _sockMain.EndAccept(iar);
                // Tag keeps the peer's remote IP and port as text; GetOnlineClient shows it.
                state.Tag = state.WSocket.RemoteEndPoint.ToString();
                // The count is checked before adding. With a limit of 10 and 10 entries, the 11th
                // peer goes to the else branch.
                if (_serverSockList.SockList.Count < MaxAllowedConn)
                {
                    if (_serverSockList.AddSocket(ref state))
                    {
                        // Reading starts before OnAccept is raised, so OnDataArrival for this
                        // state can run while an OnAccept handler is still running.
                        state.WSocket.BeginReceive(state.InternalBuffer, 0, SetBuffer, SocketFlags.None, new AsyncCallback(SockDataArrival), state);
                        if (OnAccept != null)
                        {
                            OnAccept(state);
                        }
                    }
                }
                else
                {
                    // A synchronous Send: it blocks the accept callback until the message is
                    // handed to the socket.
                    state.WSocket.Send(this.MaximumConnectionMessage);
                    state.WSocket.Shutdown(SocketShutdown.Both);
                    state.WSocket.Close();  //Close the extra connection
                }
                //Again listen for another connection
                _sockMain.BeginAccept(new AsyncCallback(Accept), this);
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                // One client that fails to be accepted or turned away must not stop the listener.
                _sockMain.BeginAccept(new AsyncCallback(Accept), this);
            }
        }

        #endregion " Listening "

        #region " Sending "

        /// <summary>
        /// Encodes the text as UTF-8 before sending it to every entry.
        /// </summary>
        public void BroadCast(string data)
        {
            byte[] bytData = System.Text.Encoding.UTF8.GetBytes(data);
            SendBroadCast(bytData);
        }

        public void BroadCast(byte[] data)
        {
            SendBroadCast(data);
        }

        /// <summary>
        /// Walks the list from the end and starts one asynchronous send per entry. SendToClient may
        /// remove a failing entry, and going backward keeps the lower indexes still to be visited
        /// valid. Any exception that escapes ends the loop silently, so the lower-indexed entries
        /// are skipped.
        /// </summary>
        private void SendBroadCast(byte[] data)
        {
            try
            {
                for (int I = this._serverSockList.SockList.Count - 1; I >= 0; I--)
                {
                    SendToClient(data, this._serverSockList.SockList[I]);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Sends only to entries whose GatewayID has every bit of Gateway set. Example: GatewayID
        /// 0b0110 with Gateway 0b0010 gives 0b0010 after AND, which is equal, so the entry is sent
        /// to; Gateway 0b1010 gives 0b0010, which is not equal, so it is skipped. A Gateway of 0
        /// matches every entry.
        /// </summary>
        public void BroadCastByExchange(byte[] data, ComGatewayId Gateway)
        {
            try
            {
                for (int I = _serverSockList.SockList.Count - 1; I >= 0; I--)
                {
                    if (((short)_serverSockList.SockList[I].GatewayID & (short)Gateway) == (short)Gateway)
                        SendToClient(data, this._serverSockList.SockList[I]);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Encodes the text as UTF-8 and sends it to the first list entry.
        /// </summary>
        public void Send(string data)
        {
            byte[] bytData = System.Text.Encoding.UTF8.GetBytes(data);
            Send(bytData);
        }

        /// <summary>
        /// Sends only to index 0, which in client mode is the connection that Connect registered.
        /// An empty list sends nothing and raises nothing.
        /// </summary>
        public void Send(byte[] data)
        {
            if (this._serverSockList.SockList.Count > 0)
                SendToClient(data, this._serverSockList.SockList[0]);
        }

        /// <summary>
        /// Queues the whole array with BeginSend, and SockSendComplete handles the completion. If
        /// BeginSend throws at once, for example on a closed socket, OnDisconnect is raised first
        /// and then the entry is removed from the list.
        /// </summary>
        public void SendToClient(byte[] data, SockState state)
        {
            try
            {
                state.WSocket.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(SockSendComplete), state);
            }
            catch (System.Exception)
            {
                if (OnDisconnect != null)
                    OnDisconnect(state);
                this._serverSockList.CloseSocket(ref state);
            }
        }

        #endregion "Sending"

        /// <summary>
        /// Scans from the end and sends to the first entry whose UniqueId matches, so with
        /// duplicate ids the highest-indexed one is used. All exceptions are swallowed.
        /// </summary>
        public void SendToClient(byte[] data, short UniqueID)
        {
            try
            {
                for (int I = _serverSockList.SockList.Count - 1; I >= 0; I--)
                {
                    if (this._serverSockList.SockList[I].UniqueId == UniqueID)
                    {
                        SendToClient(data, this._serverSockList.SockList[I]);
                        break;
                    }
                }
                return;
            }
            catch (System.ObjectDisposedException)
            {

            }
            catch (System.Exception )
            {
            }
        }

        /// <summary>
        /// Matches LoginId after trimming both sides, so " user1 " matches "user1"; entries with a
        /// null or empty LoginId are skipped. The search stops after the first BeginSend that
        /// succeeds. A failed send closes that entry and the search goes on to lower indexes, while
        /// an ObjectDisposedException ends it at once. A null clientId throws inside the per-entry
        /// try and is swallowed for each entry.
        /// </summary>
        public void SendToClient(byte[] data, string clientId)
        {
            for (int I = this._serverSockList.SockList.Count - 1; I >= 0; I--)
            {
                SockState stateRef;
                try
                {
                    stateRef = this._serverSockList.SockList[I];
                    if (!string.IsNullOrEmpty(stateRef.LoginId))
                    {
                        if (stateRef.LoginId.Trim() == clientId.Trim())
                        {
                            try
                            {
                                stateRef.WSocket.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(SockSendComplete), this._serverSockList.SockList[I]);
                                break;
                            }
                            catch (System.ObjectDisposedException)
                            {
                                return;
                            }
                            catch (System.Exception )
                            {
                                if (OnDisconnect != null)
                                    OnDisconnect(stateRef);
                                this._serverSockList.CloseSocket(ref stateRef);
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Shuts down only a connected socket, since Shutdown on an unconnected one throws, then
        /// closes it and removes the state. OnDisconnect is raised after removal, so handlers see
        /// the list without this entry. A null state does nothing.
        /// </summary>
        public void ResetSocket(SockState stateRef)
        {
            try
            {
                if (stateRef != null)
                {
                    if (stateRef.WSocket.Connected)
                        stateRef.WSocket.Shutdown(SocketShutdown.Both);
                    stateRef.WSocket.Close();
                    this._serverSockList.CloseSocket(ref stateRef);
                    if (OnDisconnect != null)
                        OnDisconnect(stateRef);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Resets only the first entry, counting from the end, whose trimmed LoginId equals the
        /// trimmed clientId. A null or empty clientId does nothing.
        /// </summary>
        public void ResetSocket(string clientId)
        {
            try
            {
                if (!string.IsNullOrEmpty(clientId))
                {
                    for (int I = _serverSockList.SockList.Count - 1; I >= 0; I--)
                    {
                        if (!string.IsNullOrEmpty(_serverSockList.SockList[I].LoginId))
                        {
                            if (clientId.Trim() == _serverSockList.SockList[I].LoginId.Trim())
                            {
                                ResetSocket(_serverSockList.SockList[I]);
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Sets IsForceClose on each entry with this UniqueId before ResetSocket closes and removes
        /// it, so the state carries the flag when OnDisconnect handlers receive it.
        /// </summary>
        public void ResetSocket(short clientId, bool isForce)
        {
            if (_serverSockList == null)
                return;

            for (int I = 0; I < _serverSockList.SockList.Count; I++)
            {
                if (clientId == _serverSockList.SockList[I].UniqueId)
                {
                    this._serverSockList.SockList[I].IsForceClose = true;
                    ResetSocket(this._serverSockList.SockList[I]);
                }
            }
        }

        /// <summary>
        /// Closes and removes every entry from the end, raising OnDisconnect for each. It has no
        /// try, so an exception reaches the caller part-way through. The main socket and the timers
        /// are left as they are, so a listener keeps accepting.
        /// </summary>
        public void ResetAllSocketFinal()
        {
            for (int I = _serverSockList.SockList.Count - 1; I >= 0; I--)
            {
                // The entry is read once: closing it lets its receive callback drop it from the list.
                SockState stateRef = this._serverSockList.SockList[I];
                if (stateRef.WSocket.Connected)
                    stateRef.WSocket.Shutdown(SocketShutdown.Both);
                stateRef.WSocket.Close();
                this._serverSockList.CloseSocket(ref stateRef);

                if (OnDisconnect != null)
                    OnDisconnect(stateRef);
            }
        }

        #endregion " Public"
        #region " Private "

        /// <summary>
        /// EndConnect throws when the connect failed, for example when it was refused. That path
        /// reports to OnError and removes the state without raising OnDisconnect. On success,
        /// reading starts before OnConnect is raised.
        /// </summary>
        private void SockConnect(IAsyncResult iar)
        {
            SockState state = (SockState)iar.AsyncState;
            try
            {
                state.WSocket.EndConnect(iar);
                state.WSocket.BeginReceive(state.InternalBuffer, 0, SetBuffer, SocketFlags.None, new AsyncCallback(SockDataArrival), state);
                if (OnConnect != null)
                    OnConnect(state);
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                this._serverSockList.CloseSocket(ref state);
            }
        }

        /// <summary>
        /// One step of the receive loop for one connection: finish the read, handle a close or an
        /// error, append the data, notify, and read again.
        /// </summary>
        private void SockDataArrival(IAsyncResult iar)
        {
            try
            {
                SockState state = (SockState)iar.AsyncState;
                try
                {
                    int length = state.WSocket.EndReceive(iar);
                    // A zero-length read means the peer closed its side in an orderly way, so the
                    // state is closed, removed and reported through OnDisconnect.
                    if (length == 0)
                    {
                        state.WSocket.Shutdown(SocketShutdown.Both);
                        state.WSocket.Close();
                        this._serverSockList.CloseSocket(ref state);
                        if (OnDisconnect != null)
                            OnDisconnect(state);
                        return;
                    }
                    // The heartbeat check compares this time against its timeout.
                    state.LastPacketTime = DateTime.Now;

                    // DataBuffer must be non-null here. It keeps growing: with 10 bytes held and
                    // 25 arriving it is resized to 35, and the new bytes are copied in at offset
                    // 10. Nothing here clears it, so OnDataArrival handlers must consume or trim
                    // what they parse.
                    int oldLength = state.DataBuffer.Length;
                    Array.Resize(ref state.DataBuffer, length + oldLength);
                    Buffer.BlockCopy(state.InternalBuffer, 0, state.DataBuffer, oldLength, length);
                    // The next read is started only after the handlers return, so handlers for one
                    // connection never overlap, and a slow handler holds up reading.
                    if (OnDataArrival != null)
                        OnDataArrival(state);

                    try
                    {
                        // If re-arming throws, OnDisconnect is raised and no further read is
                        // pending for this state.
                        state.WSocket.BeginReceive(state.InternalBuffer, 0, SetBuffer, SocketFlags.None, new AsyncCallback(SockDataArrival), state);
                    }
                    catch (Exception ex)
                    {
                        if (OnDisconnect != null)
                            OnDisconnect(state);
                    }
                }
                catch (System.ObjectDisposedException)
                {
                    // The socket was closed locally, for example by ResetSocket, so the read ends
                    // quietly with no event.
                    return;
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    // A reset is reported through OnError when no one listens for disconnects; any
                    // other socket error closes and drops the socket through ResetSocket.
                    if ((ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionReset) || (ex.ErrorCode == 54000))
                    {
                        if (state.WSocket.Connected)
                            state.WSocket.Shutdown(SocketShutdown.Both);
                        state.WSocket.Close();
                        this._serverSockList.CloseSocket(ref state);
                        if (OnDisconnect != null)
                            OnDisconnect(state);
                        else
                        {
                            if (OnError != null)
                                OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                        }
                    }
                    else
                        ResetSocket(state);
                }
                catch (Exception ex)
                {
                    // Socket errors are handled above; this is mostly an exception thrown by an
                    // OnDataArrival handler, after which reading goes on.
                    if (ex.Message.Contains("An existing connection"))
                    {
                        if (state.WSocket.Connected)
                            state.WSocket.Shutdown(SocketShutdown.Both);
                        state.WSocket.Close();
                        this._serverSockList.CloseSocket(ref state);
                        if (OnDisconnect != null)
                            OnDisconnect(state);
                        else
                        {
                            if (OnError != null)
                                OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                        }

                    }
                    else
                        state.WSocket.BeginReceive(state.InternalBuffer, 0, SetBuffer, SocketFlags.None, new AsyncCallback(SockDataArrival), state);
                }
            }
            catch (Exception ex)
            {
                // Catches failures in the handlers themselves, such as a BeginReceive that throws
                // in the branch above; after this no read is pending for the state.
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);

            }
        }

        /// <summary>
        /// Passes the byte count from EndSend to OnSendComplete. On failure it raises OnDisconnect
        /// but leaves the entry in the list, so the receive path or a reset has to remove it.
        /// </summary>
        private void SockSendComplete(IAsyncResult iar)
        {
            SockState state = (SockState)iar.AsyncState;
            try
            {
                int length = state.WSocket.EndSend(iar);
                if (OnSendComplete != null)
                    OnSendComplete(length);

            }
            catch (System.ObjectDisposedException)
            {
                if (OnDisconnect != null)
                    OnDisconnect(state);
            }
            catch (Exception ex)
            {
                if (OnDisconnect != null)
                    OnDisconnect(state);
            }
        }

        #endregion " Private"
        #region " Functions "

        /// <summary>
        /// Forward scan that returns true at the first matching UniqueId; an empty list returns
        /// false.
        /// </summary>
        public bool IsClientExist(short UniqueId)
        {
            try
            {
                for (int I = 0; I < _serverSockList.SockList.Count; I++)
                {
                    if (UniqueId == this._serverSockList.SockList[I].UniqueId)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (System.ObjectDisposedException)
            {
                return false;
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Matches LoginId after trimming both sides. A null clientId throws once an entry with a
        /// LoginId is reached, which reports to OnError and returns false.
        /// </summary>
        public bool IsClientExist(string clientId)
        {
            try
            {
                for (int I = _serverSockList.SockList.Count - 1; I >= 0; I--)
                {
                    if (!string.IsNullOrEmpty(_serverSockList.SockList[I].LoginId)
                        && clientId.Trim() == _serverSockList.SockList[I].LoginId.Trim())
                    {
                        return true;
                    }
                }
                return false;

            }
            catch (System.ObjectDisposedException)
            {
                return false;
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds one string per entry joined by '&gt;': UniqueId, LoginId, Tag, GatewayID and the
        /// last packet time, for example "7&gt;user1&gt;" plus the endpoint text, then the gateway
        /// text, then "14:05:09.PM". The time format "HH:mm:ss.tt" gives a 24-hour time followed by
        /// the AM/PM designator. On an error the array comes back partly filled.
        /// </summary>
        public string[] GetOnlineClient()
        {
            string[] arrayList = new string[this._serverSockList.SockList.Count];
            try
            {
                for (int I = 0; I < _serverSockList.SockList.Count; I++)
                {
                    arrayList[I] = this._serverSockList.SockList[I].UniqueId + ">" + this._serverSockList.SockList[I].LoginId + ">" + this._serverSockList.SockList[I].Tag + ">" + this._serverSockList.SockList[I].GatewayID + ">" + this._serverSockList.SockList[I].LastPacketTime.ToString("HH:mm:ss.tt");
                }
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
            }
            return arrayList;
        }

        /// <summary>
        /// Collects the UniqueId of every entry whose TokenIDList has the key TokenId. It returns
        /// an empty ArrayList when nothing matches, and on an error it returns what it had
        /// collected so far.
        /// </summary>
        public ArrayList getUserListFromTokenID(string TokenId)
        {
            ArrayList arrayList = new ArrayList();
            try
            {
                for (int I = 0; I < _serverSockList.SockList.Count; I++)
                {
                    if (this._serverSockList.SockList[I].TokenIDList.ContainsKey(TokenId))
                    {
                        arrayList.Add(_serverSockList.SockList[I].UniqueId);

                    }
                }
                return arrayList;
            }
            catch (System.ObjectDisposedException)
            {
                return arrayList;
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                return arrayList;
            }
        }

        /// <summary>
        /// Returns the token keys of the first entry with this UniqueId, or null when no entry
        /// matches or an error occurs.
        /// </summary>
        public string[] GetTokenList(short UserId)
        {
            try
            {
                for (int I = 0; I < _serverSockList.SockList.Count; I++)
                {
                    if (UserId == _serverSockList.SockList[I].UniqueId | UserId == this._serverSockList.SockList[I].UniqueId)
                    {
                        return GetTokenList(_serverSockList.SockList[I].TokenIDList);
                    }
                }
                return null;
            }
            catch (System.ObjectDisposedException)
            {
                return null;
            }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(System.Reflection.MethodBase.GetCurrentMethod().Name + " : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Joins the keys with ':' and splits them back into an array; the values are ignored. Keys
        /// "A" and "B" give "A:B:", then "A:B", then ["A","B"]. An empty dictionary gives a
        /// one-element array holding an empty string, and a key such as "x:y" comes back as two
        /// elements.
        /// </summary>
        private string[] GetTokenList(Dictionary<string, string> d)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, string> keypair in d)
            {
                builder.Append(keypair.Key).Append(":");
            }
            string str = builder.ToString();
            str = str.TrimEnd(':');
            return str.Split(new char[] { ':' });
        }

        /// <summary>
        /// Does nothing unless IsSocketLive reports rfstateRef as live. When it is, every entry in
        /// the list is dropped, not only rfstateRef: connected sockets are shut down, closed,
        /// removed by StateIndex and reported through OnDisconnect, while sockets that are no
        /// longer connected are only removed, with no event.
        /// </summary>
        public void ResetSocketList(SockState rfstateRef)
        {

            int len;
            int I;
            if (_serverSockList == null)
                return;
            len = _serverSockList.SockList.Count;
            // Checked once: the loop may close rfstateRef itself before it reaches the rest.
            bool live = _serverSockList.IsSocketLive(ref rfstateRef);
            //And check for all the connections whethe they have disconnected or not; backwards,
            //since each close removes its entry
            for (I = len - 1; I >= 0; I--)
            {

                if (live)
                {
                    if (this._serverSockList.SockList[I].WSocket.Connected)
                    {
                        // Read once: closing it lets its receive callback drop it from the list.
                        SockState stateRef = this._serverSockList.SockList[I];
                        stateRef.WSocket.Shutdown(SocketShutdown.Both);
                        stateRef.WSocket.Close();
                        this._serverSockList.CloseSocket(stateRef.StateIndex);

                        if (OnDisconnect != null)
                            OnDisconnect(stateRef);
                    }
                    else
                    {
                        if (this._serverSockList.SockList[I] != null)
                        {
                            this._serverSockList.CloseSocket(this._serverSockList.SockList[I].StateIndex);
                        }
                    }

                }
            }
        }


        #endregion " Functions "

        #region "   Heart Beat Private Method   "

        /// <summary>
        /// Ticks every 30000 ms once StartHeartBeatCheck enables it.
        /// </summary>
        private Timer HeartBeatCheck;
        /// <summary>
        /// With the default timeout of 150000 ms, a peer whose last packet came 160 s ago gives
        /// 160000 &gt; 150000, so it gets OnHeartBeatDisconnect and then, through ResetSocket,
        /// OnDisconnect as well. Exceptions are swallowed so the check keeps running on later
        /// ticks.
        /// </summary>
        private void HeartBeatCheck_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                for (int I = 0; I < _serverSockList.SockList.Count; I++)
                {
                    TimeSpan timeDiff = DateTime.Now.Subtract(_serverSockList.SockList[I].LastPacketTime);

                    if (timeDiff.TotalMilliseconds > this.HeartBeatTimeOut)
                    {
                        if (OnHeartBeatDisconnect != null)
                            OnHeartBeatDisconnect(_serverSockList.SockList[I]);
                        ResetSocket(this._serverSockList.SockList[I]);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Interval sets the silence timeout in milliseconds, not the tick period, which stays at
        /// 30000 ms. With 60000, a silent peer is dropped after somewhere between 60 and 90
        /// seconds.
        /// </summary>
        public void StartHeartBeatCheck(int Interval)
        {
            this.HeartBeatTimeOut = Interval;
            HeartBeatCheck.Enabled = true;
        }

        /// <summary>
        /// Broadcasts HeartBeatPacket to every list entry on each tick once StartHeartBeatSend
        /// enables it.
        /// </summary>
        private Timer HeartBeatSend;
        private byte[] HeartBeatPacket;

        /// <summary>
        /// Interval is the tick period in milliseconds. A value of zero or less makes
        /// Timer.Interval throw, which is swallowed, and the timer stays off. The same packet array
        /// is reused for every broadcast.
        /// </summary>
        public void StartHeartBeatSend(int Interval, byte[] hartbeatPacket)
        {
            try
            {
                this.HeartBeatPacket = hartbeatPacket;
                HeartBeatSend.Interval = Interval;
                HeartBeatSend.Enabled = true;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Skips the broadcast while no packet has been set; send failures are handled per entry
        /// inside the broadcast.
        /// </summary>
        private void HeartBeatSend_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (this.HeartBeatPacket != null)
                    BroadCast(this.HeartBeatPacket);
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

    }
}
