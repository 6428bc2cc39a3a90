using System;
using System.Collections.Generic;
using ClientInterface.ZALVIVEL;

namespace ClientInterface.Communication
{
    /// <summary>
    /// Connected sockets; list position serves as a connection index, so removals shift the later
    /// entries.
    /// </summary>
    public class SocketList
    {
        public List<SockState> SockList = new List<SockState>(TcpScoket.MaxAllowedConn);

        public bool AddSocket(ref SockState sckState)
        {
            if (SockList.Contains(sckState))
                return false;

            SockList.Add(sckState);
            return true;
        }

        public void CloseSocket(ref SockState sckState)
        {
            if (SockList.Contains(sckState))
                SockList.Remove(sckState);
        }

        /// <summary>
        /// Nulls the slot instead of removing it, so other indexes stay valid; Contains and the
        /// other lookups then have to tolerate null entries.
        /// </summary>
        public void CloseSocket(int index)
        {
            if(SockList.Count > index)
                SockList[index] = null;
        }

        public bool IsSocketLive(ref SockState sckState)
        {
            if (SockList.Contains(sckState))
                return true;

            return false;
        }
    }
}
