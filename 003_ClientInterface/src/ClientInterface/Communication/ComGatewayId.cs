/*
 * Gateway bit flags that combine with bitwise OR; All, as -1, sets every bit of the short.
 */
using System;

namespace ClientInterface.Communication
{
    [Flags]
    public enum ComGatewayId : short
    {
        All = -1,
        None = 0,
        CME = 1,
        DGCX = 2,
        TTFIX = 4,
        SMX = 8,
        GBOT = 16,
        XTAPI = 32,
        CTS = 64,
        BFX = 128
    }  
}
