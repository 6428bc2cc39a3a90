using System;
using System.Collections.Generic;
using ClientInterface.ZALVIVEL;

namespace ClientInterface.Communication
{
    /// <summary>
    /// Connected sockets; removals shift the later entries, so each socket keeps its own index in
    /// StateIndex, given when it is added.
    /// </summary>
    public class SocketList
    {
        public List<SockState> SockList = new List<SockState>(TcpScoket.MaxAllowedConn);
        private int _nextIndex;

        public bool AddSocket(ref SockState sckState)
        {
            if (SockList.Contains(sckState))
                return false;

            sckState.StateIndex = _nextIndex++;
            SockList.Add(sckState);
            return true;
        }

        public void CloseSocket(ref SockState sckState)
        {
            if (SockList.Contains(sckState))
                SockList.Remove(sckState);
        }

        /// <summary>
        /// Removes the socket whose StateIndex is index.
        /// </summary>
        public void CloseSocket(int index)
        {
            SockList.RemoveAll(s => s.StateIndex == index);
        }

        public bool IsSocketLive(ref SockState sckState)
        {
            if (SockList.Contains(sckState))
                return true;

            return false;
        }
    }
}
