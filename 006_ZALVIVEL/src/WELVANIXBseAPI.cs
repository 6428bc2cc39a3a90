/*
 * Declares fixed-layout record types for unmanaged marshaling, plus a set of Int16 response code
 * constants. The structs hold only fields. Their sequential layout, field sizes and MarshalAs
 * attributes decide how each record is packed as a block of bytes. Response codes are kept apart
 * in their own class, and no code here connects them to the records.
 */
using System;
using System.Runtime.InteropServices;


namespace ZALVIVEL
{
    /// <summary>
    /// This class only groups the nested struct types, which callers name as
    /// WELVANIXBseConvertApi.ScripMaster and so on. It has no members of its own.
    /// </summary>
    public class WELVANIXBseConvertApi
    {
#pragma warning disable 1591 

        /// <summary>
        /// C# structs marshal with sequential layout by default, so declaration order and field
        /// sizes here define the record's byte layout. Adding, removing or reordering a field moves
        /// every field after it.
        /// </summary>
        public struct ScripMaster
        {
            public int ScripCode;
            public int MarketLot;
            public Int16 Filler1;
            public Int16 Filler2;
            public Int16 Filler3;
            public Int16 BcastFlag;
            public Int16 Filler4;
            public Int16 AVMBuyMargin;
            public Int16 AVMSellMargin;
            /// <summary>
            /// ByValTStr stores the string inline in a fixed buffer of SizeConst characters rather
            /// than as a pointer. This keeps the record the same size whatever text it holds.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ScripId;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string ScripName;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string GroupName;
            /// <summary>
            /// Each single char field takes one character slot inline, between the fixed string
            /// buffers around it.
            /// </summary>
            public char Ndflag;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string NDSDate;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string NDEDate;
            public char SuspStatus;
            public char Filler5;
            public char AVMFlag;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string MktPicBCast;
        }


        /// <summary>
        /// A ScripCode is paired with a 13-character ISIN buffer, and a 3-character filler at the
        /// end also counts toward the record's size.
        /// </summary>
        public struct ISINScriptMasterFormat
        {
            public int ScripCode;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ISIN;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string Filler;
        }


        public struct DetailedScripMaster
        {
            public int ScripCode;
            public int HawalaRate;
            public int BspecMargin;
            public int SspecMargin;
            public Int16 TotDividend;
            public Int16 BitWiseInfo;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string SpotStartDate;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string SpotEndDate;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ExDateR;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ExDateB;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string ExDateD;
            /// <summary>
            /// This ISIN buffer is 13 characters, the same size as in ISINScriptMasterFormat. A
            /// change to one size leaves the other as it is.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string ISIN;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string DivFinYear;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string BCStartDate;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string BCEndDate;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string RecordDate;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string Rating;
            public char BuyMarInd;
            public char SellMarInd;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string Filler_ca;
            /// <summary>
            /// This 8-byte field comes right after char and short string fields. Under default
            /// marshaling alignment, padding can be inserted before it, so later offsets depend on
            /// packing and not just on summed field sizes.
            /// </summary>
            public Int64 FaceValue;
            /// <summary>
            /// ByValArray embeds exactly 36 chars inline, exposed as an array rather than a string.
            /// Callers deal with the raw characters, including any trailing nulls, themselves.
            /// </summary>
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 36)]
            public Char[] DummyFiller;
            public int TickSize_1;
        };

        /// <summary>
        /// Most text fields here are raw Char arrays rather than strings, so callers must trim and
        /// convert them. ScriptGroup is the only ByValTStr string.
        /// </summary>
        public struct SeriesMaster
        {
            public int PruductID;
            public int AssetID;
            public int ScriptCode;
            /// <summary>
            /// The double sits among int fields, so alignment padding can come before it as well.
            /// </summary>
            public double MultiPlierFactor;
            public int BroadcastNumber;
            public int MarketLot;
            public int CelingDepth;
            public int StrikePrice;
            public int Fille11;
            public int Filler2;
            public int DecimalFactor;
            public int PQFactor;
            public int TickSize;
            public int ExpirationTime;
            public int UnderLyingId;

            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 3)]
            public Char[] ProductType;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
            public Char[] ProductCode;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 37)]
            public Char[] ScripName;
            public Char ContractType;
            public Char SeriesType;
            public Char CallPutFlag;
            public Char OptionStyle;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 11)]
            public Char[] StartDate;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 11)]
            public Char[] ExpirationDate;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 7)]
            public Char[] ContractMonth;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 12)]
            public Char[] ScriptID;
            [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
            public Char[] AssetCode;
            public Char AssetType;
            public Char SettlementType;
            [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string ScriptGroup;
           
        };

        
#pragma warning restore 1591
    }

    /// <summary>
    /// The class has no access modifier, so it is internal to the assembly. These const values are
    /// copied into calling code at compile time, so callers must be rebuilt after a value changes.
    /// </summary>
    class WELVANIXResponceCode
    {
        public const Int16 LogedIN = 0;
        public const Int16 InvalidLogindetails = 101;
        public const Int16 ChangeDefaultpassword = 102;
        /// <summary>
        /// The codes are not contiguous: 104, 105, 107 to 112 and 114 have no named constant here.
        /// </summary>
        public const Int16 Useralreadysignon = 103;
        public const Int16 IPnotMapped = 106;
        public const Int16 PasswordUpdationError = 113;
        public const Int16 loginwithnewpassword = 115;
        public const Int16 InvalidPasswordEntered = 116;
        
        

    }
    


}
