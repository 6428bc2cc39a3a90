/*
 * Fixed-size binary layouts for exchange messages, meant to be copied to and from byte buffers by
 * the interop marshaller. Every struct is sequential with Pack = 1, so fields sit back to back in
 * declaration order with no padding, and a struct's size is the plain sum of its fields. Small
 * blocks such as MessageHeader, InstrumentInformation and OrderAttribute are nested inline into
 * the larger order, trade and broadcast records, so resizing or reordering one of them shifts the
 * offsets of every record that contains it. Strings are fixed byte runs of SizeConst, one byte per
 * character under the default ANSI character set.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALVIVEL
{
    public class NestedStructures
    {
        /// <summary>
        /// Marshals to 12 bytes: three two-byte fields at offsets 0, 2 and 4, the four-byte
        /// ExchangeTimeStamp at 6 and ProductID at 10. It leads both LatestOrderState and
        /// LatestMultiLegOrderState, so their own fields start at offset 12.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MessageHeader
        {
            [MarshalAs(UnmanagedType.U2)]
            public ushort MessageCode;

            [MarshalAs(UnmanagedType.U2)]
            public ushort MessageSize;

            [MarshalAs(UnmanagedType.U2)]
            public ushort ErrorCode;

            [MarshalAs(UnmanagedType.U4)]
            public uint ExchangeTimeStamp;

            [MarshalAs(UnmanagedType.U2)]
            public ushort ProductID;
        }

        /// <summary>
        /// Two bytes in all, one byte Data followed by one byte Reserved; no flag bits are decoded
        /// here, so Data is carried as a raw byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ConditionalOrderCancellationTerms
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte Data;

            [MarshalAs(UnmanagedType.U1)]
            public byte Reserved;
        }

        /// <summary>
        /// Marshals to 19 bytes: an 11-byte InstrumentCode buffer, then InstrumentIdentifier at
        /// offset 11 and ExpiryDate at 15. Because its size is odd, every field after it in a
        /// containing struct lands at an unaligned offset, which Pack = 1 permits.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InstrumentInformation
        {
            /// <summary>
            /// ByValTStr with SizeConst 11 reserves 11 bytes; the marshaller writes at most 10
            /// characters plus a terminating null, so a longer code is cut to its first 10
            /// characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string InstrumentCode;

            [MarshalAs(UnmanagedType.U4)]
            public uint InstrumentIdentifier;

            [MarshalAs(UnmanagedType.U4)]
            public uint ExpiryDate;
        }

        /// <summary>
        /// Marshals to 318 bytes. Trace: header 12 plus ReasonCode gives 14, the instrument block
        /// brings it to 33, the fields through OrderTime end at 87, OrderAttribute adds one byte
        /// (88), the four IDs reach 104, Account 106, the string buffers 11 + 51 + 129 + 13 reach
        /// 310, and TerminalInfo ends at 318.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LatestOrderState
        {
            [MarshalAs(UnmanagedType.Struct)]
            public MessageHeader structMessageHeader;

            [MarshalAs(UnmanagedType.U2)]
            public ushort ReasonCode;

            [MarshalAs(UnmanagedType.Struct)]
            public InstrumentInformation structInstrumentInformation;

            [MarshalAs(UnmanagedType.U2)]
            public ushort TypeOfOrder;

            [MarshalAs(UnmanagedType.U2)]
            public ushort SessionID;

            /// <summary>
            /// An eight-byte IEEE double on the wire, so this number is read and written as
            /// floating point rather than as an integer.
            /// </summary>
            [MarshalAs(UnmanagedType.R8)]
            public double ExchangeOrderNumber;

            [MarshalAs(UnmanagedType.U2)]
            public ushort BuyOrSell;

            [MarshalAs(UnmanagedType.U4)]
            public uint DisclosedQuantity;

            [MarshalAs(UnmanagedType.U4)]
            public uint DisclosedQuantityRemaining;

            [MarshalAs(UnmanagedType.U4)]
            public uint PendingOrderQuantity;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderQuantity;

            [MarshalAs(UnmanagedType.U4)]
            public uint QuantityTradedToday;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderPrice;

            [MarshalAs(UnmanagedType.U4)]
            public uint TriggerPrice;

            [MarshalAs(UnmanagedType.U4)]
            public uint GoodTillDate;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderEntryTime;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderTime;

            /// <summary>
            /// One inline byte, which places LogonID at offset 88.
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            public OrderAttribute structOrderAttribute;

            [MarshalAs(UnmanagedType.U4)]
            public uint LogonID;

            [MarshalAs(UnmanagedType.U4)]
            public uint CPBrokerID;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradingMemberID;

            [MarshalAs(UnmanagedType.U4)]
            public uint ClearingMemberID;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Account;

            /// <summary>
            /// The four text buffers in this struct hold 10, 50, 128 and 12 usable characters after
            /// the terminating null each ByValTStr reserves.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string UserReferenceText;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
            public string RejectionReason;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ParticipantID;

            [MarshalAs(UnmanagedType.R8)]
            public double TerminalInfo;
        }

        /// <summary>
        /// Marshals to 50 bytes: the four-byte PendingQuantity, then the 46-byte
        /// IndividualLegOrderDetails.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LatestMultiLegOrderInformation
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint PendingQuantity;

            [MarshalAs(UnmanagedType.Struct)]
            public IndividualLegOrderDetails structIndividualLegOrderDetails;
        }

        /// <summary>
        /// Marshals to 416 bytes: 266 bytes of fixed fields ending with NumberOfLegs, then three
        /// 50-byte leg slots. Its field order differs from LatestOrderState (ParticipantID precedes
        /// ClearingMemberID, and TerminalInfo precedes RejectionReason), so offsets cannot be
        /// reused between the two.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LatestMultiLegOrderState
        {
            [MarshalAs(UnmanagedType.Struct)]
            public MessageHeader structMessageHeader;

            [MarshalAs(UnmanagedType.U2)]
            public ushort ReasonCode;

            [MarshalAs(UnmanagedType.U2)]
            public ushort TypeOfOrder;

            [MarshalAs(UnmanagedType.R8)]
            public double ExchangeMultiLegReferenceNumber;

            [MarshalAs(UnmanagedType.I4)]
            public int SpreadOrderprice;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderEntryTime;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderTime;

            [MarshalAs(UnmanagedType.U4)]
            public uint LogonID;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradingMemberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ParticipantID;

            [MarshalAs(UnmanagedType.U4)]
            public uint ClearingMemberID;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Account;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string UserReferenceText;

            [MarshalAs(UnmanagedType.R8)]
            public double TerminalInfo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
            public string RejectionReason;

            [MarshalAs(UnmanagedType.U2)]
            public ushort MLOrderAttributeIdentifier;

            [MarshalAs(UnmanagedType.U2)]
            public ushort NumberOfLegs;

            /// <summary>
            /// The marshaller always copies exactly three entries, whatever NumberOfLegs holds; the
            /// array needs three elements before marshalling out, and nothing here limits reads to
            /// NumberOfLegs.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public LatestMultiLegOrderInformation[] structLatestMultiLegOrderInformation;
        }

        /// <summary>
        /// A 416-byte wrapper whose layout is identical to LatestMultiLegOrderState, since that
        /// struct is its only field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MultiLegOrderDownload
        {
            [MarshalAs(UnmanagedType.Struct)]
            public LatestMultiLegOrderState structLatestMultiLegOrderState;
        }

        /// <summary>
        /// Marshals to 322 bytes: the 318-byte LatestOrderState, then PendingQuantity at offset
        /// 318.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OrderDownload
        {
            [MarshalAs(UnmanagedType.Struct)]
            public LatestOrderState structLatestOrderState;

            [MarshalAs(UnmanagedType.U4)]
            public uint PendingQuantity;
        }

        /// <summary>
        /// Marshals to 21 bytes: timestamp at 0, MessageCode at 4, Reserved1 at 6, a nine-byte
        /// Reserved2 buffer at 8, MessageSize at 17 and Reserved3 at 19. Its field order differs
        /// from MessageHeader, so the two are not interchangeable.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BroadCastMessageHeader
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint ExchangeTimeStamp;

            [MarshalAs(UnmanagedType.U2)]
            public ushort MessageCode;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Reserved1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string Reserved2;

            [MarshalAs(UnmanagedType.U2)]
            public ushort MessageSize;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Reserved3;
        }

        /// <summary>
        /// Marshals to 39 bytes; the 33-byte BroadCastGroup buffer puts Port at offset 35.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BroadCastServerInfoDetails
        {
            [MarshalAs(UnmanagedType.U2)]
            public ushort ProductID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string BroadCastGroup;

            [MarshalAs(UnmanagedType.U4)]
            public uint Port;
        }

        /// <summary>
        /// Marshals to 38 bytes: InstrumentCode sits at offset 7 after the seven-byte Reserved1,
        /// and ExpiryDate at 23. Unlike InstrumentInformation, it carries no InstrumentIdentifier.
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

            [MarshalAs(UnmanagedType.U4)]
            public uint ExpiryDate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Reserved3;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ConditionOrderCancellationInstrumentDefinition
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte Data;
        }

        /// <summary>
        /// Eight consecutive four-byte fields, 32 bytes in total, with Time at offset 0 and
        /// DayOfWeek at 28.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HostTimeInfo
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint Time;

            [MarshalAs(UnmanagedType.U4)]
            public uint Year;

            [MarshalAs(UnmanagedType.U4)]
            public uint Month;

            [MarshalAs(UnmanagedType.U4)]
            public uint Day;

            [MarshalAs(UnmanagedType.U4)]
            public uint Hour;

            [MarshalAs(UnmanagedType.U4)]
            public uint Min;

            [MarshalAs(UnmanagedType.U4)]
            public uint Sec;

            [MarshalAs(UnmanagedType.U4)]
            public uint DayOfWeek;
        }

        /// <summary>
        /// Marshals to 46 bytes: the 19-byte instrument block, BuyOrSell at 19, OrderPrice at 21,
        /// ExchangeOrderNumber at 25, the three quantities at 33, 37 and 41, and the one-byte
        /// OrderAttribute at 45.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct IndividualLegOrderDetails
        {
            [MarshalAs(UnmanagedType.Struct)]
            public InstrumentInformation structInstrumentInformation;

            [MarshalAs(UnmanagedType.U2)]
            public ushort BuyOrSell;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderPrice;

            [MarshalAs(UnmanagedType.R8)]
            public double ExchangeOrderNumber;

            [MarshalAs(UnmanagedType.U4)]
            public uint PendingOrderQuantity;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderQuantity;

            [MarshalAs(UnmanagedType.U4)]
            public uint QuantityTradedToday;

            [MarshalAs(UnmanagedType.Struct)]
            public OrderAttribute structOrderAttribute;
        }

        /// <summary>
        /// Marshals to 42 bytes. Two-byte flags sit between the eight-byte rates, so with Pack = 1
        /// InitialBuyMargin starts at offset 6 and SpecialBuyMarginRate at 26.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InstrumentMarginAttributes
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint InstrumentIdentifier;

            [MarshalAs(UnmanagedType.U2)]
            public ushort FlatorPercentageConfigurationforInitialMargin;

            [MarshalAs(UnmanagedType.R8)]
            public double InitialBuyMargin;
            
            [MarshalAs(UnmanagedType.R8)]
            public double InitialSellMargin;
            
            [MarshalAs(UnmanagedType.U2)]
            public ushort InitialMarginSpreadBenefitOnofOffFlag;
            
            [MarshalAs(UnmanagedType.U2)]
            public ushort FlatorPercentageConfigurationforSpecialMargin;
            
            [MarshalAs(UnmanagedType.R8)]
            public double SpecialBuyMarginRate;
            
            [MarshalAs(UnmanagedType.R8)]
            public double SpecialSellMarginRate;

        }

        /// <summary>
        /// Marshals to 105 bytes: the 19-byte instrument block, a two-byte Reserved, then two
        /// 42-byte attribute sets, the Old one at offset 21 and the New one at 63.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InstrumentMarginInformation
        {
            [MarshalAs(UnmanagedType.Struct)]
            public InstrumentInformation structInstrumentInformation;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Reserved;

            [MarshalAs(UnmanagedType.Struct)]
            public InstrumentMarginAttributes structInstrumentMarginAttributesOld;

            [MarshalAs(UnmanagedType.Struct)]
            public InstrumentMarginAttributes structInstrumentMarginAttributesNew;
        }

        /// <summary>
        /// 24 bytes: identifier at 0, two eight-byte doubles at 4 and 12, and LastTradedPrice at
        /// 20.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MostActiveInstrumentInfo
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint InstrumentIdentifier;

            [MarshalAs(UnmanagedType.R8)]
            public double TotalQuantityTraded;

            [MarshalAs(UnmanagedType.R8)]
            public double TotalValueTraded;

            [MarshalAs(UnmanagedType.U4)]
            public uint LastTradedPrice;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OpenInterestDetails
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint CurrentOpenInterest;
        }

        /// <summary>
        /// One raw byte embedded in LatestOrderState, IndividualLegOrderDetails and
        /// TradeNotification; no bits are decoded here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OrderAttribute
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte Data;
        }

        /// <summary>
        /// 14 bytes. OrderPrice is the only signed field, marshalled as I4, so it round-trips
        /// negative values while the quantities stay unsigned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OrderByPrice
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint Quantity;

            [MarshalAs(UnmanagedType.I4)]
            public int OrderPrice;

            [MarshalAs(UnmanagedType.U4)]
            public uint TotalNumberOfOrders;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Reserved;
        }

        /// <summary>
        /// 26 bytes; OrderNumber starts at offset 10, after LogOnID, BuyOrSell and TradedTime.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ResubmitTradesForApproval
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint LogOnID;

            [MarshalAs(UnmanagedType.U2)]
            public ushort BuyOrSell;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradedTime;

            [MarshalAs(UnmanagedType.R8)]
            public double OrderNumber;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradeNumber;

            [MarshalAs(UnmanagedType.U4)]
            public uint InstrumentIdentifier;
        }

        /// <summary>
        /// Four unsigned four-byte fields, 16 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TopGainerLoserInstrumentInfo
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint InstrumentIdentifier;

            [MarshalAs(UnmanagedType.U4)]
            public uint PreviousClosePrice;

            [MarshalAs(UnmanagedType.U4)]
            public uint LastTradedPrice;

            [MarshalAs(UnmanagedType.U4)]
            public uint PercentageChange;
        }

        /// <summary>
        /// Marshals to 224 bytes. Trace: OrderNumber, the two IDs and BuyOrSell reach 18, the four
        /// quantities and OrderPrice 38, OrderAttribute 39, the fields through TradedTime 67, the
        /// instrument block 86, TypeOfOrder and Account 90, ClientID 101, ClearingMemberID 105,
        /// UserReferenceText 156, the spread fields 164, Status 166, the 13-, 13- and 26-byte
        /// buffers 218, SessionID 220, and OrderLastUserUpdateTime 224.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TradeNotification
        {
            [MarshalAs(UnmanagedType.R8)]
            public double OrderNumber;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradingMemberID;

            [MarshalAs(UnmanagedType.U4)]
            public uint LogonID;

            [MarshalAs(UnmanagedType.U2)]
            public ushort BuyOrSell;

            [MarshalAs(UnmanagedType.U4)]
            public uint OriginalQuantity;

            [MarshalAs(UnmanagedType.U4)]
            public uint DisclosedQuantity;

            [MarshalAs(UnmanagedType.U4)]
            public uint TotalQuantityRemaining;

            [MarshalAs(UnmanagedType.U4)]
            public uint DisclosedQuantityRemaining;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderPrice;

            [MarshalAs(UnmanagedType.Struct)]
            public OrderAttribute structOrderAttribute;

            [MarshalAs(UnmanagedType.U4)]
            public uint CPBrokerID;

            [MarshalAs(UnmanagedType.U4)]
            public uint GoodTillDate;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradeNumber;

            [MarshalAs(UnmanagedType.U4)]
            public uint QuantityTraded;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradedPrice;

            [MarshalAs(UnmanagedType.U4)]
            public uint QuantityTradedToday;

            [MarshalAs(UnmanagedType.U4)]
            public uint TradedTime;

            [MarshalAs(UnmanagedType.Struct)]
            public InstrumentInformation structInstrumentInformation;

            [MarshalAs(UnmanagedType.U2)]
            public ushort TypeOfOrder;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Account;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;

            [MarshalAs(UnmanagedType.U4)]
            public uint ClearingMemberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string UserReferenceText;

            /// <summary>
            /// SpreadPrice and SpreadInstrumentIdentifier are signed I4, unlike the other four-byte
            /// fields here, so their top bit reads as a sign.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int SpreadPrice;

            [MarshalAs(UnmanagedType.I4)]
            public int SpreadInstrumentIdentifier;

            [MarshalAs(UnmanagedType.U2)]
            public ushort Status;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ParticipantID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ParticipantClearingMemberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string InstitutionalRemarks;

            [MarshalAs(UnmanagedType.U2)]
            public ushort SessionID;

            [MarshalAs(UnmanagedType.U4)]
            public uint OrderLastUserUpdateTime;
        }
    }
}
