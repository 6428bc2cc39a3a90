/*
 * Declares fixed-layout admin message structs for marshaling to or from a flat block of bytes,
 * each starting with a MessageHeader and followed by fields in a set order. Every struct uses
 * sequential layout with Pack = 1, so fields sit back to back with no padding, and each string is
 * an inline fixed-width buffer rather than a pointer. Because the byte layout follows field order
 * and the declared widths, adding, removing or reordering a field changes every offset after it
 * and the total size.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using static ZALVIVEL.CTSPackets;
namespace ZALVIVEL
{
    /// <summary>
    /// Holds no state and serves only as the enclosing type for the nested structs, which are named
    /// as CTSAdminPackets.AUserMaster and so on.
    /// </summary>
    public class CTSAdminPackets
    {
        public CTSAdminPackets()
        {}

        #region User Master
        /// <summary>
        /// Pack = 1 removes alignment padding, so for example the int PinCode begins right after
        /// the two shorts with no gap even when that offset is not a multiple of four. With no
        /// CharSet given, strings marshal as ANSI, one byte per character.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AUserMaster
        {
            /// <summary>
            /// Comes first in this and every other struct here, so the header bytes always lead the
            /// message and the payload starts at the header's marshaled size.
            /// </summary>
            public MessageHeader MsgHeader;
            /// <summary>
            /// ByValTStr with SizeConst = 8 reserves exactly 8 bytes inline, and the last slot
            /// holds the terminating null, so at most 7 characters carry through marshaling. A
            /// shorter value still takes the full 8 bytes.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string MemberID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string CtclID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string CtclName;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string Address;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ContactNo;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string Password;

            /// <summary>
            /// Two 2-byte shorts followed by a 4-byte int, 8 bytes together with no gap because of
            /// Pack = 1.
            /// </summary>
            public short Status;
            public short Operation;
            public int PinCode;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string PreviousPassword;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 70)]
            public string EmailID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string Remarks;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string IPAddress;

            /// <summary>
            /// A bool field marshals by default as a 4-byte Win32 BOOL, not a single byte, and that
            /// width counts toward the offsets of the fields after it.
            /// </summary>
            public bool IsReset;
            /// <summary>
            /// DateTime marshals by default as an 8-byte OLE Automation date, so both ends of the
            /// exchange must read it in that encoding.
            /// </summary>
            public DateTime PwdChangedTime;

            public int UniqueMember;

        }
        #endregion

        #region Client Master
        /// <summary>
        /// Follows the same header-then-payload pattern as AUserMaster, but its field widths
        /// differ, so the two structs do not share offsets even for fields with the same name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AClientMaster
        {
            public MessageHeader MsgHeader;

            /// <summary>
            /// MemberID and CtclID are 11 bytes here against 8 in AUserMaster, so up to 10
            /// characters fit here and only 7 there.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ClientName;

            public short Status;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Password;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public short Operation;

            /// <summary>
            /// Marshaled as an 8-byte OLE date like the other DateTime fields. IsReset further down
            /// is again a 4-byte BOOL.
            /// </summary>
            public DateTime LastPasswordDate;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string PreviousPassword;

            public bool IsReset;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ContactNo;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 70)]
            public string EmailID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string Address;

            public int Pincode;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 200)]
            public string Remarks;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string MobileID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string MobPassword;

            /// <summary>
            /// These two ints close the struct, so they fill its last 8 bytes.
            /// </summary>
            public int UniqueCtcl;
            public int UniqueMember;
        }
        #endregion

        #region Member Master
        /// <summary>
        /// The fixed text takes 8 + 50 + 15 + 150 + 70 + 200 = 493 bytes, and the numbers take 2 +
        /// 2 + 4 + 4 = 12, so the payload after the header is 505 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AMemberMaster
        {
            public MessageHeader MsgHeader;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string MemberID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string Membername;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ContactNo;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string Address;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 70)]
            public string EmailID;

            public short Status;
            public short Operation;
            public int Pincode;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 200)]
            public string Remarks;

            public int UniqueMember;
        }
        #endregion

        #region Limit Master
        /// <summary>
        /// Has no string fields, so every size comes from the types alone: short 2 bytes, int 4,
        /// Int64 8, bool 4 and decimal 16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AClientLimit
        {
            public MessageHeader MsgHeader;
            /// <summary>
            /// TMID, UserID and ClientID are ints here, while the string-based structs carry member
            /// and client IDs as fixed-width text.
            /// </summary>
            public int TMID;
            public int UserID;
            public int ClientID;
            public int TokenNo;
            public int LotSize;
            public int OrderQty;
            public Int64 OrderValue;
            public Int64 MaxBuyTurnOver;
            public Int64 MaxSellTurnOver;
            public Int64 Deposite;
            public int Margin;
            public int GrossLimitQty;
            public int BuyLimitQty;
            public int SellLimitQty;
            public int BuyTradeQty;
            public int SellTradeQty;
            public int NetQty;
            /// <summary>
            /// decimal fields marshal by default as the 16-byte DECIMAL structure, and IsComplete
            /// between them adds a 4-byte BOOL.
            /// </summary>
            public decimal MarginReq;
            public bool IsComplete;
            public decimal DepositeMargin;
            public decimal SymbolMargin;
            public short Operation;
        }
        #endregion

        #region Contract Master
        /// <summary>
        /// InstrumentName and Symbol are each 12 bytes wide, leaving room for 11 characters apiece.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AContractMaster
        {
            public MessageHeader MsgHeader;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string InstrumentName;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Symbol;
            public int TokenNo;
            public DateTime ExpiryDate;
            public int LotSize;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string SecurityDescription;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string TradingUnit;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string PriceUnit;
            /// <summary>
            /// The eight decimal fields from PriceNumerator through Multiplier take 16 bytes each,
            /// 128 bytes together, and StrikePrice below adds another 16.
            /// </summary>
            public decimal PriceNumerator;
            public decimal PriceDenominator;
            public decimal GeneralNumerator;
            public decimal GeneralDenominator;
            public decimal HighPrice;
            public decimal LowPrice;
            public decimal TickSize;
            public decimal Multiplier;
            public int PriceDivisor;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ContractType;
            public decimal StrikePrice;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string OptionType;
            public short PermitedToTrade; 
            public short Operation;
        }
        #endregion

        #region Trade Details
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TradeDetail
        {
            public CTSPackets.MessageHeader MsgHeader;
            
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string MemberID;
            
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string CtclID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string LoginID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public int TokenNo;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string Symbol;

            public DateTime ExpiryDate;
            public int MTokenNo;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string MSymbol;
            /// <summary>
            /// MExpiryDate is held as 50-byte text, while ExpiryDate above is an 8-byte DateTime,
            /// so the two dates use different encodings in the byte layout.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string MExpiryDate;
            /// <summary>
            /// The four Decimal fields take 16 bytes each, 64 together, before the 2-byte
            /// BuyorSell.
            /// </summary>
            public Decimal MTradePrice;
            public Decimal Ref;
            public Decimal VAT;
            public Decimal TradePrice;
            public Int16 BuyorSell;
            public int TradedQty;
            /// <summary>
            /// The four Int64 fields close the struct, 32 bytes in all.
            /// </summary>
            public Int64 ExchangeOrderNo;
            public Int64 MExchangeOrderNo;
            public Int64 TradeNo;
            public Int64 MTradeNo;
        }
        #endregion

        #region Online Member
        /// <summary>
        /// Has the same field widths and order as OnlineOffLineManager, with ClientID and
        /// ClientName where that struct has CtclID and CtclName. The payload after the header is
        /// therefore 11 + 11 + 11 + 50 + 26 + 2 + 26 = 137 bytes in both.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OnlineOffLineClient
        {
            public MessageHeader MsgHeader;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MenberID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string UserID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ClientName;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public short Opearion;

            /// <summary>
            /// LoginTime is carried as 26-byte text holding up to 25 characters, not as a DateTime.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LoginTime;
        }
        #endregion

        #region Online Member
        /// <summary>
        /// Its 137-byte payload after the header matches OnlineOffLineClient field for field in
        /// width, so a reader sized for one fits the other.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OnlineOffLineManager
        {
            public MessageHeader MsgHeader;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MenberID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string UserID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string CtclName;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public short Opearion;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LoginTime;
        }
        #endregion

        #region ParameterSetting
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ParameterSetting
        {
            public MessageHeader MsgHeader;
 	        
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Symbol;

            public int TokenNo;

            /// <summary>
            /// ExpiryDate is 50-byte text here, unlike the 8-byte DateTime used for it in
            /// AContractMaster and ContractAllocation.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ExpiryDate;

            public int TMIID;

            public int UserID;

            public int ClientID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string TMName;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string UserName;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ClientName;

            /// <summary>
            /// Five decimal fields, each a 16-byte DECIMAL when marshaled and 80 bytes together,
            /// are followed by a 2-byte short that closes the struct.
            /// </summary>
            public decimal BuyLimitOffSet;

            public decimal SellLimitOffSet;

            public decimal Commision;

            public decimal BuySpread;

            public decimal SellSpread;

            public short Operatoin;
        }
        #endregion

        #region ContractAllocation
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ContractAllocation
        {
            public MessageHeader MsgHeader;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MenberID;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;
            /// <summary>
            /// The 2-byte short sits between CtclID and Symbol, so with Pack = 1 Symbol starts
            /// right after it at whatever offset that gives.
            /// </summary>
            public short Opearion;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Symbol;
            public int TokenNo;
            /// <summary>
            /// The only DateTime here ends the struct, so it fills the last 8 bytes of the
            /// marshaled message.
            /// </summary>
            public DateTime ExpiryDate;  
        }
        #endregion

        #region Internal Order No
        /// <summary>
        /// The smallest struct here, with a payload after the header of a 26-byte LocationID plus a
        /// 4-byte int, 30 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AIntOrderNoDetail
        {
            public CTSPackets.MessageHeader MsgHeader;

            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public int IntOrderNo;
        }
        #endregion
    }
}
