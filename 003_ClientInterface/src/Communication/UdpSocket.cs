using System;
using System.Net;
using System.Net.Sockets;

namespace Communication
{
    public class UdpSocket
    {
        #region Delegates

        public delegate void SocketConnectHandler();

        public delegate void SocketDataArrivalHandler(byte[] data);

        public delegate void SocketErrorHandler(string error);

        #endregion


        #region Events

        /// <summary>
        /// Event triggered through a delegate to return a disconnected state
        /// </summary>
        public event SocketConnectHandler OnDisconnect;

        /// <summary>
        /// Event triggered through a delegate with an array of bytes received on the socket
        /// </summary>
        public event SocketDataArrivalHandler OnDataArrival;

        /// <summary>
        /// Event triggered through a delegate to pass error messages
        /// </summary>
        public event SocketErrorHandler OnError;

        #endregion


        #region Private Fields

        /// <summary>
        /// Local socket
        /// </summary>
        private Socket                  _sockMain;

        /// <summary>
        /// Buffer size for receiving and sending data
        /// </summary>
        private static int              _bufferSize = 32768;

        private byte[]                  _bBuffer = new byte[_bufferSize];
        private IPAddress               _ipAddress;
        private IPEndPoint              _ipEndPointLocal;

        /// <summary>
        /// The group endpoint that SendMultiCast sends to
        /// </summary>
        private IPEndPoint              _ipEndPointRemote;

        /// <summary>
        /// The endpoint for the receiving socket; each receive replaces it with the sender
        /// </summary>
        private EndPoint                _endPointRemote;

        private bool _isJoined;

        private String _remoteHostname;

        private int _remotePort;
        #endregion


        #region Public Properties

        /// <summary>
        /// Return the local host name
        /// </summary>
        public String LocalHostname
        {
            // The name is looked up on every access and is not cached.
            get { return Dns.GetHostName(); }
        }

        // RemoteHostname property
        public String RemoteHostname 
        {
            get { return this._remoteHostname;  }
            private set {this._remoteHostname = value;}
        }

        // RemotePort property
        public int RemotePort
        {
            get { return this._remotePort; }
            private set { this._remotePort = value; }
        }

        /// <summary>
        /// Return the connection state (True/False)
        /// </summary>
        public bool IsConnected
        {
            // True from a Connect that joined the group and started receiving until ResetSocket.
            get { return _isJoined; }
        }

        /// <summary>
        /// Sets the size of the buffer used to write to the socket
        /// </summary>
        public static int SetBufferSize
        {
            get { return _bufferSize; }
            // The value is static, so it applies to every instance. It only affects buffers
            // allocated after the change.
            set { _bufferSize = value; }
        }
        #endregion


        #region Constructor/Finaliser

        public UdpSocket()
        {
            this.RemotePort = 0;
        }

        public UdpSocket(string ipAddress, int port)
        {
            this.RemotePort = 0;
            this.RemoteHostname = ipAddress;
            this.RemotePort = port;
        }
        #endregion


        #region Network Processes

        public void Connect()
        {
            Connect(this.RemoteHostname, this.RemotePort);
        }

        /// <summary>
        /// Connects to a socket at the specified address and on the specified port
        /// </summary>
        /// <param name="address">IP address, e.g - 192.168.1.100</param>
        /// <param name="port">Port, e.g - 3001</param>
        public void Connect(string address, int port)
        {
            Connect(IPAddress.Any, address, port);
        }

        /// <summary>
        /// Connects to a socket at the specified address and on the specified port
        /// </summary>
        /// <param name="ipLocalLan">Local Subnet IP address, e.g - 192.168.0.1</param>
        /// <param name="address">IP address, e.g - 192.168.1.100</param>
        /// <param name="port">Port, e.g - 3001</param>
        public void Connect(string ipLocalLan, string address, int port)
        {
            IPAddress IPsrc;
            // An unparseable local address falls back to listening on all interfaces.
            if (IPAddress.TryParse(ipLocalLan, out IPsrc))
                Connect(IPsrc, address, port);
            else
                Connect(IPAddress.Any, address, port);
        }

        /// <summary>
        /// Connects to a socket at the specified address and on the specified port
        /// </summary>
        /// <param name="ipLocalLan">Local Subnet IP address, e.g - 192.168.0.1</param>
        /// <param name="address">IP address, e.g - 192.168.1.100</param>
        /// <param name="port">Port, e.g - 3001</param>
        public void Connect(IPAddress ipLocalLan, string address, int port)
        {
            _sockMain = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            RemoteHostname = address;
            RemotePort = port;

            try
            {
                // The local port is the same as the group port, because datagrams sent to the
                // group arrive on that port.
                _ipEndPointLocal = new IPEndPoint(ipLocalLan, RemotePort);
                // Address reuse must be set before Bind. It lets several sockets on this machine
                // bind the same port and all receive the group's traffic.
                _sockMain.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                _sockMain.Bind(_ipEndPointLocal);
                // A hostname or malformed address throws FormatException here. It is reported
                // through OnError, and the socket stays bound but not listening.
                _ipAddress = IPAddress.Parse(RemoteHostname);
                if (_ipAddress != null)
                    _ipEndPointRemote = new IPEndPoint(_ipAddress, RemotePort);
                _endPointRemote = _ipEndPointRemote;

                if (_ipAddress != null)
                    _sockMain.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(_ipAddress, ipLocalLan));

                _bBuffer = new byte[_bufferSize];
                _sockMain.BeginReceiveFrom(_bBuffer, 0, _bufferSize, SocketFlags.None, ref _endPointRemote, SockDataArrival, _endPointRemote);
                _isJoined = true;
            }
            catch (ObjectDisposedException) { }
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(ex.Message);
            }
        }

        /// <summary>
        /// Sends the specified data over the connected socket
        /// </summary>
        /// <param name="data">The data to send</param>
        public void SendMultiCast(byte[] data)
        {

            try
            {
                // data must fit in a single UDP datagram. Errors are reported through OnError, not
                // thrown.
                _sockMain.SendTo(data, SocketFlags.None, _ipEndPointRemote);

            }
            catch (Exception ex)
            {
                if (OnError != null)
                {
                    OnError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes and resets the socket.  Fires the OnDisconnect event.  Used also as a clean up method
        /// </summary>
        public void ResetSocket()
        {
            try
            {
                if (_sockMain.Connected)
                    _sockMain.Shutdown(SocketShutdown.Both);
                _sockMain.Close();
                _isJoined = false;
                // OnDisconnect is raised only if Shutdown and Close both succeed, since any
                // exception skips it silently.
                if (OnDisconnect != null)
                    OnDisconnect();
            }
            catch (Exception) { }
        }


        #endregion


        #region Class Methods

        /// <summary>
        /// Delegated event handler called when the receiving socket receives data
        /// </summary>
        private void SockDataArrival(IAsyncResult iar)
        {

            try
            {
                // The filled buffer is set aside and a fresh one installed before the next receive
                // is posted, so the array handed to listeners is never overwritten by later
                // datagrams.
                byte[] bTmpBuffer = _bBuffer;
                _bBuffer = new byte[_bufferSize];
                // This replaces _endPointRemote with the sender of this datagram; SendMultiCast
                // still sends to the group endpoint built in Connect.
                int iBytes = _sockMain.EndReceiveFrom(iar, ref _endPointRemote);
                // Only the bytes actually received are copied. A 100-byte datagram yields a
                // 100-byte array, not one of _bufferSize bytes.
                byte[] bBuffer = new byte[iBytes];
                Array.Copy(bTmpBuffer, bBuffer, iBytes);

                // The next receive is posted before listeners run, so a slow OnDataArrival handler
                // does not delay the next read. If anything above throws, no receive is posted and
                // the loop ends; the error is reported through OnError.
                _sockMain.BeginReceiveFrom(_bBuffer, 0, _bufferSize, SocketFlags.None, ref _endPointRemote, SockDataArrival, _endPointRemote);

                // This runs on a thread-pool callback thread, so Windows Forms handlers must
                // marshal to the UI thread before touching controls.
                if (OnDataArrival != null)
                    OnDataArrival(bBuffer);

            } catch (ObjectDisposedException) {}
            catch (Exception ex)
            {
                if (OnError != null)
                    OnError(ex.Message);
            }
        }
        #endregion
    }
}
