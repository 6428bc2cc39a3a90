/*
 * Declares the fixed binary layouts of the packets this client exchanges, plus two helpers that
 * turn a filled struct into bytes. Every struct except ClientCode uses sequential layout with Pack
 * = 1, so fields sit back to back with no padding and a packet's marshaled size is the plain sum
 * of its field sizes. All structs except ClientCode and ContractInformation begin with a
 * MessageHeader; those two are embedded inside MappedClient, OrderRequest and TradeConfirmation.
 * To produce a packet, fill a struct, set its MsgHeader from GetHeader, then pass it with its
 * length to StructureToByte, which marshals it into a new byte array.
 */
using System;
using System.Runtime.InteropServices;

namespace ClientInterface.ZALVIVEL
{
    public class CTSPackets
    {
        /// <summary>
        /// Marshaled size with Pack = 1 is header 10 + TokenNo 4 + ExpiryDate 4 + Symbol 11 +
        /// GenBuyRef, GenSellRef and Divisor 12 = 41 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AdminUpdateGenRef
        {
            public MessageHeader MsgHeader;
            public int TokenNo;
            public int ExpiryDate;
            /// <summary>
            /// ByValTStr reserves a fixed SizeConst-character buffer and writes a terminating null,
            /// so this 11-character field carries at most 10 characters and truncates longer
            /// strings. Under the default Ansi character set each character is one byte, and
            /// shorter strings still take all 11 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Symbol;
            public int GenBuyRef;
            public int GenSellRef;
            public int Divisor;
        }

        /// <summary>
        /// The size is 10 + MemberID 11 + MemberName 50 + TokenNo 4 + Symbol 11 + ExpiryDate 4 +
        /// three ints 12 = 102 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AdminUpdateRef
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string MemberName;
            public int TokenNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Symbol;
            public int ExpiryDate;
            public int BuyRef;
            public int SellRef;
            public int Divisor;
        }

        /// <summary>
        /// The size is 10 + 11 + 2 + 4 = 27 bytes. Because of Pack = 1, UniqueId starts at offset
        /// 21 and ExchangeRequest at offset 23, neither of them aligned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BCastLogonRequest
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientId;
            public short UniqueId;
            public int ExchangeRequest;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ChatMessage
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;
            /// <summary>
            /// The body is a fixed 1000-byte field that holds up to 999 characters, so the whole
            /// packet is 10 + 33 + 1000 + 40 = 1083 bytes however short the text is.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1000)]
            public string message;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string From;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Sendto;
        }

        /// <summary>
        /// This struct has no StructLayout attribute, so it gets the default sequential layout with
        /// normal packing, and the marshaler may insert padding before ExchangeId. An entry inside
        /// MappedClient therefore need not be 13 bytes.
        /// </summary>
        public struct ClientCode
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string code;
            public short ExchangeId;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClientLimit
        {
            public MessageHeader MsgHeader;
            public int TokenNo;
            public int OrderQty;
            public long OrderValue;
            public short ContractCriteria;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string Symbol;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ExpiryDate;
            public int SingleOrderQuantity;
            /// <summary>
            /// By default each decimal marshals as a 16-byte DECIMAL, so the eight decimal fields
            /// in this struct take 128 bytes together.
            /// </summary>
            public decimal SingleOrderValue;
            public decimal MaxBuyTurnOver;
            public decimal MaxSellTurnOver;
            public decimal MaxTotalTurnOver;
            public decimal Deposit;
            public int Percentage;
            public int GrossLimitQuantity;
            public decimal M2MLimit;
            public decimal Exposer;
            public decimal MarginPerLot;
            public short Operation;
        }

        /// <summary>
        /// This struct is embedded inline, not by reference, in OrderRequest and TradeConfirmation,
        /// where it spans 4 + 12 + 4 + 4 + 3 + 7 = 34 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ContractInformation
        {
            public int TokenNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Symbol;
            public int ExpiryDate;
            public int StrikePrice;
            /// <summary>
            /// Series has a 3-character buffer, so at most 2 characters survive marshaling.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string Series;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string InstrumentName;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ContractStructure
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string InstrumentName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Symbol;
            public int TokenNo;
            /// <summary>
            /// By default DateTime marshals as an OLE Automation date, an 8-byte double, not as its
            /// tick count. Note that ExpiryDate is an int, a DateTime or a string depending on the
            /// struct, so it cannot be copied between packets field for field.
            /// </summary>
            public DateTime ExpiryDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string SecurityDescription;
            public int LotSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string TradingUnit;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string PriceUnit;
            public decimal PriceNumerator;
            public decimal PriceDenominator;
            public decimal GeneralNumerator;
            public decimal GeneralDenominator;
            public int HighPrice;
            public int LowPrice;
            public int TickSize;
            public decimal Multiplier;
            public decimal BuyRef;
            public decimal SellRef;
            public decimal GenBuyRef;
            public decimal GenSellRef;
            public decimal Commision;
            public int PriceDivisor;
        }

        /// <summary>
        /// The size is header 10 + ExchangeId 4 + four shorts 8 + FileName 26 + Data 1024 = 1072
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DownLoadData
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            public short DataType;
            public short NoOfParts;
            public short CurrPart;
            public short DataSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string FileName;
            /// <summary>
            /// ByValArray embeds Data as a fixed 1024-byte block, so every DownLoadData marshals to
            /// the same length whatever value DataSize holds.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
            public byte[] Data;
        }

        /// <summary>
        /// DownLoadEnd, HeartBeat, LogoffRequest, LogoffResponse, StartStopDownLoad and
        /// SystemInfoRequest each hold only the 10-byte header, so only the header fields, such as
        /// TransCode, tell them apart.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DownLoadEnd
        {
            public MessageHeader MsgHeader;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ExchangeMessage
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            /// <summary>
            /// A 251-character buffer carries up to 250 characters, which makes the packet 10 + 4 +
            /// 251 = 265 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 251)]
            public string Message;
        }

        /// <summary>
        /// The size is 17 bytes: header 10, UniqueId 2, ExchangeId 4, IsConnected 1. The flag is
        /// declared as a byte rather than bool so that it takes exactly one byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GatewayMessage
        {
            public MessageHeader MsgHeader;
            public short UniqueId;
            public int ExchangeId;
            public byte IsConnected;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HeartBeat
        {
            public MessageHeader MsgHeader;
        }

        /// <summary>
        /// The size is 11 bytes: the header plus a one-byte flag.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InvalidMessage
        {
            public MessageHeader MsgHeader;
            public byte IsConnected;
        }

        /// <summary>
        /// The size is 10 + 11 + 11 + 26 = 58 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LocationInfo
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationId;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LogoffRequest
        {
            public MessageHeader MsgHeader;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LogoffResponse
        {
            public MessageHeader MsgHeader;
        }

        /// <summary>
        /// The size is 10 + three 11-byte strings + three shorts = 49 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LogonRequest
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Password;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string NewPassword;
            public short MinorVersion;
            public short MajorVersion;
            public short Reserved;
        }

        /// <summary>
        /// The size is 10 + four 11-byte strings + ClientIPAddress 15 + three shorts 6 = 75 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LogonRequestExchange
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Password;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string NewPassword;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ClientIPAddress;
            public short MinorVersion;
            public short MajorVersion;
            public short Reserved;
        }

        /// <summary>
        /// The size is 130 bytes: header 10, three strings 47, ExchangesAllowed 4, Status 1, six
        /// shorts 12, two ints 8, then LocationId, MemberId and CtclId 48.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LogonResponse
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string Name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string NewPassword;
            public int ExchangesAllowed;
            /// <summary>
            /// Under the struct's default Ansi character set, a char field marshals as a single
            /// byte, not two.
            /// </summary>
            public char Status;
            public short ResponseCode;
            public short UniqueId;
            public short MgrMinorVersion;
            public short MgrMajorVersion;
            public short LastOrderNo;
            public short NoOfScriptAllowed;
            public int LastLogonTime;
            public int Reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclId;
        }

        /// <summary>
        /// The size is 87 bytes; Status again takes one byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LogonResponseExchange
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            public short UniqueID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string Name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string NewPassword;
            public short PasswordExpire;
            public char Status;
            public short ResponseCode;
            public short MgrMinorVersion;
            public short MgrMajorVersion;
            public int LastLogonTime;
            public int Reserved;
        }

        /// <summary>
        /// The size is 10 + 11 + 11 + 2 = 34 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ManagerLogOnDetails
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            public short UniqueId;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MappedClient
        {
            public MessageHeader MsgHeader;
            /// <summary>
            /// This count is a separate byte, while CodeArray always marshals all 10 ClientCode
            /// entries, so the packet size does not depend on NoOfRecords.
            /// </summary>
            public byte NoOfRecords;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public ClientCode[] CodeArray;
        }

        /// <summary>
        /// The size is 10 + 4 + 2 + 2 = 18 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MarketNotification
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            public short MarketType;
            public short MarketStatus;
        }

        /// <summary>
        /// The header is 10 bytes: TransCode at offset 0, MessageSize at 2, MessageTime at 4 and
        /// ErrorCode at 8. Each packet that embeds it puts it at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MessageHeader
        {
            public short TransCode;
            public short MessageSize;
            public int MessageTime;
            public short ErrorCode;
        }

        /// <summary>
        /// The size is 275 bytes. IntOrderNo starts at 14, LoginId at 32, ContractInfo at 43,
        /// Clientcode at 127, ExchRemarks at 214, and LTPOb ends the packet at 271.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OrderRequest
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            public long IntOrderNo;
            public long ExchangeOrderNo;
            public short UniqueId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string LoginId;
            /// <summary>
            /// The nested struct's 34 bytes are laid out in place, so every field after it is
            /// shifted by 34.
            /// </summary>
            public ContractInformation ContractInfo;
            public short BookType;
            public short ValidityType;
            public short BuySell;
            public int Price;
            public int TriggerPrice;
            public int PriceDivisor;
            public short MarketProtection;
            public int Qty;
            public int QtyRemaining;
            public int QtyTraded;
            public int EntryTime;
            public int ModifiedTime;
            public int GtdTime;
            public int TriggerTime;
            public short AccountType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Clientcode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclId;
            public short AvgPrice;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string UserRemarks;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string ExchRemarks;
            public short BranchID;
            public short DietUniqueId;
            public short OrderStatus;
            public int LTPOb;
        }

        /// <summary>
        /// The size is 245 bytes, of which the six decimals take 96. ExpiryDate here is a
        /// 10-character string holding at most 9 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Parameter
        {
            public MessageHeader MsgHeader;
            public short ReferenceInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string MemberName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Symbol;
            public int TokenNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string ExpiryDate;
            public decimal BuyRefference;
            public decimal SellRefference;
            public decimal BuyLimitOffset;
            public decimal SellLimitOffset;
            public decimal Commission;
            public decimal VAT;
            public short Operation;
        }

        /// <summary>
        /// The size is 106 bytes. The four flags after MaxScripts are single bytes, the nine double
        /// fields take 72, and AutoSquareOnLoss and IsFIIclient close the packet.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RMSResponse
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            public short MaxScripts;
            public byte RmsOnOff;
            public byte ClientSideCheck;
            public byte AdminSideCheck;
            public byte Unlimited;
            public int SingleOrderQty;
            public double SingleOrderVal;
            public double OpenPositionVal;
            public double BuyTurnOver;
            public double SellTurnOver;
            public double MaxTurnOver;
            public double GrossExposure;
            public double MarginLimit;
            public int BadTradePrice;
            public int IndexProtection;
            public double MarketWidePL;
            public double M2MLoss;
            public byte AutoSquareOnLoss;
            public byte IsFIIclient;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StartStopDownLoad
        {
            public MessageHeader MsgHeader;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StatusNotification
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string LoginID;
            public char CtclStatus;
            public char MemberStatus;
            public char ClientStatus;
        }

        /// <summary>
        /// The size is 10 + 4 + 8 + 4 + 2 + 2 = 30 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StopLossTriggerNotification
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            public long ExchangeOrderNo;
            public int TriggerTime;
            /// <summary>
            /// IntOrderNo is a 2-byte ushort here but an 8-byte long in OrderRequest and
            /// TradeConfirmation, so values above 65535 do not fit in this field.
            /// </summary>
            public ushort IntOrderNo;
            public short UniqueId;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SystemInfoRequest
        {
            public MessageHeader MsgHeader;
        }

        /// <summary>
        /// The size is 10 + 11 + 11 = 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SystemInformation
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclId;
        }

        /// <summary>
        /// The size is 10 + 4 + 4 = 18 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TokenAddRequest
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            public int TokenNo;
        }

        /// <summary>
        /// The size is 276 bytes. Its opening fields up to ContractInfo match OrderRequest's
        /// offsets, but after ContractInfo the fields differ, so the two packets cannot be
        /// overlaid.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TradeConfirmation
        {
            public MessageHeader MsgHeader;
            public int ExchangeId;
            public long IntOrderNo;
            public long ExchangeOrderNo;
            public short UniqueId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string LoginId;
            public ContractInformation ContractInfo;
            public short BuySell;
            public int Qty;
            public int QtyRemaining;
            public int QtyTraded;
            public int QtyTradedTotal;
            public int OrderPrice;
            public int PriceDivisor;
            public long TradeNo;
            public int TradeTime;
            public int TradePrice;
            public short BookType;
            public short ValidityType;
            public int GoodTillDate;
            public short AccountType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Clientcode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclId;
            public short AvgPrice;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string UserRemarks;
            public short TradeStatus;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ExchangeRemarks;
            public short BranchID;
            public short DietUniqueId;
            public int NoOfLegs;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TradeDetail
        {
            public MessageHeader MsgHeader;
            /// <summary>
            /// The ID fields here use 8-character buffers, holding at most 7 characters, whereas
            /// other packets use 11.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string MemberID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string CtclID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string LoginID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;
            public int TokenNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string Symbol;
            public DateTime ExpiryDate;
            public int MTokenNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string MSymbol;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string MExpiryDate;
            public decimal MTradePrice;
            public decimal Ref;
            public decimal VAT;
            public decimal TradePrice;
            public short BuyorSell;
            public int TradedQty;
            public long ExchangeOrderNo;
            public long MExchangeOrderNo;
            public long TradeNo;
            public long MTradeNo;
        }

        /// <summary>
        /// The size is 10 + four ints 16 = 26 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UpdateGenRef
        {
            public MessageHeader MsgHeader;
            public int TokenNo;
            public int GenBuyRef;
            public int GenSellRef;
            public int Divisor;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UpdateRef
        {
            public MessageHeader MsgHeader;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;
            public int TokenNo;
            public decimal BuyRef;
            public decimal SellRef;
            /// <summary>
            /// By default a bool marshals as a 4-byte Win32 BOOL, so the packet is 10 + 11 + 4 + 16
            /// + 16 + 4 = 61 bytes.
            /// </summary>
            public bool IsRemove;
        }

        /// <summary>
        /// This method sets only TransCode and MessageSize, leaving MessageTime and ErrorCode at 0.
        /// In the default unchecked context, the cast to short wraps lengths above 32767; for
        /// example, 40000 becomes -25536.
        /// </summary>
        public static MessageHeader GetHeader(short code, int length)
        {
            return new MessageHeader { MessageSize = (short)length, TransCode = code };
        }

        /// <summary>
        /// This method marshals structurePacket into a temporary unmanaged block of length bytes,
        /// copies that block into a new managed array, then frees the block. StructureToPtr writes
        /// the whole struct, so length must be at least the struct's marshaled size; for example,
        /// HeartBeat needs 10.
        /// </summary>
        public static byte[] StructureToByte(object structurePacket, int length)
        {
            byte[] b2 = new byte[length]; ;
            IntPtr i = Marshal.AllocHGlobal(length);
            Marshal.StructureToPtr(structurePacket, i, true);
            // The copy has to happen before FreeHGlobal, because once the block is released its
            // bytes can no longer be read.
            Marshal.Copy(i, b2, 0, length);
            Marshal.FreeHGlobal(i);
            return b2;
        }
    }
}
