/*
 * Plain value types for broadcast messages: a shared header struct is embedded first in each
 * message type, and MarketPicture adds two fixed arrays of BestFive price levels. None of them
 * carries a StructLayout attribute, so C# applies sequential layout with default packing, and the
 * int and double fields may be padded for alignment, unlike the Pack = 1 types elsewhere in this
 * namespace.
 */
using System.Runtime.InteropServices;

namespace ZALVIVEL
{
    public class CTSBcastPackets
    {
        /// <summary>
        /// One entry of the five-deep buy and sell arrays held by MarketPicture.
        /// </summary>
        public struct BestFive
        {
            public  int Quantity;
            public int OrderPrice;
            public int TotalNumberOfOrders;
        }
        
        public struct BroadcastMessageHeader
        {
            public int ExchangeTimeStamp;
            public int TransCode;
            public int ExchangeID;
            public int Reserved;
        }

        public struct ChangeOfDPRForBroadCast
        {
            public BroadcastMessageHeader BcastHeader;
            public int TokenNo;
            public int LowPrice;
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
            public int TokenNo;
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
            public char NetChangeIndicator;
            public int Divisor;
            public int DailyAllowedQty;
            /// <summary>
            /// The marshaller copies five BestFive entries inline for each array, so each array
            /// needs five elements when the struct is marshalled out.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public BestFive[] Best5Sell;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public BestFive[] Best5Buy;
   
        }

  
    }
    }
