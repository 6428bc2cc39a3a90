/*
 * Holds key strings, most of which equal their own identifiers, plus numeric format codes, powers
 * of ten, file names and a separator line. A string key matches only on its exact characters, so
 * values that are compared or looked up must keep their spelling. Several names appear twice,
 * differing only in letter case. As with any public const, callers compile the value in, so edits
 * reach other assemblies only after those are rebuilt.
 */
namespace ClientInterface.WELVANIXConst
{
    public class MemberConst
    {
        public const string Member = "Member";
        public const string Ctcl = "Ctcl";
        public const string ID = "ID";
        public const string CustomID = "CustomID";
        public const string UniqueID = "UniqueID";
        public const string AccountType = "AccountType";
        public const string BookType = "BookType";
        public const string BranchID = "BranchID";
        public const string BuyorSell = "BuyorSell";
        public const string ClientCode = "ClientCode";
        public const string CtclID = "CtclID";
        public const string EntryTime = "EntryTime";
        public const string ExchangeID = "ExchangeID";
        public const string ExchangeErrorCode = "ExchangeErrorCode";
        public const string ErrorCode = "ErrorCode";
        public const string ExchangeOrderNo = "ExchangeOrderNo";
        public const string ExchangeRemarks = "ExchangeRemarks";
        public const string Expiry = "Expiry";
        public const string GTDTime = "GTDTime";
        public const string InstrumentName = "InstrumentName";
        public const string IntOrderNo = "IntOrderNo";
        public const string LocationID = "LocationID";
        public const string LoginID = "LoginID";
        public const string MarketProtection = "MarketProtection";
        /// <summary>
        /// MemberId and MemberID differ only in the case of the last letter. An ordinal comparison
        /// treats them as different strings and an OrdinalIgnoreCase comparison treats them as
        /// equal, so which one is used matters wherever matching is case-sensitive. The same holds
        /// for UniqueID/UniqueId, ExchangeID/ExchangeId, LoginID/LoginId, CtclID/CtclId,
        /// LocationID/LocationId and GTDTime/GtdTime.
        /// </summary>
        public const string MemberId = "MemberId";
        public const string MemberID = "MemberID";
        public const string ModifiedTime = "ModifiedTime";
        public const string Price = "Price";
        public const string Qty = "Qty";
        public const string DisclosedQuantity = "DisclosedQuantity";
        public const string QtyRemaining = "QtyRemaining";
        public const string QtyTraded = "QtyTraded";
        public const string UserRemarks = "UserRemarks";
        public const string Series = "Series";
        public const string OrderStatus = "OrderStatus";
        public const string StrikePrice = "StrikePrice";
        /// <summary>
        /// Symbol and TokenNo here have no padding, while ClientConstant.Symbol and
        /// ClientConstant.TokenNo carry a space on each side. Using the wrong one adds stray spaces
        /// to a key or drops them from text.
        /// </summary>
        public const string Symbol = "Symbol";
        public const string TokenNo = "TokenNo";
        public const string TriggerPrice = "TriggerPrice";
        public const string TriggerTime = "TriggerTime";
        /// <summary>
        /// Same letters as UniqueID above; see MemberId for how the two compare.
        /// </summary>
        public const string UniqueId = "UniqueId";
        public const string ValidityType = "ValidityType";
        public const string ExchangeId = "ExchangeId";
        public const string LoginId = "LoginId";
        public const string ExpiryDate = "ExpiryDate";
        public const string Exchange = "Exchange";
        public const string BuySell = "BuySell";
        /// <summary>
        /// Diviser and PriceDivisor are different spellings, not case variants, so they never match
        /// each other, even in a case-insensitive comparison.
        /// </summary>
        public const string Diviser = "Diviser";
        public const string PriceDivisor = "PriceDivisor";
        public const string GtdTime = "GtdTime";
        public const string Status = "Status";
        public const string CtclId = "CtclId";
        public const string AvgPrice = "AvgPrice";
        public const string Remarks = "Remarks";
        public const string ExchRemarks = "ExchRemarks";
        public const string DietUniqueId = "DietUniqueId";
        public const string IntErrorCode = "IntErrorCode";
        public const string LocationId = "LocationId";
        public const string TradeNo = "TradeNo";
        public const string TradePrice = "TradePrice";
        public const string QtyTradedTotal = "QtyTradedTotal";
        public const string TradeTime = "TradeTime";
        public const string DeliveryType = "DeliveryType";
        public const string NetPositionHistoryID = "NetPositionHistoryID";
        public const string LotSize = "LotSize";
        public const string Multiplier = "Multiplier";
        public const string BuyQuantity = "BuyQuantity";
        public const string BuyAmount = "BuyAmount";
        public const string BuyAvg = "BuyAvg";
        public const string SellQuantity = "SellQuantity";
        public const string SellAmount = "SellAmount";
        public const string SellAvg = "SellAvg";
        public const string NetQuantity = "NetQuantity";
        public const string NetAmount = "NetAmount";
        public const string NetAvg = "NetAvg";
        public const string CurrMarketPrice = "CurrMarketPrice";
        public const string M2MPosition = "M2MPosition";
        public const string M2MGain = "M2MGain";
        public const string Commision = "Commision";
        public const string DailyCFAmount = "DailyCFAmount";
        public const string DailyCFAvg = "DailyCFAvg";
        public const string DailyM2M = "DailyM2M";
        public const string BAvg = "BAvg";
        public const string SAvg = "SAvg";
        public const string M2M = "M2M";
        public const string CFMarketVal = "CFMarketVal";
        public const string BFAvg = "BFAvg";
        public const string BFQuantity = "BFQuantity";
        public const string BFAmount = "BFAmount";
        public const string DailyCFMarketVal = "DailyCFMarketVal";
        public const string DailyCFQty = "DailyCFQty";
        public const string CFAvg = "CFAvg";
        public const string CFQuantity = "CFQuantity";
        public const string CFAmount = "CFAmount";
        public const string CFM2MPosition = "CFM2MPosition";
        public const string CFM2MGain = "CFM2MGain";
        public const string DprHigh = "DprHigh";
        public const string DprLow = "DprLow";
        /// <summary>
        /// N2 and N4 are .NET standard numeric format strings: a fixed number of decimal places
        /// plus group separators. Under an English culture, 1234.5 formats as 1,234.50 with N2 and
        /// as 1,234.5000 with N4.
        /// </summary>
        public const string PriceFormatN2 = "N2";
        public const string PriceFormatN4 = "N4";
        public const string forText = "forText";
        /// <summary>
        /// A plain run of hyphens with no line break at either end.
        /// </summary>
        public const string Line = "--------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
        /// <summary>
        /// Powers of ten that shift a value two, four or seven decimal places: 12345 / 100.0 =
        /// 123.45 and 12345 / 10000.0 = 1.2345. If both operands are ints, the division truncates,
        /// so 12345 / 100 gives 123.
        /// </summary>
        public const int PriceDivisor100 = 100;
        public const int PriceDivisor10000 = 10000;
        /// <summary>
        /// This value fits in an int, but multiplying it by an int above 214 exceeds int.MaxValue.
        /// For example, 215 * 10000000 is 2,150,000,000, which wraps in an unchecked context.
        /// </summary>
        public const int PriceDivisor10000000 = 10000000;
        /// <summary>
        /// A bare equals sign, unlike ClientConstant.Equal, which is padded with spaces.
        /// SingleQuote holds the same value in both classes.
        /// </summary>
        public const string Equal = "=";
        public const string SingleQuote = "'";
        public const string BuyOrders = "BuyOrders";
        public const string SellOrders = "SellOrders";
        public const string BuyPrice = "BuyPrice";
        public const string SellPrice = "SellPrice";
        /// <summary>
        /// ClientSettingFile, sLoginDetail and PSFileName are bare file names ending in the MasExt
        /// value, with no directory. They resolve against whatever path they are combined with, or
        /// against the current directory if passed to a file API on their own.
        /// </summary>
        public const string ClientSettingFile = "Setting.MAS";
        public const string sLoginDetail = "LG.MAS";
        /// <summary>
        /// Same text as ClientConstant.masExtension; changing one leaves the other as it is.
        /// </summary>
        public const string MasExt = ".MAS";
        public const string LTP = "LTP";
        public const string OpenPrice = "OpenPrice";
        public const string ClosePrice = "ClosePrice";
        public const string AvgTradePrice = "AvgTradePrice";
        public const string LifeTimeHigh = "LifeTimeHigh";
        public const string LifeTimeLow = "LifeTimeLow";
        public const string NetChange = "NetChange";
        public const string TradeHigh = "TradeHigh";
        public const string TradeLow = "TradeLow";
        public const string TotalTradedValue = "TotalTradedValue";
        public const string PerChange = "PerChange";
        public const string TotalBuyQty = "TotalBuyQty";
        public const string TotalSellQty = "TotalSellQty";
        public const string TotalQtyTraded = "TotalQtyTraded";
        public const string OpenInterest = "OpenInterest";
        public const string LastTradeQuantity = "LastTradeQuantity";
        public const string LastUpdateTime = "LastUpdateTime";
        public const string TotalTrades = "TotalTrades";
        public const string LastTradeTime = "LastTradeTime";
        public const string TickSize = "TickSize";
        /// <summary>
        /// TickSize and PriceTick are two separate keys; nothing here derives one from the other.
        /// </summary>
        public const string PriceTick = "PriceTick";
        public const string ScriptId = "ScriptId";
        public const string Trend = "Trend";
        public const string Buy = "Buy";
        public const string Sell = "Sell";
        public const string OrderLot = "OrderLot";
        public const string IsActive = "IsActive";
        public const string MaxSingleTransactionQuantity = "MaxSingleTransactionQuantity";
        public const string MaximumSingleTransactionValue = "MaximumSingleTransactionValue";
        public const string ClientName = "ClientName";
        /// <summary>
        /// Same pattern as ClientConstant.ddMMMyyyy: two-digit day, abbreviated month name from the
        /// current culture and four-digit year, with no separators.
        /// </summary>
        public const string DateFormatGrid = "ddMMMyyyy";
        public const string SecurityDescription = "SecurityDescription";
        public const string TradingUnit = "TradingUnit";
        public const string PriceUnit = "PriceUnit";
        public const string PriceNumerator = "PriceNumerator";
        public const string PriceDenominator = "PriceDenominator";
        public const string GeneralNumerator = "GeneralNumerator";
        public const string GeneralDenominator = "GeneralDenominator";
        public const string HighPrice = "HighPrice";
        public const string LowPrice = "LowPrice";
        /// <summary>
        /// BuyQty and SellQty are distinct strings from BuyQuantity, SellQuantity, TotalBuyQty and
        /// TotalSellQty, so none of them match one another.
        /// </summary>
        public const string BuyQty = "BuyQty";
        public const string OldBQty = "OldBQty";
        public const string OldSQty = "OldSQty";
        public const string SellQty = "SellQty";
        public const string TradedQty = "TradedQty";
        public const string OldHigh = "OldHigh";
        public const string OldLow = "OldLow";
        public const string OldBuyPrice = "OldBuyPrice";
        public const string OldSellPrice = "OldSellPrice";
        public const string OldLTP = "OldLTP";
        public const string LTQ = "LTQ";
        public const string Change = "Change";
        public const string PSFileName = "PS.MAS";
        public const string IsReset = "IsReset";
        public const string Password = "Password";
        public const string ClientID = "ClientID";
        public const string Deposit = "Deposit";
        public const string ContractCriteria = "ContractCriteria";
        public const string Exposer = "Exposer";
        public const string GrossLimitQuantity = "GrossLimitQuantity";
        public const string Percentage = "Percentage";
        public const string MaxBuyTurnOver = "MaxBuyTurnOver";
        public const string M2MLimit = "M2MLimit";
        public const string MaxSellTurnOver = "MaxSellTurnOver";
        public const string MaxTotalTurnOver = "MaxTotalTurnOver";
        public const string SingleOrderQuantity = "SingleOrderQuantity";
        public const string SingleOrderValue = "SingleOrderValue";
        public const string MarginPerLot = "MarginPerLot";
        public const string Address = "Address";
        public const string ContactNo = "ContactNo";
        public const string EmailID = "EmailID";
        public const string Pincode = "Pincode";
        public const string ContractType = "ContractType";
        public const string OptionType = "OptionType";
        public const string PermitedToTrade = "PermitedToTrade";
        public const string Daily = "Daily";
        public const string Future = "Future";
        public const string CtclName = "CtclName";
        public const string IPAddress = "IPAddress";
        public const string NewPassword = "NewPassword";
        public const string MemberName = "MemberName";
        public const string BuyRef = "BuyRef";
        public const string SellRef = "SellRef";
        public const string ReferenceInfo = "ReferenceInfo";
        public const string LoginTime = "LoginTime";
        public const string UniqueCtcl = "UniqueCtcl";
        public const string WELVANIXContract = "WELVANIXContract";
        public const string ContractExtension = "ContractExtension";
        public const string Operation = "Operation";
        public const string UniqueMember = "UniqueMember";
        public const string BuyLimitOffset = "BuyLimitOffset";
        public const string SellLimitOffset = "SellLimitOffset";
        public const string VAT = "VAT";
        /// <summary>
        /// MTokenNo through MTradeNo are TokenNo, Symbol, ExpiryDate, TradePrice, ExchangeOrderNo
        /// and TradeNo with an M added in front. They are separate keys from the unprefixed names.
        /// </summary>
        public const string MTokenNo = "MTokenNo";
        public const string MSymbol = "MSymbol";
        public const string MExpiryDate = "MExpiryDate";
        public const string MTradePrice = "MTradePrice";
        public const string Ref = "Ref";
        public const string MExchangeOrderNo = "MExchangeOrderNo";
        public const string MTradeNo = "MTradeNo";
        public const string NetRate = "NetRate";
    }
}
