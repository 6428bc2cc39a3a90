/*
 * Defines plain structs of ints and doubles whose field order fixes their marshaled layout,
 * because C# structs default to sequential layout. Each message struct begins with the same
 * four-int header, so all of them share the same first 16 bytes of layout.
 */
using System.Runtime.InteropServices;
namespace ClientInterface.ZALVIVEL
{
    public class CTSBcastPackets
    {
        /// <summary>
        /// Three ints, so 12 bytes when marshaled. MarketPicture holds five of these per side, 60
        /// bytes each.
        /// </summary>
        public struct BestFive
        {
            public int Quantity;
            public int OrderPrice;
            public int TotalNumberOfOrders;
        }
        public struct BroadcastMessageHeader
        {
            public int ExchangeTimeStamp; 
            public int TransCode;
            public int ExchangeId; 
            public int Reserved;
        }

        /// <summary>
        /// The header plus four ints gives 32 bytes, with no padding needed.
        /// </summary>
        public struct ChangeOfDPRForBroadCast
        {
            public BroadcastMessageHeader BcastHeader;
            public  int TokenNo;
            public  int LowPrice;
            public int HighPrice;
            public int Divisor; 
        }

        public struct HeartBeart
        {
            public BroadcastMessageHeader BcastHeader;
        }

        public struct MarketPicture
        {
            public BroadcastMessageHeader BcastHeader; 
            public  int TokenNo; 
            public double TotalQuantityTraded; 
            public int LastTradedPrice; 
            public int LastTradedQuantity; 
            public int LastTradeTime;
            public int AverageTradedPrice; 
            public double TotalBuyQuantity; 
            public double TotalSellQuantity; 
            public int ClosePrice; 
            public int OpenPrice; 
            public int HighPrice;
            public int LowPrice; 
            public int CurrentOpenInterest; 
            public int TotalTrades; 
            public int YearlyHigh; 
            public int YearlyLow; 
            public double TotalTradedValue; 
            /// <summary>
            /// Under default struct marshaling this char is one ANSI byte, and padding follows so
            /// Divisor stays four-byte aligned. Reordering or retyping fields moves these gaps and
            /// every later offset.
            /// </summary>
            public char NetChangeIndicator; 
            public int Divisor; 
            public int DailyAllowedQty; 
            /// <summary>
            /// Marshaled inline as exactly five entries. In a default-constructed struct this array
            /// is null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public BestFive[] Best5Sell; 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public BestFive[] Best5Buy;
        }
    }
}
