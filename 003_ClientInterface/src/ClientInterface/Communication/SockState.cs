/*
 * Holds the state of one client connection: its socket, login details, a fixed receive buffer
 * sized by TcpScoket.SetBuffer, and a data buffer that starts out empty.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using ClientInterface.ZALVIVEL;

namespace ClientInterface.Communication
{
    public class SockState
    {
        internal byte[] InternalBuffer = new byte[TcpScoket.SetBuffer];
        public byte[] DataBuffer = new byte[0];

        public Socket WSocket;
        public short UniqueId;
        public string ClientName;
        public bool IsForceClose;
        public string Tag;
        public string LoginId;
        public DateTime LastPacketTime;
        public ComGatewayId GatewayID;
        /// <summary>
        /// SocketList.AddSocket sets this, and it stays the same when earlier entries are removed
        /// from the list.
        /// </summary>
        public int StateIndex;
        public Dictionary<string, string> TokenIDList = new Dictionary<string, string>();
    }
}
