using System;
using System.Runtime.InteropServices;

namespace ZALVIVEL
{
	public class CTSPackets
	{
        #region Headers & Header
        /// <summary>
        /// Every message starts with this header, and Pack=1 removes all alignment padding, so the
        /// header always takes 10 bytes: 2 + 2 + 4 + 2.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct MessageHeader
        {
            public short TransCode;
            /// <summary>
            /// MessageSize should equal Marshal.SizeOf of the whole message struct, header
            /// included; any field added, removed or resized in a struct changes that size and the
            /// byte offsets the peer expects.
            /// </summary>
            public short MessageSize;
            public int MessageTime;
            public short ErrorCode;
        }

        [StructLayout(LayoutKind.Sequential,Pack=1)]
        public struct LogonRequestExchange
		{
			public MessageHeader MsgHeader;
			/// <summary>
			/// ByValTStr reserves exactly SizeConst bytes, and one of them goes to the terminating
			/// null, so an 11-byte field holds at most 10 characters; longer strings are truncated
			/// when marshaled.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string MemberID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string CtclID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string Password;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string NewPassword;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=15)]
			public string ClientIPAddress;
			public short MinorVersion;		//Minor version (version 1.23 minor verson is 23)
			public short MajorVersion;		//Major version (version 1.23 minor verson is 1)
			public short Reserved;			//Reserved fields filled 0
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct LogonResponseExchange
		{
			public MessageHeader MsgHeader;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string MemberID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string CtclID;
			public short UniqueID;					//Unique number of the login alloted  by Exchange   
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
			public string Name;						//Name of the member 
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string NewPassword;
			public short PasswordExpire;			//No of days remaining to expire password
			/// <summary>
			/// A char with no CharSet given marshals as a single ANSI byte under the default
			/// sequential layout, so CtclStatus and MemberStatus each take one byte on the wire.
			/// </summary>
			public char CtclStatus;					//CTCl status - A / I / D
			public char MemberStatus;				//Status of the Member A / I / D
			public short ResponseCode;				//OK - logon , 21 - New Password 
			public short MgrMinorVersion;			//Minor version (version 1.23 minor verson is 23)
			public short MgrMajorVersion;			//Major version (version 1.23 minor verson is 1)
			public int LastLogonTime;				// Time of the last logon
			public int Reserved;					//Reserved fields filled 0 
					 
		}
		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct LogonResponse
		{
            public MessageHeader MsgHeader;
            
			//User Name
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string ClientId;


			//Full Name of the User
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
			public string Name;
            
			//New Password
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string NewPassword;

			//Exchanges Of Which User is Authentic
			public int ExchangesAllowed;

			//Current Status of the User
			public char  Status;
			//Response for Logon  Request


			public short ResponseCode;

			// User Id on the gateway 
			public short UniqueId;

			//Gateway Version
			public short MgrMinorVersion;
			public short MgrMajorVersion;

			//Last Order Number Of the User
			public short LastOrderNo;

			//No Of Scripts that can be mapped
			public short NoOfScriptAllowed;

			//Last Logon Date Time
			public int LastLogonTime;

			//Reserved for Later use
			public int Reserved;

			// Location Id of the User
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=26)]
			public string LocationId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string MemberId;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string CtclId;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct LogonRequest
		{
			public MessageHeader MsgHeader;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string ClientId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string Password;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string NewPassword;
			public short MinorVersion;		//Minor version (version 1.23 minor verson is 23)
			public short MajorVersion;		//Major version (version 1.23 minor verson is 1)
			public short Reserved;			//Reserved fields filled 0
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct BCastLogonRequest
		{
            public MessageHeader MsgHeader;

            //User Name
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string ClientId;
            public short UniqueId;
			public int ExchangeRequest;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct LogoffRequest
		{
            public MessageHeader MsgHeader;

            //Member Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;

			//CTCL Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclID;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct LogoffResponse
		{
			public MessageHeader MsgHeader;
		}

        [StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct ManagerLogOnDetails
		{
			public MessageHeader MsgHeader;
			
			//Member ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;

			//CTCL Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclID;

			//Unique Id of the Manager
			public short UniqueId;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct UpdateRef
		{
			public MessageHeader MsgHeader;

			//Member Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;
			public int TokenNo;
			/// <summary>
			/// A decimal marshals as 16 bytes in its managed decimal representation, so the peer
			/// must read BuyRef and SellRef in that same format; AdminUpdateRef sends the same
			/// prices as int values together with a Divisor.
			/// </summary>
			public decimal BuyRef;
			public decimal SellRef;
			/// <summary>
			/// A bool marshals as a 4-byte Win32 BOOL by default, not as one byte, and the layout
			/// of this message depends on that.
			/// </summary>
			public bool IsRemove;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct AdminUpdateRef
		{
			public MessageHeader MsgHeader;
			//Member Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;			
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string MemberName;
            public int TokenNo;

			//Symbol ex ACC
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string Symbol;

			//Expiry Date Of the contract
			public int ExpiryDate;
			/// <summary>
			/// The price is sent as an integer scaled by Divisor, for example BuyRef 123450 with
			/// Divisor 100 means 1234.50, so a Divisor of zero cannot be turned back into a price.
			/// </summary>
			public int BuyRef;
			public int SellRef;
			public int Divisor;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct MarketNotification
		{
			public MessageHeader MsgHeader;
			public int ExchangeID;			//Exchange Id
			public short MarketType;			//NEUTRAL / CALL/ PUT/
			public short MarketStatus;					//Close / Open/ Suspend		   
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct StopLossTriggerNotification
		{
			public MessageHeader MsgHeader;

            public int ExchangeID;
			public long ExchangeOrderNo;
			public int TriggerTime;		    //Time FormatHH:MM:SS:TA in DWORD
			public UInt16 IntOrderNo;
			public short UniqueId;

			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26)]
			public string LocationId;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct ContractStructure
		{
			public MessageHeader MsgHeader;

			//Name Of the instument of the Contract
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
			public string InstrumentName;

			//Name of the Contract 
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
			public string Symbol;

			//Marker This Contract Applies	to All Exchange Board Lot Qty
			public int TokenNo;

			//Expiry Date Of the contract
			public DateTime ExpiryDate;

			//Description Of the Contract
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=25)]
			public string SecurityDescription;

			//Board Lot Size
			public int LotSize;

			//Trading Unit (Future: 'Cash')
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=5)]
			public string TradingUnit;

			//Stock, currency etc.
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=15)]
			public string PriceUnit;

			//PriceNumerator/PriceDenominator*GeneralNumerator/GeneralDenominator * LastTradedPrice
			public decimal PriceNumerator;
			public decimal PriceDenominator;
			public decimal GeneralNumerator;
			public decimal GeneralDenominator;


			//High Day Range
			public int HighPrice;
			public int LowPrice;

			//Minimum Trading Increment
			public int TickSize;

			//Contract Multiplier
			public decimal Multiplier;

			//Divisor Used for Price
			public int PriceDivisor;

		}

		/// <summary>
		/// This struct has no header of its own and is embedded inline in OrderRequest and
		/// TradeConfirmation, so a change to its size shifts every later field in both messages.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct ContractInformation
		{
			//Marker This Contract Applies	to All 
			public int TokenNo;

			//Name of the Contract 
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=12)]
			public string Symbol;
			
			//Expiry Date Of the contract
			public int ExpiryDate;

			//Strike Price of the Contract(IF Not Applicable, =0)
			public int StrikePrice;
			
			//Series Of the Order / Null
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=3)]
			public string Series;

			//Name Of the instument of the Contract
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=7)]
			public string InstrumentName;

		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct OrderRequest
		{
            public MessageHeader MsgHeader;
            public int ExchangeID;
			/// <summary>
			/// The order numbers are 8-byte longs, while StopLossTriggerNotification carries
			/// IntOrderNo as a 2-byte UInt16, so values above 65535 do not fit there.
			/// </summary>
			public long IntOrderNo;
			public long ExchangeOrderNo;
			public short UniqueId;

			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string LoginId;
            
			public ContractInformation ContractInfo;

			//Book Type	-Regular/CO/BO	1-10
			public short BookType;

			//Order Condition -Day/Ioc/Gtd/Gtc/Mkt	11-64
			public short ValidityType;

			//Buy/Sell Operation	65-128
			public short BuySell;

			//Order Price
			public int Price;

			//Stop Loss Trigger Price
			public int TriggerPrice;
			public int PriceDivisor;

			//Market Protection Percentage
			public short MarketProtection;

			//Quantity	129-192 Order Quantity in Qty terms
			public int Qty;
			/// <summary>
			/// QtyRemaining and QtyTraded are expected to add up to Qty as fills arrive.
			/// </summary>
			public int QtyRemaining;
			public int QtyTraded;

			//Order Creation Time	
			public int EntryTime;

			//Last Modified Time of Order	193-256	HH:MM:SS:TA each in DWORD
			public int ModifiedTime;

			//GTD Date for order	257-320	Gtd Date	
			public int GtdTime;

			//Stop Loss Trigger Time	
			public int TriggerTime;

			//Account Type	Client type 1-Pro/2-Client/3-FII
			public short AccountType;

			//Client ID	
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11) ] 
			public string Clientcode;
            
			//User/Parent/Trade Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11) ] 
			public string MemberId;
            
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11) ] 
			public string CtclId;

			//Avg. Fill Price	337-400	
			public short AvgPrice;
            
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26) ] 
			public string UserRemarks;

			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26) ] 
			public string LocationId;
			
			//Users Or Other Remarks ( In The Case OF While Buy -'Buy 20/03/04 234.15 ')	401-464
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=51) ] 
			public string ExchRemarks;

			//Branch Id	
			public short BranchID;

			// Unique Id For Diet
			public short DietUniqueId;

			//Status of the Order	465-472	0=FromClient,1=FromLogicalFeeder,2=FromTradingSystem,3=Acceptedby System
			public short OrderStatus;
			public int LTPOb;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct TradeConfirmation
		{
            public MessageHeader MsgHeader;

			public int ExchangeID;
			public long IntOrderNo;
			public long ExchangeOrderNo;
			public short UniqueId;

			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string LoginId;

			public ContractInformation ContractInfo;
			public short BuySell;
			public int Qty;
			public int QtyRemaining;
			public int QtyTraded;
			/// <summary>
			/// QtyTradedTotal is the order's total filled quantity, while QtyTraded is the quantity
			/// for this trade alone.
			/// </summary>
			public int QtyTradedTotal;
			public int OrderPrice;
			public int PriceDivisor;
			public long TradeNo;
			public int TradeTime;
			public int TradePrice;
			public short BookType;			//1=Regular,2=CO,3=BO

			public short ValidityType;		//Regular/ GTC/ GTD / MKT / IOC
			
			public int GoodTillDate;
			public short AccountType;		//Cleint/Pro/Fii

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string Clientcode;


			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberId;
            
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclId;

			public short AvgPrice;
            
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26)]
			public string UserRemarks;
            
			public short TradeStatus;

			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26)]
			public string LocationID;
			
			/// <summary>
			/// ExchangeRemarks is 50 bytes here but ExchRemarks in OrderRequest is 51, so the two
			/// cannot be copied between each other without possible truncation.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=50)]
			public string ExchangeRemarks;

			public short BranchID;
			public short DietUniqueId;

			public int NoOfLegs;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct HeartBeat
		{
			public MessageHeader MsgHeader;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct StatusNotification
		{
            public MessageHeader MsgHeader;
            
			//Member ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;
            
			//CTCL ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclID;

			//Login ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string LoginID;

			//Member Status
			public char  CtclStatus;
			public char  MemberStatus;

			//Client Status
			public char  ClientStatus;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct ExchangeMessage
		{
			public MessageHeader MsgHeader;

			//Exchange id from which message is recieved
			public int ExchangeID;

			//message string from the exchange usually exchange remarks
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=251)]
			public string Message;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct TokenAddRequest
		{
			public MessageHeader MsgHeader;
			public int ExchangeID;
			public int TokenNo;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct Parameter
		{
			public MessageHeader MsgHeader;

			/// <summary>
			/// ReferenceInfo indexes an array of members held elsewhere, so it must stay within
			/// that array's bounds.
			/// </summary>
			public short ReferenceInfo;		//Position In Array Of Totat Members 		

			//Member ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;
            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string MemberName;

			//CTCL ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclID;

			//Client ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string ClientID;

			//Location ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26)]
			public string LocationID;

			//Symbol ex ACC
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=12)]
			public string Symbol;

			public int TokenNo;

			//Expiry Date Of the contract
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=10)]
			public string ExpiryDate;

			//BUY Refference
			public decimal BuyRefference;

			//SELL Reffence
			public decimal SellRefference;

			//BUY LimitOffset
			public decimal BuyLimitOffset;

			//SELL LimitOffset
			public decimal SellLimitOffset;

			//Commission
			public decimal Commission;

			//VAT
			public decimal VAT;


			//Operation PWATCH/FWATCH/ASK_BROKERS
			public short Operation;

		}

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AdminUpdateGenRef
        {
            public MessageHeader MsgHeader;
            public int TokenNo;
            public int ExpiryDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Symbol;
            public int GenBuyRef;
            public int GenSellRef;
            public int Divisor; 
        }

        [StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct UpdateGenRef
		{
			public MessageHeader MsgHeader;

			public int TokenNo;
			public decimal GenBuyRef;
			public decimal GenSellRef;
			public int Divisor;
		
		}

		//list of downloadable data
		//								setup		  data in tap file separated              command to execute
		//1. UniversalInfo              Monday			NMCE_HostUniversalInfo.tap					NMCEDOWNLOAD 211
		//2. Contract/Broker Info Fri	Account(Fri)	NMCE_Host CTCLINFO FRI.tap					NMCECTCINFO 210
		//4. Contract/Broker Info SAT								NMCE_Host NSE_FO CTCLINFO TYPE2.tap			NMCECTCINFO 210
		//5. Mapping Info Fri			AccountMap(FRI)	NMCE_CtclMapping27FRI.tap					NMCEMAP
		//6. Contract Details SAT								NMCE_Host CONTRACTINFO.tap					NMCECONTRACT 212

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct DownLoadData 
		{
			public MessageHeader MsgHeader;
			public int ExchangeID;
			public short DataType;						//Universal Info / Broker Inf
			/// <summary>
			/// NoOfParts and CurrPart let a receiver put a file back together from several
			/// DownLoadData messages, each carrying at most 1024 bytes of Data.
			/// </summary>
			public short NoOfParts;						//192 common bytes
			public short CurrPart;						//192 common bytes
			public short DataSize;						//Size of Data
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26)]
			public string FileName;						//"NMCE_Host_TAP.tap"
			/// <summary>
			/// Data always marshals as exactly 1024 bytes, and the array must hold 1024 elements
			/// when converting to unmanaged memory or marshaling fails; only the first DataSize
			/// bytes of a part carry file content.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray,SizeConst=1024)]
			public byte[] Data;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct SystemInfoRequest
		{
			public MessageHeader MsgHeader;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct SystemInformation
		{
			public MessageHeader MsgHeader;
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberId;
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclId;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct StartStopDownLoad
		{
			public MessageHeader MsgHeader;  //FobId
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct DownLoadEnd
		{
			public MessageHeader MsgHeader;  //FobId
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct TradeDetail
		{
			public MessageHeader MsgHeader;

			//Member Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]
			public string MemberID;

			//CTCL Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]
			public string CtclID;

			//Login Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]
			public string LoginID;

			//Location Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26)]
			public string LocationID;

			//Token Number of Eweb Contract
			public int TokenNo;

			//Symbol Name to Associate Token
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=15)]
			public string Symbol;

			//ExpiryDate For The Symbol
			public DateTime ExpiryDate;

			//Token Number for Counter Leg
			public int MTokenNo;

			//Associated Symbol (Only For SLTP Orders)
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=20)]
			public string MSymbol;
			//Expiry Date Of the Symbol

			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=50)]
			public string MExpiryDate;

			/// <summary>
			/// The many decimal fields make this struct large; each one adds 16 bytes to
			/// MessageSize.
			/// </summary>
			public decimal MTradePrice;
			public decimal Ref;
			public decimal VAT;

			//Trade Price For This symbol
			public decimal TradePrice;

			//Buy or Sell operation
			public short BuyorSell;
		
			//No Of Qty Traded
			public int TradedQty;

			//Exchange Assigned OrderId
			public long ExchangeOrderNo;
			public long MExchangeOrderNo;

			//Trade Number
			public long TradeNo;
			public long MTradeNo;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct LocationInfo
		{
            public MessageHeader MsgHeader;
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclID;
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string ClientID;

			//Location ID
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=26)]
			public string LocationId;

		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct InvalidMessage
		{
            public MessageHeader MsgHeader;
            /// <summary>
            /// A byte flag takes one byte and sits right after the 10-byte header with no padding
            /// because of Pack=1.
            /// </summary>
            public byte IsConnected;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GatewayMessage
        {
            public MessageHeader MsgHeader;
            public short UniqueId;
            public int ExchangeID;
            public byte IsConnected;
        }

		/// <summary>
		/// ClientCode has no StructLayout attribute, so it uses the default sequential layout with
		/// natural packing; inside the packed MappedClient array each element may include padding
		/// after ExchangeID, and adding Pack=1 here would change the wire size of MappedClient.
		/// </summary>
		public struct ClientCode
		{
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string code;
			public short ExchangeID;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct MappingDetails
		{
            public MessageHeader MsgHeader;

			//Member Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string MemberID;
            
			//CTCL Id
			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=11)]
			public string CtclID;

			[MarshalAs(UnmanagedType.ByValTStr,SizeConst=12)]
			public string ClientCode;
			public int Operation;
			public short AccountType;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct MappedClient
		{
            public MessageHeader MsgHeader;

			/// <summary>
			/// NoOfRecords is a byte, yet only up to 10 records fit in CodeArray.
			/// </summary>
			public byte NoOfRecords;
			/// <summary>
			/// CodeArray is always marshaled as 10 entries whatever NoOfRecords says, so
			/// NoOfRecords must stay between 0 and 10 and entries past it are padding.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
			public ClientCode[] CodeArray;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
		public struct ChatMessage
		{
            public MessageHeader MsgHeader;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string MemberID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string CtclID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=11)]
			public string ClientID;

			//User Msg
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=1000)]
			public string message;
            
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)]
			public string From;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)]
			public string Sendto;
		}

        #region RMS related data structure

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClientLimit
        {   
            public MessageHeader MsgHeader;
            public int TokenNo;

            //For Simple User mentioned quantity or value 
            public int OrderQty;
            public Int64 OrderValue;

            //For advance user ( on the hand Neutral/Call/Put )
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

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct RMSResponse
        {
            public MessageHeader MsgHeader;
            public int ExchangeID;
            public short MaxScripts;
            /// <summary>
            /// The flags here are single bytes, so the peer treats them as 0 or nonzero rather than
            /// as 4-byte BOOLs.
            /// </summary>
            public byte RmsOnOff;
            public byte ClientSideCheck;
            public byte AdminSideCheck;
            public byte Unlimited;
            public int SingleOrderQty;
            /// <summary>
            /// Double fields marshal as 8-byte IEEE values, unlike the 16-byte decimals in
            /// ClientLimit, so both ends must agree on the type of each limit.
            /// </summary>
            public Double SingleOrderVal;
            public Double OpenPositionVal;
            public Double BuyTurnOver;
            public Double SellTurnOver;
            public Double MaxTurnOver;
            public Double GrossExposure;
            public Double MarginLimit;
            public int BadTradePrice;
            public int IndexProtection;
            public Double MarketWidePL;
            public Double M2MLoss;
            public byte AutoSquareOnLoss;
            public byte IsFIIclient;
        }

        #endregion
        #endregion
    }
}
