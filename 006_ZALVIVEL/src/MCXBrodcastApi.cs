/*
 * Declares the binary layouts of broadcast messages as structs that the interop marshaler maps to
 * and from raw bytes. Every struct uses sequential layout with Pack = 1, so fields sit back to
 * back with no padding, and the sizes given below are plain sums of field widths. Message structs
 * begin with the 16-byte BroadCastMessageHeader and embed the smaller record structs inline. Their
 * fixed arrays and strings always take their full declared size.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALVIVEL
{
    #region Mcx Brodcast Packets
    public class MCXBrodcastApi
    {
        /// <summary>
        /// Takes 12 bytes. MessageCode sits at offset 0 here but at offset 4 in
        /// BroadCastMessageHeader, so one header cannot be read through the other.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MessageHeader
        {
            public UInt16 MessageCode;

            public UInt16 MessageSize;

            public UInt16 ErrorCode;

            public UInt32 ExchangeTimeStamp;

            public UInt16 ProductID;
        }

        /// <summary>
        /// Takes 16 bytes: the time stamp at offset 0, MessageCode at 4 and MessageSize at 12, with
        /// reserved fields between them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BroadCastMessageHeader
        {
            public UInt32 ExchangeTimeStamp;

            public UInt16 MessageCode;

            public UInt16 Reserved1;

            public UInt32 Reserved2;

            public UInt16 MessageSize;

            public UInt16 Reserved3;
        }

        /// <summary>
        /// Takes 30 bytes: the 16-byte header, 2 reserved bytes, then the instrument id and two
        /// prices of 4 bytes each.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ChangeOfDailyPriceRangeNotification
        {
            public BroadCastMessageHeader Header;

            public UInt16 Reserved;

            public UInt32 InstrumentIdentifier;

            public int LowPrice;

            public int HighPrice;
        }

        /// <summary>
        /// Takes 38 bytes (7 + 11 + 5 + 4 + 11) under the default ANSI char set, where each
        /// ByValTStr field occupies SizeConst bytes. When marshaling from managed code, a ByValTStr
        /// string is cut to SizeConst - 1 characters to leave room for the terminating null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BroadcastInstrumentInformation
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string Reserved1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string InstrumentCode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string Reserved2;

            public UInt32 ExpiryDate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Reserved3;
        }

        /// <summary>
        /// Takes 304 bytes: a 16-byte header, reserved blocks of 12 and 34 bytes, a 2-byte length
        /// field and a 240-byte text area.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ExchangeMessages
        {
            public BroadCastMessageHeader Header;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Reserved1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
            public string Reserved2;

            public UInt16 MessageLength;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 240)]
            public string Message;
        }

        /// <summary>
        /// The embedded BroadcastInstrumentInformation is laid out inline at offset 18, right after
        /// the header and the 2-byte reserved string. The prices here are unsigned, while
        /// MarketPicture declares its prices as int; both are 4 bytes wide.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MarketCloseStatistics
        {
            public BroadCastMessageHeader Header;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string Reserved1;

            public BroadcastInstrumentInformation BcastInstrumentInfo;

            public Int16 Reserved2;

            public UInt32 OpenPrice;

            public UInt32 HighPrice;

            public UInt32 LowPrice;

            public UInt32 ClosePrice;

            public UInt32 TotalQuantityTraded;

            /// <summary>
            /// This 8-byte field starts at offset 78 with no alignment padding: 16 + 2 + 38 + 2 +
            /// 16 + 4.
            /// </summary>
            public double TotalValueTraded;

            public UInt32 PreviousDaysClosePrice;

            public UInt32 HighestPriceEver;

            public UInt32 LowestPriceEver;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string Reserved3;

            public UInt32 InstrumentIdentifier;

            public UInt32 Reserved4;

            public UInt32 LastUpdateTime;

            public UInt32 TotalTrades;

            public UInt32 CurrentOpenInterest;

            public UInt32 HighestEverOpenInterest;

            public UInt32 LowestEverOpenInterest;

            public UInt32 AverageTradedPrice;

            public UInt32 DateofMarketStatistics;

            public UInt16 SessionID;
        }

        /// <summary>
        /// Takes 243 bytes. With Pack = 1, InstrumentIdentifier starts at odd offset 17, after the
        /// header and one reserved byte. Under the ANSI char set, each char field takes one byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MarketPicture
        {
            public BroadCastMessageHeader Header;

            public byte Reserved1;

            public UInt32 InstrumentIdentifier;

            public char Reserved2;

            public char IndexFlag;

            public UInt32 TotalQuantityTraded;

            public int LastTradedPrice;

            public UInt32 LastTradedQuantity;

            public UInt32 LastTradeTime;

            public int AverageTradedPrice;

            /// <summary>
            /// Each side always occupies five 14-byte OrderByPrice entries, or 70 bytes, so the buy
            /// block starts at offset 43 and the sell block at 113.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public OrderByPrice[] OrdByPriceofBuy;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public OrderByPrice[] OrdByPriceofSell;

            public double TotalBuyQuantity;

            public double TotalSellQuantity;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string Reserved3;

            public int ClosePrice;

            public int OpenPrice;

            public int HighPrice;

            public int LowPrice;

            public UInt16 Reserved4;
            
            /// <summary>
            /// This one-field struct is laid out inline at offset 219 and adds 4 bytes, just as a
            /// plain UInt32 would.
            /// </summary>
            public OpenInterestDetails OpenInterest;
            
            public UInt32 TotalTrades;

            public int HighestPriceEver;

            public int LowestPriceEver;

            public double TotalTradedValue;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OpenInterestDetails
        {
            public UInt32 CurrentOpenInterest;
        }

        /// <summary>
        /// Takes 506 bytes: the header, 2-byte class, 4-byte time, then a 16-bit field before each
        /// array of ten 24-byte MostActiveInstrumentInfo entries. Each array takes its full 240
        /// bytes, whatever the 16-bit fields hold.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MostActiveContractsByVolumeandValueInfo
        {
            public BroadCastMessageHeader Header;

            public UInt16 InstrumentClass;

            public UInt32 LastUpdateTime;

            public UInt16 NumberOfMostActiveVolumeElements;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public MostActiveInstrumentInfo[] MostActInstrumentInfoByVolume;

            public UInt16 NumberOfMostActiveValueElements;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public MostActiveInstrumentInfo[] MostActInstrumentInfoByValue;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MostActiveInstrumentInfo
        {
            public UInt32 InstrumentIdentifier;

            public double TotalQuantityTraded;

            public double TotalValueTraded;

            public UInt32 LastTradedPrice;
        }

        /// <summary>
        /// Takes 14 bytes: quantity, price and order count of 4 bytes each, plus a 2-byte reserved
        /// field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OrderByPrice
        {
            public UInt32 Quantity;

            public int OrderPrice;

            public UInt32 TotalNumberOfOrders;

            public UInt16 Reserved;
        }

        /// <summary>
        /// Takes 346 bytes. It has the same shape as the most-active message, but each array holds
        /// ten 16-byte TopGainerLoserInstrumentInfo entries, so each side takes 160 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TopGainerLoserInfo
        {
            public BroadCastMessageHeader Header;

            public UInt16 InstrumentClass;

            public UInt32 LastUpdateTime;

            public UInt16 NumberOfTopGainerElements;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public TopGainerLoserInstrumentInfo[] TopGainerLoserInstrumentInfoGainers;

            public UInt16 NumberOfTopLosersElements;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public TopGainerLoserInstrumentInfo[] TopGainerLoserInstrumentInfoLosers;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TopGainerLoserInstrumentInfo
        {
            public UInt32 InstrumentIdentifier;

            public UInt32 PreviousClosePrice;

            public UInt32 LastTradedPrice;

            public UInt32 PercentageChange;
        }
    }
    #endregion
}
