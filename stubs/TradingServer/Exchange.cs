// Stand-in for the trading servers (interactive order server and broadcast market-data server),
// which can't be had here. This file is the exchange side: users, contracts and limits from the
// files in Data/, each user's orders and trades kept in memory for the run, order checks,
// matching against one random-walk price per contract, and the four tables sent at logon.
// Prices are ints scaled by Divisor, as on the wire.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ClientInterface.CTSCommon;
using ClientInterface.ZALVIVEL;

namespace TradingServer
{
    public class Contract
    {
        public int Token, LotSize, Tick, Multiplier;
        public string Symbol, Instrument;
        public DateTime Expiry;
        public int DprLow, DprHigh, Close, Ltp, Ltq, Open, High, Low, Trades, LastTradeTime;
        public long Volume;

        public int Bid { get { return Math.Max(DprLow, Ltp - Tick); } }
        public int Ask { get { return Math.Min(DprHigh, Ltp + Tick); } }
    }

    public class User
    {
        public string LoginId, Password, Name, MemberId, CtclId, LocationId;
        public char Status;
        public Dictionary<string, string> Limit;
    }

    public class Order
    {
        public CTSPackets.OrderRequest P;
        public bool Triggered;
    }

    public class Exchange
    {
        public readonly short Flag;
        public readonly string Name;
        public readonly int Divisor;
        public bool MarketOpen = true;
        public readonly List<Contract> Contracts = new List<Contract>();
        public readonly List<User> Users = new List<User>();
        public readonly List<Order> Orders = new List<Order>();
        public readonly List<CTSPackets.TradeConfirmation> Trades = new List<CTSPackets.TradeConfirmation>();

        /// <summary>Called with the login id and the packet for every 200, 201 or 167 the matching makes.</summary>
        public Action<string, object> ToUser = delegate { };

        private long lastExchangeOrderNo = 1000;
        private long lastTradeNo = 5000;
        private readonly Random random = new Random();

        public Exchange(string dataDir, string exchangeName, int divisor)
        {
            Flag = (short)CTSEnums.StringToEnum<CTSEnums.ExchangeId>(exchangeName);
            // The client names the contract table after the enum as it prints at run time (Mono: "Bse").
            Name = ((CTSEnums.ExchangeId)Flag).ToString();
            Divisor = divisor;
            foreach (Dictionary<string, string> r in ReadCsv(Path.Combine(dataDir, "contracts.csv")))
            {
                Contract c = new Contract
                {
                    Token = int.Parse(r["TokenNo"]),
                    Symbol = r["Symbol"],
                    Instrument = r["InstrumentName"],
                    Expiry = DateTime.ParseExact(r["ExpiryDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                    LotSize = int.Parse(r["LotSize"]),
                    Tick = Scale(r["TickSize"]),
                    Multiplier = int.Parse(r["Multiplier"]),
                    DprLow = Scale(r["DprLow"]),
                    DprHigh = Scale(r["DprHigh"]),
                    Close = Scale(r["ClosePrice"])
                };
                c.Ltp = c.Open = c.High = c.Low = c.Close;
                Contracts.Add(c);
            }
            Dictionary<string, Dictionary<string, string>> limits = ReadCsv(Path.Combine(dataDir, "limits.csv")).ToDictionary(r => r["LoginId"]);
            foreach (Dictionary<string, string> r in ReadCsv(Path.Combine(dataDir, "users.csv")))
            {
                User u = new User
                {
                    LoginId = r["LoginId"],
                    Password = r["Password"],
                    Name = r["Name"],
                    MemberId = r["MemberId"],
                    CtclId = r["CtclId"],
                    LocationId = r["LocationId"],
                    Status = r["Status"][0]
                };
                limits.TryGetValue(u.LoginId, out u.Limit);
                Users.Add(u);
            }
            string ordersFile = Path.Combine(dataDir, "orders.csv");
            if (File.Exists(ordersFile))
                foreach (Dictionary<string, string> r in ReadCsv(ordersFile))
                    LoadOrder(r);
        }

        public int Scale(string price)
        {
            return (int)Math.Round(decimal.Parse(price, CultureInfo.InvariantCulture) * Divisor);
        }

        public Contract Find(int token)
        {
            return Contracts.FirstOrDefault(c => c.Token == token);
        }

        public User FindUser(string loginId)
        {
            return Users.FirstOrDefault(u => u.LoginId == loginId);
        }

        public short LastOrderNo(string loginId)
        {
            long max = Orders.Where(o => o.P.LoginId == loginId).Select(o => o.P.IntOrderNo).DefaultIfEmpty(0).Max();
            return (short)Math.Min(max, short.MaxValue);
        }

        public static bool IsOpen(Order o)
        {
            return o.P.OrderStatus == (short)CTSEnums.OrderStatus.NEW;
        }

        private void LoadOrder(Dictionary<string, string> r)
        {
            User u = FindUser(r["LoginId"]);
            Contract c = Find(int.Parse(r["TokenNo"]));
            if (u == null || c == null)
                return;
            CTSPackets.OrderRequest p = new CTSPackets.OrderRequest();
            p.IntOrderNo = long.Parse(r["IntOrderNo"]);
            p.LoginId = u.LoginId;
            p.BuySell = short.Parse(r["BuySell"]);
            p.Qty = p.QtyRemaining = int.Parse(r["Qty"]);
            p.Price = Scale(r["Price"]);
            p.PriceDivisor = Divisor;
            p.BookType = (short)CTSEnums.BookType.RegularLotOrder;
            p.ValidityType = (short)CTSEnums.Validity.GoodTillDay;
            p.AccountType = (short)CTSEnums.AccountType.Client;
            p.AvgPrice = (short)c.Multiplier;
            p.ContractInfo = Info(c);
            p.MemberId = u.MemberId;
            p.CtclId = u.CtclId;
            p.LocationId = u.LocationId;
            Order o = Enter(p, c);
            if (r["Status"] == "Cancelled")
            {
                o.P.OrderStatus = (short)CTSEnums.OrderStatus.ECancelled;
                o.P.QtyRemaining = 0;
            }
        }

        public CTSPackets.ContractInformation Info(Contract c)
        {
            return new CTSPackets.ContractInformation
            {
                TokenNo = c.Token,
                Symbol = c.Symbol,
                ExpiryDate = CTSMethods.DateTimeToSecond(c.Expiry),
                Series = "",
                InstrumentName = c.Instrument
            };
        }

        /// <summary>Checks an order or a modification; returns 0 or a CTSEnums.ExchValidationErrorCode.</summary>
        public short Validate(User u, CTSPackets.OrderRequest p, out Contract c)
        {
            c = Find(p.ContractInfo.TokenNo);
            if (c == null)
                return (short)CTSEnums.ExchValidationErrorCode.InValidScriptCode;
            if (!MarketOpen)
                return (short)CTSEnums.ExchValidationErrorCode.MarketClosed;
            if (p.Qty <= 0 || p.Qty % c.LotSize != 0)
                return (short)CTSEnums.ExchValidationErrorCode.OrderQtyLsThnZero;
            if (u.Status != 'A')
                return (short)CTSEnums.ExchValidationErrorCode.TradingNotAllowed;
            if (p.BuySell != (short)CTSEnums.BuySell.Buy && p.BuySell != (short)CTSEnums.BuySell.Sell)
                return (short)CTSEnums.ExchValidationErrorCode.BuyOrSellNotAssign;
            if (p.PriceDivisor != Divisor)
                return (short)CTSEnums.ExchValidationErrorCode.InvalidOrderType;
            string maxQty;
            if (u.Limit != null && u.Limit.TryGetValue("SingleOrderQuantity", out maxQty) && p.Qty > int.Parse(maxQty))
                return (short)CTSEnums.ExchValidationErrorCode.OrderQtyExceeded;
            int[] prices = p.BookType == (short)CTSEnums.BookType.StopLoss ? new[] { p.Price, p.TriggerPrice } : new[] { p.Price };
            foreach (int price in prices)
            {
                if (price == 0 && p.BookType != (short)CTSEnums.BookType.StopLoss)
                    continue;
                if (price % c.Tick != 0)
                    return (short)CTSEnums.ExchValidationErrorCode.InvalidOrderType;
                if (price > c.DprHigh)
                    return (short)CTSEnums.ExchValidationErrorCode.PriceGrtThnHighPrice;
                if (price < c.DprLow && price != 0)
                    return (short)CTSEnums.ExchValidationErrorCode.PriceLsThnLowPrice;
            }
            return 0;
        }

        /// <summary>Puts a checked order on the book with a new exchange order number.</summary>
        public Order Enter(CTSPackets.OrderRequest p, Contract c)
        {
            int now = CTSMethods.DateTimeToSecond(DateTime.Now);
            p.ExchangeOrderNo = ++lastExchangeOrderNo;
            p.OrderStatus = (short)CTSEnums.OrderStatus.NEW;
            p.EntryTime = p.ModifiedTime = now;
            p.QtyTraded = 0;
            p.QtyRemaining = p.Qty;
            // Contracts here carry no strike, so an order keeps the strike it was sent with.
            int strike = p.ContractInfo.StrikePrice;
            p.ContractInfo = Info(c);
            p.ContractInfo.StrikePrice = strike;
            Order o = new Order { P = p };
            Orders.Add(o);
            return o;
        }

        public Order FindOrder(string loginId, long exchangeOrderNo)
        {
            return Orders.FirstOrDefault(o => o.P.LoginId == loginId && o.P.ExchangeOrderNo == exchangeOrderNo);
        }

        /// <summary>
        /// Trades an open order if the market allows it: a market order (Price 0) at the LTP, a buy at
        /// the ask when Price >= ask, a sell at the bid when Price <= bid. A stop-loss waits for its
        /// trigger first. An IOC order that can't trade is cancelled.
        /// </summary>
        public void Match(Order o)
        {
            if (!IsOpen(o) || !MarketOpen)
                return;
            Contract c = Find(o.P.ContractInfo.TokenNo);
            bool buy = o.P.BuySell == (short)CTSEnums.BuySell.Buy;
            if (o.P.BookType == (short)CTSEnums.BookType.StopLoss && !o.Triggered)
            {
                if (buy ? c.Ltp < o.P.TriggerPrice : c.Ltp > o.P.TriggerPrice)
                    return;
                o.Triggered = true;
                o.P.TriggerTime = CTSMethods.DateTimeToSecond(DateTime.Now);
                CTSPackets.StopLossTriggerNotification t = new CTSPackets.StopLossTriggerNotification();
                t.MsgHeader = CTSUtils.GetHeader(201, Marshal.SizeOf(t));
                t.ExchangeId = o.P.ExchangeId;
                t.ExchangeOrderNo = o.P.ExchangeOrderNo;
                t.TriggerTime = o.P.TriggerTime;
                t.IntOrderNo = (ushort)o.P.IntOrderNo;
                t.UniqueId = o.P.UniqueId;
                ToUser(o.P.LoginId, t);
            }
            int price;
            if (o.P.Price == 0)
                price = c.Ltp;
            else if (buy && o.P.Price >= c.Ask)
                price = c.Ask;
            else if (!buy && o.P.Price <= c.Bid)
                price = c.Bid;
            else
            {
                if (o.P.ValidityType == (short)CTSEnums.Validity.Immediate)
                    Cancel(o, true);
                return;
            }
            Fill(o, c, price, o.P.QtyRemaining);
        }

        public void Cancel(Order o, bool send)
        {
            o.P.OrderStatus = (short)CTSEnums.OrderStatus.ECancelled;
            o.P.QtyRemaining = 0;
            o.P.ModifiedTime = CTSMethods.DateTimeToSecond(DateTime.Now);
            o.P.MsgHeader = CTSUtils.GetHeader(167, Marshal.SizeOf(o.P));
            if (send)
                ToUser(o.P.LoginId, o.P);
        }

        private void Fill(Order o, Contract c, int price, int qty)
        {
            int now = CTSMethods.DateTimeToSecond(DateTime.Now);
            o.P.QtyTraded += qty;
            o.P.QtyRemaining -= qty;
            if (o.P.QtyRemaining == 0)
                o.P.OrderStatus = (short)CTSEnums.OrderStatus.COMPLETED;
            c.Ltp = price;
            c.Ltq = qty;
            c.Volume += qty;
            c.Trades++;
            c.LastTradeTime = now;
            c.High = Math.Max(c.High, price);
            c.Low = Math.Min(c.Low, price);
            CTSPackets.TradeConfirmation t = new CTSPackets.TradeConfirmation();
            t.MsgHeader = CTSUtils.GetHeader(200, Marshal.SizeOf(t));
            t.ExchangeId = o.P.ExchangeId;
            t.IntOrderNo = o.P.IntOrderNo;
            t.ExchangeOrderNo = o.P.ExchangeOrderNo;
            t.UniqueId = o.P.UniqueId;
            t.LoginId = o.P.LoginId;
            t.ContractInfo = o.P.ContractInfo;
            t.BuySell = o.P.BuySell;
            t.Qty = o.P.Qty;
            t.QtyTraded = qty;
            t.QtyTradedTotal = o.P.QtyTraded;
            t.QtyRemaining = o.P.QtyRemaining;
            t.OrderPrice = o.P.Price;
            t.PriceDivisor = Divisor;
            t.TradeNo = ++lastTradeNo;
            t.TradeTime = now;
            t.TradePrice = price;
            t.BookType = o.P.BookType;
            t.ValidityType = o.P.ValidityType;
            t.GoodTillDate = o.P.GtdTime;
            t.AccountType = o.P.AccountType;
            t.Clientcode = o.P.Clientcode;
            t.MemberId = o.P.MemberId;
            t.CtclId = o.P.CtclId;
            t.AvgPrice = o.P.AvgPrice;
            t.UserRemarks = o.P.UserRemarks;
            t.TradeStatus = (short)CTSEnums.TradeStatus.Executed;
            t.LocationID = o.P.LocationId;
            t.BranchID = o.P.BranchID;
            t.DietUniqueId = o.P.DietUniqueId;
            Trades.Add(t);
            ToUser(o.P.LoginId, t);
        }

        /// <summary>Moves every price one random step on the tick grid inside its DPR band, then re-checks open orders.</summary>
        public void Tick()
        {
            foreach (Contract c in Contracts)
            {
                // Prices here move only by this random step and by fills; orders trade against the
                // contract's one price and never against each other, unlike a real order book.
                int next = c.Ltp + random.Next(-2, 3) * c.Tick;
                c.Ltp = Math.Max(c.DprLow, Math.Min(c.DprHigh, next));
                c.High = Math.Max(c.High, c.Ltp);
                c.Low = Math.Min(c.Low, c.Ltp);
            }
            foreach (Order o in Orders.Where(IsOpen).ToList())
                Match(o);
        }

        public CTSBcastPackets.MarketPicture Picture(Contract c)
        {
            CTSBcastPackets.MarketPicture m = new CTSBcastPackets.MarketPicture();
            m.BcastHeader.ExchangeTimeStamp = CTSMethods.DateTimeToSecond(DateTime.Now);
            m.BcastHeader.TransCode = 300;
            m.BcastHeader.ExchangeId = Flag;
            m.TokenNo = c.Token;
            m.TotalQuantityTraded = c.Volume;
            m.LastTradedPrice = c.Ltp;
            m.LastTradedQuantity = c.Ltq;
            m.LastTradeTime = c.LastTradeTime;
            // An exchange feed reports the volume-weighted average price here; this stub sends the
            // last traded price.
            m.AverageTradedPrice = c.Ltp;
            m.ClosePrice = c.Close;
            m.OpenPrice = c.Open;
            m.HighPrice = c.High;
            m.LowPrice = c.Low;
            m.TotalTrades = c.Trades;
            // The yearly high and low sent here are the contract's DPR band, not prices seen over
            // a year.
            m.YearlyHigh = c.DprHigh;
            m.YearlyLow = c.DprLow;
            m.TotalTradedValue = (double)c.Volume * c.Ltp / Divisor;
            m.NetChangeIndicator = c.Ltp >= c.Close ? '+' : '-';
            m.Divisor = Divisor;
            m.Best5Buy = new CTSBcastPackets.BestFive[5];
            m.Best5Sell = new CTSBcastPackets.BestFive[5];
            for (int i = 0; i < 5; i++)
            {
                // The best-five quantities and order counts are drawn at random on every call, not
                // taken from resting orders, so two pictures of an unchanged contract can differ.
                m.Best5Buy[i] = new CTSBcastPackets.BestFive { OrderPrice = Math.Max(c.DprLow, c.Bid - i * c.Tick), Quantity = c.LotSize * random.Next(1, 50), TotalNumberOfOrders = random.Next(1, 9) };
                m.Best5Sell[i] = new CTSBcastPackets.BestFive { OrderPrice = Math.Min(c.DprHigh, c.Ask + i * c.Tick), Quantity = c.LotSize * random.Next(1, 50), TotalNumberOfOrders = random.Next(1, 9) };
                m.TotalBuyQuantity += m.Best5Buy[i].Quantity;
                m.TotalSellQuantity += m.Best5Sell[i].Quantity;
            }
            return m;
        }

        #region Download tables

        public DataTable ContractTable()
        {
            DataTable t = Table(Name, "TokenNo:i InstrumentName:s Symbol:s ExpiryDate:t Series:s StrikePrice:i LotSize:i TickSize:d Multiplier:i DprHigh:d DprLow:d HighPrice:d LowPrice:d ClosePrice:d AvgPrice:d MaxSingleTransactionQuantity:i MaximumSingleTransactionValue:d SecurityDescription:s");
            foreach (Contract c in Contracts)
                t.Rows.Add(c.Token, c.Instrument, c.Symbol, c.Expiry, "", 0, c.LotSize, Money(c.Tick), c.Multiplier, Money(c.DprHigh), Money(c.DprLow),
                    Money(c.DprHigh), Money(c.DprLow), Money(c.Close), 1m, -1, -1m, c.Symbol + " " + c.Instrument + " " + c.Expiry.ToString("ddMMMyyyy", CultureInfo.InvariantCulture).ToUpper());
            return t;
        }

        private const string OrderColumns = "ID:i IntOrderNo:l ExchangeOrderNo:l ExchangeId:h UniqueId:h LoginId:s TokenNo:i Symbol:s InstrumentName:s Series:s ExpiryDate:t StrikePrice:d BookType:h ValidityType:h BuyorSell:h AccountType:h Price:d TriggerPrice:d PriceDivisor:i GtdTime:t ClientCode:s MemberId:s CtclId:s LocationId:s UserRemarks:s ";

        public DataTable OrderTable(string loginId)
        {
            DataTable t = Table("OrderBook", OrderColumns + "OrderStatus:h MarketProtection:h Qty:i QtyRemaining:i QtyTraded:i EntryTime:t ModifiedTime:t TradePrice:d ExchRemarks:s");
            foreach (Order o in Orders.Where(x => x.P.LoginId == loginId))
            {
                List<CTSPackets.TradeConfirmation> fills = Trades.Where(x => x.ExchangeOrderNo == o.P.ExchangeOrderNo).ToList();
                decimal average = fills.Count == 0 ? 0 : fills.Sum(x => (decimal)x.TradePrice * x.QtyTraded) / fills.Sum(x => x.QtyTraded) / Divisor;
                DataRow r = OrderRow(t, o.P);
                r["OrderStatus"] = o.P.OrderStatus;
                r["MarketProtection"] = o.P.MarketProtection;
                r["Qty"] = o.P.Qty;
                r["QtyRemaining"] = o.P.QtyRemaining;
                r["QtyTraded"] = o.P.QtyTraded;
                r["EntryTime"] = CTSMethods.SecondsToDateTime(o.P.EntryTime);
                r["ModifiedTime"] = CTSMethods.SecondsToDateTime(o.P.ModifiedTime);
                r["TradePrice"] = Math.Round(average, 2);
                r["ExchRemarks"] = o.P.ExchRemarks ?? "";
            }
            return t;
        }

        public DataTable TradeTable(string loginId)
        {
            DataTable t = Table("TradeBook", OrderColumns + "Qty:i QtyTraded:i QtyRemaining:i TradeNo:l TradePrice:d TradeTime:t");
            foreach (CTSPackets.TradeConfirmation x in Trades.Where(x => x.LoginId == loginId))
            {
                DataRow r = OrderRow(t, Orders.First(o => o.P.ExchangeOrderNo == x.ExchangeOrderNo).P);
                // Qty is the order's, QtyTraded this fill's, as the client's trade book and
                // TradeTableMethods read them.
                r["Qty"] = x.Qty;
                r["QtyTraded"] = x.QtyTraded;
                r["QtyRemaining"] = x.QtyRemaining;
                r["TradeNo"] = x.TradeNo;
                r["TradePrice"] = Money(x.TradePrice);
                r["TradeTime"] = CTSMethods.SecondsToDateTime(x.TradeTime);
            }
            return t;
        }

        private DataRow OrderRow(DataTable t, CTSPackets.OrderRequest p)
        {
            CTSPackets.ContractInformation i = p.ContractInfo;
            DataRow r = t.Rows.Add(t.Rows.Count + 1, p.IntOrderNo, p.ExchangeOrderNo, Flag, p.UniqueId, p.LoginId, i.TokenNo, i.Symbol, i.InstrumentName, i.Series ?? "",
                CTSMethods.SecondsToDateTime(i.ExpiryDate), Money(i.StrikePrice), p.BookType, p.ValidityType, p.BuySell, p.AccountType, Money(p.Price), Money(p.TriggerPrice), Divisor,
                p.GtdTime == 0 ? (object)DBNull.Value : CTSMethods.SecondsToDateTime(p.GtdTime), p.Clientcode ?? "", p.MemberId ?? "", p.CtclId ?? "", p.LocationId ?? "", p.UserRemarks ?? "");
            return r;
        }

        /// <summary>One row per traded contract; the client recomputes the averages, net and M2M columns by expressions.</summary>
        public DataTable NetTable(User u)
        {
            DataTable t = Table("NetPosition", "ExchangeId:h UniqueId:h MemberID:s CtclID:s LocationID:s LoginId:s TokenNo:i Symbol:s ExpiryDate:t StrikePrice:d Series:s InstrumentName:s AccountType:h ClientCode:s Diviser:i Multiplier:d Commision:d " +
                "BuyQuantity:i BuyAmount:d BuyAvg:d SellQuantity:i SellAmount:d SellAvg:d NetQuantity:i NetAmount:d NetAvg:d CurrMarketPrice:d M2MPosition:d M2MGain:d " +
                "BFQuantity:i BFAmount:d BFAvg:d CFQuantity:i CFAmount:d CFAvg:d CFM2MPosition:d CFM2MGain:d");
            foreach (IGrouping<int, CTSPackets.TradeConfirmation> g in Trades.Where(x => x.LoginId == u.LoginId).GroupBy(x => x.ContractInfo.TokenNo))
            {
                Contract c = Find(g.Key);
                CTSPackets.TradeConfirmation first = g.First();
                int buyQty = g.Where(x => x.BuySell == (short)CTSEnums.BuySell.Buy).Sum(x => x.QtyTraded);
                int sellQty = g.Sum(x => x.QtyTraded) - buyQty;
                decimal buyAmount = g.Where(x => x.BuySell == (short)CTSEnums.BuySell.Buy).Sum(x => Money(x.TradePrice) * x.QtyTraded * c.Multiplier);
                decimal sellAmount = g.Where(x => x.BuySell != (short)CTSEnums.BuySell.Buy).Sum(x => Money(x.TradePrice) * x.QtyTraded * c.Multiplier);
                decimal ltp = Money(c.Ltp);
                t.Rows.Add(Flag, first.UniqueId, u.MemberId, u.CtclId, u.LocationId, u.LoginId, c.Token, c.Symbol, c.Expiry, 0m, "", c.Instrument, first.AccountType, first.Clientcode ?? "", Divisor, (decimal)c.Multiplier, 0m,
                    buyQty, buyAmount, 0m, sellQty, sellAmount, 0m, buyQty - sellQty, buyAmount - sellAmount, 0m, ltp, 0m, 0m,
                    0, 0m, 0m, buyQty - sellQty, buyAmount - sellAmount, 0m, 0m, 0m);
            }
            return t;
        }

        private decimal Money(int scaled)
        {
            return (decimal)scaled / Divisor;
        }

        /// <summary>Makes a table from "Name:type" pairs: i int, l long, h short, d decimal, t DateTime, s string.</summary>
        private static DataTable Table(string name, string columns)
        {
            DataTable t = new DataTable(name);
            foreach (string column in columns.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] part = column.Split(':');
                Type type = part[1] == "i" ? typeof(int) : part[1] == "l" ? typeof(long) : part[1] == "h" ? typeof(short)
                    : part[1] == "d" ? typeof(decimal) : part[1] == "t" ? typeof(DateTime) : typeof(string);
                DataColumn c = t.Columns.Add(part[0], type);
                if (type == typeof(DateTime))
                    c.DateTimeMode = DataSetDateTime.Unspecified;
            }
            return t;
        }

        #endregion

        /// <summary>Reads a CSV file with a header line; lines starting with # are comments. No quoting.</summary>
        public static List<Dictionary<string, string>> ReadCsv(string path)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            string[] header = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] cells = line.Split(',').Select(x => x.Trim()).ToArray();
                if (header == null)
                    header = cells;
                else
                    rows.Add(header.Zip(cells, (h, v) => new { h, v }).ToDictionary(x => x.h, x => x.v));
            }
            return rows;
        }
    }
}
