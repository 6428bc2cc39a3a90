using System;
using System.Runtime.InteropServices;

namespace ZALVIVEL
{
    /// <summary>
    /// Packets built by CTSMACXConverUtils: a header that carries the size before the code,
    /// and the logon request that follows it.
    /// </summary>
    public class CTSMCXConvertAPI
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MessageHeader
        {
            public Int16 MessageSize;
            public Int16 TransCode;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LogonRequest
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientId;
        }
    }
}
