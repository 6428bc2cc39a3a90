/*
 * Wraps one UDP socket that joins a multicast group, receives its datagrams asynchronously and can
 * send to that group. A constructor stores the group address and port. Connect binds to the local
 * interface on the group's port, joins the group and starts the receive loop, and ResetSocket
 * closes the socket. Each datagram is copied into an array of its exact length and raised through
 * OnDataArrival, errors go to OnError, and a reset raises OnDisconnect.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Communication
{
    public class UdpSocketData
    {
        /// <summary>
        /// Shared by all instances: 1024*60 gives 61440 bytes per receive buffer.
        /// </summary>
        static int _bufferSize = 1024*60;
        static string _sLocalIpAddress = "0.0.0.0";
        byte[] _bBuffer;
       
        /// <summary>
        /// Passed by ref to each receive, which overwrites it with the sender of that datagram.
        /// </summary>
        EndPoint _endPointRemote;
        IPAddress _ipAddress;
        IPEndPoint _ipEndPointLocal;
        IPEndPoint _ipEndPointRemote;

        Socket _sockMain;
        string _wsIpAddress;
        int _wsPort;

        EndPoint brdEndPoint;
        bool _isJoined;

        #region delegate and events
        public delegate void SocketConnectHandler();
        public delegate void SocketDataArrivalHandler(byte[] data);
        public delegate void SocketErrorHandler(string error);

        public event SocketDataArrivalHandler OnDataArrival;
        public event SocketConnectHandler OnDisconnect;
        public event SocketErrorHandler OnError;
        #endregion

        #region Constructor
        public UdpSocketData()
        {
            _bBuffer = new byte[_bufferSize];
            _wsPort = 0;
        }

        public UdpSocketData(string ipAddress, int port)
        {
            _bBuffer = new byte[_bufferSize];
            _wsPort = 0; 
            _wsIpAddress = ipAddress;
            _wsPort = port;
        }

        public UdpSocketData(string ipAddress, int port,string LocalIp)
        {
            _bBuffer = new byte[_bufferSize];
            _wsPort = 0;
            _wsIpAddress = ipAddress;
            _wsPort = port;
            _sLocalIpAddress = LocalIp;
        }
        #endregion

        #region Connect

        public void Connect()
        {
            Connect(_wsIpAddress, _wsPort);
        }

        /// <summary>
        /// The static local address is parsed here, outside Connect's try block, so a malformed
        /// value throws to the caller.
        /// </summary>
        public void Connect(string address, int port)
        {
            Connect(IPAddress.Parse(_sLocalIpAddress), address, port);
        }

        /// <summary>
        /// Creates a new socket, binds it with address reuse on the group's port, joins the group
        /// on the local interface and posts the first receive. A bad address throws to the caller,
        /// because it is parsed before the try. A failure inside the try closes the socket, goes to
        /// OnError and leaves IsConnected unchanged.
        /// </summary>
        public void Connect(IPAddress ipLocalLan, string address, int port)
        {
            _sockMain = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _wsIpAddress = address;
            _wsPort = port;
            // Sends go to the group address and port that this instance last connected.
            brdEndPoint = new IPEndPoint(IPAddress.Parse(address), port);

            try
            {
                _ipEndPointLocal = new IPEndPoint(ipLocalLan, _wsPort);
                _sockMain.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                _sockMain.Bind(_ipEndPointLocal);

                _ipAddress = IPAddress.Parse(_wsIpAddress);

                if (_ipAddress != null)
                {
                    // Only seeds the ref argument of BeginReceiveFrom; port 0 does not matter
                    // because each receive replaces the endpoint with the sender.
                    _ipEndPointRemote = new IPEndPoint(_ipAddress, 0);
                }

                _endPointRemote = _ipEndPointRemote;

                //Join the multicast group on the network interface if ip address is not null
                if (_ipAddress != null)
                {
                    _sockMain.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership,
                    new MulticastOption(_ipAddress, ipLocalLan));
                }
                _bBuffer = new byte[_bufferSize];
                _sockMain.BeginReceiveFrom(_bBuffer, 0, _bufferSize, SocketFlags.None, ref _endPointRemote,
                    SockDataArrival, _endPointRemote);
                _isJoined = true;

            }
            catch (ObjectDisposedException) { }
            catch (Exception ex)
            {
                _sockMain.Close();
                if (OnError != null)
                {
                    OnError(ex.Message);
                }
            }
        }

        public void Connect(string address, int port, string LocalIp)
        {
            Connect(IPAddress.Parse(LocalIp), address, port);
        }

        #endregion

        /// <summary>
        /// Every exception is swallowed, so a call made before any Connect does nothing and raises
        /// no event.
        /// </summary>
        public void ResetSocket()
        {
            try
            {
                if (_sockMain.Connected)
                    _sockMain.Shutdown(SocketShutdown.Both);
                _sockMain.Close();
                _isJoined = false;

                if (OnDisconnect != null)
                {
                    OnDisconnect();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends one datagram to the group from the last Connect; before any Connect the socket is
        /// null, and the failure goes to OnError.
        /// </summary>
        public void SendMultiCast(byte[] data)
        {
            try
            {
                _sockMain.SendTo(data, SocketFlags.None, brdEndPoint);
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
        /// Swaps in a fresh buffer, ends the receive, copies only the received bytes and posts the
        /// next receive before raising OnDataArrival. The handler therefore gets its own array
        /// while the next datagram can arrive. Closing the socket ends the loop silently through
        /// ObjectDisposedException; any other failure before the repost also ends it, but is
        /// reported.
        /// </summary>
        void SockDataArrival(IAsyncResult iar)
        {
            try
            {
                 byte[] buffer = _bBuffer;
                _bBuffer = new byte[_bufferSize];
                int nBytesTransferred = _sockMain.EndReceiveFrom(iar, ref _endPointRemote);

                byte[] bRawData = new byte[nBytesTransferred];
                Array.Copy(buffer, bRawData, nBytesTransferred);

                _sockMain.BeginReceiveFrom(_bBuffer, 0, _bufferSize, SocketFlags.None,
                ref _endPointRemote, SockDataArrival, _endPointRemote);

                if (OnDataArrival != null)
                {
                    OnDataArrival(bRawData);
                }
            }
            catch (ObjectDisposedException) { }
            catch (Exception ex)
            {
                if (OnError != null)
                {
                    OnError(ex.Message);
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                // True from a Connect that joined the group and started receiving until
                // ResetSocket.
                return _isJoined;
            }
        }

        public string LocalHostname
        {
            get
            {
                return Dns.GetHostName();
            }
        }

        public string RemoteHostname
        {
            get
            {
                return _wsIpAddress;
            }
        }

        public int RemotePort
        {
            get
            {
                return _wsPort;
            }
        }
        /// <summary>
        /// This only affects buffers allocated afterwards, such as the one Connect allocates.
        /// </summary>
        public static int SetBufferSize
        {
            set { _bufferSize = value; }
            get { return _bufferSize; }
        }

    }
}
