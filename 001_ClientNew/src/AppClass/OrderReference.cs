/*
 * Holds one order's index, remark code, separate fresh, modify and cancel request packets, and
 * flags recording which of those requests were sent.
 */
using System;

namespace Client_New.AppClass
{
    public class OrderReference
    {
        public int Index;
        public short Remarks;
        public ClientInterface.ZALVIVEL.CTSPackets.OrderRequest OrderPacket;
        public bool IsModifySend = false;
        public bool IsFreshSend = false;
        public bool IsCancelSend = false;
        public ClientInterface.ZALVIVEL.CTSPackets.OrderRequest OrderModifyPacket;
        public ClientInterface.ZALVIVEL.CTSPackets.OrderRequest OrderCancelpacket;
    }
}
