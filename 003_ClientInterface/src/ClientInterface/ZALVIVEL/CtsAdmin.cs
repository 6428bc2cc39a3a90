/*
 * Declares fixed-layout records for administration data. They cover client, member, user and
 * contract masters, contract allocation, internal order numbers, and the online or offline state
 * of clients and managers. Each struct begins with a CTSPackets.MessageHeader and uses sequential
 * layout with Pack = 1, so fields follow one another with no padding. CTSMethods.RawDataToObject
 * can then turn a byte buffer into one. Strings are fixed-width inline buffers sized by SizeConst,
 * so field order and sizes set the byte layout, and changing either moves every later field.
 */
using System;
using System.Runtime.InteropServices;
using ClientInterface.CTSCommon;

namespace ClientInterface.ZALVIVEL
{
    public class CtsAdmin
    {
        /// <summary>
        /// With Pack = 1 each field's offset is the sum of the sizes before it, so inserting,
        /// removing or resizing a field shifts everything after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AClientMaster
        {
            public CTSPackets.MessageHeader MsgHeader;

            /// <summary>
            /// Signon User ID for member ::=>
            /// </summary>        
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MemberID;

            /// <summary>
            /// ByValTStr reserves SizeConst characters inline and the marshaler keeps the last one
            /// for the terminating null, so CtclID holds at most 10 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ClientName;

            public Int16 Status;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Password;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public Int16 Operation;
            public DateTime LastPasswordDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string PreviousPassword;
            /// <summary>
            /// bool marshals by default as a 4-byte Win32 BOOL, not one byte, and that size counts
            /// toward the offsets of the later fields.
            /// </summary>
            public bool IsReset;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ContactNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 70)]
            public string EmailID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string Address;
            public Int32 Pincode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)]
            public string Remarks;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string MobileID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string MobPassword;
            public Int32 UniqueCtcl;
            public Int32 UniqueMember;


        }

        /// <summary>
        /// InstrumentName and Symbol are 12-slot buffers, so names of 12 or more characters come
        /// through cut to 11.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AContractMaster
        {
            public CTSPackets.MessageHeader MsgHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string InstrumentName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string Symbol;

            public Int32 TokenNo;

            public DateTime ExpiryDate;

            public Int32 LotSize;



            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string SecurityDescription;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string TradingUnit;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string PriceUnit;

            public decimal PriceNumerator;

            public decimal PriceDenominator;

            public decimal GeneralNumerator;

            public decimal GeneralDenominator;

            public decimal HighPrice;

            public decimal LowPrice;

            public decimal TickSize;

            public decimal Multiplier;

            public Int32 PriceDivisor;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ContractType;

            public decimal StrikePrice;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string OptionType;

            public Int16 PermitedToTrade;

            public Int16 Operation;

        }

        /// <summary>
        /// Holds only the header, a 26-slot LocationID and the Int32 order number. With Pack = 1
        /// and the default Ansi character set, the number starts 26 bytes past the end of the
        /// header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AIntOrderNoDetail
        {
            public CTSPackets.MessageHeader MsgHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public Int32 IntOrderNo;
        }

        /// <summary>
        /// MemberID here is 8 slots but 11 in AClientMaster and ContractAllocation, so an ID of 8
        /// to 10 characters fits those and is cut to 7 here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AMemberMaster
        {
            public CTSPackets.MessageHeader MsgHeader;

            /// <summary>
            /// Signon User ID for member ::=>
            /// </summary>        
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string MemberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string Membername;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ContactNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
            public string Address;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 70)]
            public string EmailID;

            public Int16 Status;

            public Int16 Operation;

            public Int32 Pincode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)]
            public string Remarks;

            public Int32 UniqueMember;
        }

        /// <summary>
        /// Password takes 8 slots while PreviousPassword takes 11, so a password of 8 to 10
        /// characters fits the second field but is cut to 7 in the first.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AUserMaster
        {
            public CTSPackets.MessageHeader MsgHeader;

            /// <summary>
            /// Signon User ID for member ::=>
            /// </summary>        
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String MemberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String CtclID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String CtclName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public String Address;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public String ContactNo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String Password;

            public Int16 Status;

            public Int16 Operation;

            public Int32 PinCode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public String PreviousPassword;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 70)]
            public String EmailID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public String Remarks;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public String IPAddress;

            public bool IsReset;

            public DateTime PwdChangedTime;

            public Int32 UniqueMember;
        }

        /// <summary>
        /// Symbol has the same 12-slot width as AContractMaster.Symbol, so a symbol moved between
        /// the two is truncated the same way.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ContractAllocation
        {
            public CTSPackets.MessageHeader MsgHeader;

            /// <summary>
            /// Signon User ID for member ::=>
            /// </summary>        
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public String MemberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public String CtclID;

            public Int16 Opearion;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String Symbol;

            public Int32 TokenNo;

            public DateTime ExpiryDate;

        }

        /// <summary>
        /// LoginTime travels as a 26-slot string rather than a DateTime, so the reader gets text
        /// and must parse it to get a time.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OnlineOffLineClient
        {
            public CTSPackets.MessageHeader MsgHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MenberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string UserID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ClientID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string ClientName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public Int16 Opearion;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LoginTime;

        }

        /// <summary>
        /// Matches OnlineOffLineClient field for field, with CtclID and CtclName where that struct
        /// has ClientID and ClientName, so the two share one byte layout and size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OnlineOffLineManager
        {
            public CTSPackets.MessageHeader MsgHeader;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string MenberID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string UserID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string CtclID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string CtclName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LocationID;

            public Int16 Opearion;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string LoginTime;

        }


    }
}
