// Stand-in for the trading server (not part of the product): its small fixed tables (users,
// products, commodities, tenors), the price and value-date rules, and the records of this run.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace TradeServer
{
    internal class User
    {
        public string UserId;
        public string Password;
        public string Branch;
        public string GroupName;
        public string NameZh;
        public string NameEn;
        public string BranchZh;
        public string BranchEn;

        /// <summary>
        /// A deal over this amount (FX: the dealt amount; commodity: lots × trade ratio × price)
        /// waits for an authorisation.
        /// </summary>
        public decimal Limit;

        /// <summary>
        /// Whether the user may authorise other deals over their limit.
        /// </summary>
        public bool Authoriser;
    }

    internal class Product
    {
        public string Pair;
        public decimal Spot;
        public int Decimals;

        /// <summary>
        /// The pair's spot, forward and swap product codes, in this order.
        /// </summary>
        public string[] Prods;
    }

    internal class Commodity
    {
        public string ProdCode;
        public string ComCode;
        public string ComType;
        public decimal Price;
        public string QuoteUnit;
        public string Ccy;
        public string TradeRatio;
    }

    internal enum RecordKind
    {
        Rfq,
        Deal,
        InquiryOrder,
        ComRfq,
        ComOrder,
        ComDeal,
        Termination
    }

    /// <summary>
    /// An RFQ, deal or order made during this run.
    /// </summary>
    internal class Record
    {
        public RecordKind Kind;
        public string TradeId;
        public string ReqId;
        public string UserId;
        public string Branch;
        public string ProdId;
        public string Pair;
        public string Tenor;
        public string Direction;
        public string Ccy;
        public string Amount;
        public string Rate;
        public string Status;
        public string StatusName;
        public bool IsFinal;
        public bool IsTerminated;
        public string TradeDate;
        public string ValueDate;
        public string TrdMode;
        public string OrderTime;
        public string PriceDate;

        /// <summary>
        /// A resting order's amount when met, the name of whoever dealt it and, when it deals by
        /// itself, until when.
        /// </summary>
        public string TransactionAmt;
        public string ConfirmUserName;
        public string AutoDealLimitTime;

        /// <summary>
        /// The far leg of a swap; empty for a single-leg record.
        /// </summary>
        public string Direction2;
        public string Tenor2;
        public string ValueDate2;
        public string Rate2;

        /// <summary>
        /// The request of a commodity resting order, kept for its list rows.
        /// </summary>
        public CRFOIN_PRIVATE Order;

        /// <summary>
        /// The request of an FX inquiry order, kept for its list rows.
        /// </summary>
        public GalvaTix.DalveVel.Infrastructure.Entity.Trade.FMTS_10020_PRIVATE Inquiry;
    }

    internal class Tables
    {
        /// <summary>
        /// Users of this server instance (a password change lasts for its run).
        /// </summary>
        private readonly User[] users =
        {
            new User { UserId = "trader01", Password = "123456", Branch = "0001", GroupName = "FX", NameZh = "交易员一", NameEn = "Trader One", BranchZh = "总行营业部", BranchEn = "Head Office", Limit = 5000000m },
            new User { UserId = "trader02", Password = "654321", Branch = "0002", GroupName = "FX", NameZh = "交易员二", NameEn = "Trader Two", BranchZh = "上海分行", BranchEn = "Shanghai Branch", Limit = 50000000m, Authoriser = true }
        };

        /// <summary>
        /// Tradable pairs, named as the client reads them: base and quote currency joined by a dot.
        /// </summary>
        public static readonly Product[] Products =
        {
            new Product { Pair = "EUR.USD", Spot = 1.0850m, Decimals = 4, Prods = new[] { "203", "209", "215" } },
            new Product { Pair = "USD.JPY", Spot = 151.20m, Decimals = 2, Prods = new[] { "203", "209", "215" } },
            new Product { Pair = "USD.CNY", Spot = 7.1000m, Decimals = 4, Prods = new[] { "202", "208", "214" } },
            new Product { Pair = "EUR.CNY", Spot = 7.7000m, Decimals = 4, Prods = new[] { "202", "208", "214" } },
            new Product { Pair = "XAU.USD", Spot = 2350.00m, Decimals = 2, Prods = new[] { "204", "210", "216" } },
            new Product { Pair = "XAG.USD", Spot = 28.50m, Decimals = 2, Prods = new[] { "204", "210", "216" } },
            new Product { Pair = "USD.CNH", Spot = 7.2000m, Decimals = 4, Prods = new[] { "205", "211", "217" } }
        };

        public static readonly Commodity[] Commodities =
        {
            new Commodity { ProdCode = "CL", ComCode = "WTI", ComType = "原油", Price = 78.50m, QuoteUnit = "BBL", Ccy = "USD", TradeRatio = "1000" },
            new Commodity { ProdCode = "CU", ComCode = "LME-CU", ComType = "铜", Price = 9500.00m, QuoteUnit = "MT", Ccy = "USD", TradeRatio = "25" }
        };

        /// <summary>
        /// Commodity products (commodity forward and swap RFQ).
        /// </summary>
        public static readonly string[] CommodityProds = { "222", "223" };

        public static readonly string[] Targets = { "BANK-A", "BANK-B" };

        /// <summary>
        /// Tenors, under the client's names (the quote board's columns), and their distance from
        /// the trade date in business days.
        /// </summary>
        public static readonly KeyValuePair<string, int>[] Tenors =
        {
            new KeyValuePair<string, int>("ON", 0), new KeyValuePair<string, int>("TN", 1), new KeyValuePair<string, int>("SPOT", 2),
            new KeyValuePair<string, int>("1D", 3), new KeyValuePair<string, int>("SW", 7), new KeyValuePair<string, int>("1M", 23),
            new KeyValuePair<string, int>("3M", 65), new KeyValuePair<string, int>("6M", 132), new KeyValuePair<string, int>("9M", 196),
            new KeyValuePair<string, int>("12M", 262), new KeyValuePair<string, int>("24M", 522), new KeyValuePair<string, int>("36M", 784)
        };

        /// <summary>
        /// Scene of the normal market: the multiplier the client applies to the sale points.
        /// </summary>
        public const string Scene = "1";

        private readonly List<Record> records = new List<Record>();
        private int lastId;

        /// <summary>
        /// The user whose password matches, in plain text or as the client's upper-case MD5.
        /// </summary>
        public User CheckUser(string userId, string password)
        {
            return users.FirstOrDefault(u => u.UserId == userId && password != null && (u.Password == password || Md5(u.Password) == password));
        }

        /// <summary>
        /// The user's name as the terminal shows it after the log-in (its USERNAME).
        /// </summary>
        public string NameOf(string userId)
        {
            return users.First(u => u.UserId == userId).NameZh;
        }

        /// <summary>
        /// The user's deal limit; none for an unknown user.
        /// </summary>
        public decimal Limit(string userId)
        {
            User user = users.FirstOrDefault(u => u.UserId == userId);
            return user == null ? decimal.MaxValue : user.Limit;
        }

        /// <summary>
        /// Changes a password when the old one matches (same encodings as CheckUser).
        /// </summary>
        public bool ChangePassword(string userId, string oldPassword, string newPassword)
        {
            lock (records)
            {
                User user = CheckUser(userId, oldPassword);
                if (user == null || string.IsNullOrEmpty(newPassword))
                {
                    return false;
                }
                user.Password = newPassword;
                return true;
            }
        }

        /// <summary>
        /// The private part of a login reply, built from the user and the listening address.
        /// </summary>
        public static FMTS_PRIVATE_LOGIN LoginPrivate(User user, string groupName, int port)
        {
            return new FMTS_PRIVATE_LOGIN
            {
                USERID = user.UserId,
                LOGONUSERID = user.UserId,
                LOGONBRANCHID = user.Branch,
                GROUPNAME = string.IsNullOrEmpty(groupName) ? user.GroupName : groupName,
                WORKDATE = DateTime.Today.ToString("yyyyMMdd"),
                USERNLSGROUP = new List<USERNLS>
                {
                    new USERNLS { ID = user.UserId, NAME = user.NameZh, LOCALE = "ZH_CN" },
                    new USERNLS { ID = user.UserId, NAME = user.NameEn, LOCALE = "EN_US" }
                },
                BRANCHNLSGROUP = new ObservableCollection<BRANCHNLS>
                {
                    new BRANCHNLS { BRANCHID = user.Branch, BRANCHLEVEL = "1", LOCALE = "ZH_CN", BRANCHNAME = user.BranchZh },
                    new BRANCHNLS { BRANCHID = user.Branch, BRANCHLEVEL = "1", LOCALE = "EN_US", BRANCHNAME = user.BranchEn }
                },
                SERVERGROUP = new List<SERVERINFO>
                {
                    new SERVERINFO { SERVERIP = "127.0.0.1", SERVERPORT = port.ToString(), HEARTBEAT = "5", CHANNEL = "QUOTE", SERVERGROUP = user.GroupName }
                }
            };
        }

        public static IEnumerable<Product> ProductsOf(string prod)
        {
            return Products.Where(p => p.Prods.Contains(prod));
        }

        public static Product ProductOf(string pair)
        {
            return Products.FirstOrDefault(p => p.Pair == pair);
        }

        public static Commodity CommodityOf(string prodCode)
        {
            return Commodities.FirstOrDefault(c => c.ProdCode == prodCode);
        }

        /// <summary>
        /// The terminal's tenor lists (SpotTenorConfig.xml, ForwardTenorConfig.xml, SwapTenorConfig.xml) send TOD, TOM
        /// and SPOT as 902, 900, 0, and one week as 1W: the board's ON, TN, SPOT and SW.
        /// </summary>
        private static readonly Dictionary<string, string> TenorCodes = new Dictionary<string, string> { { "902", "ON" }, { "900", "TN" }, { "0", "SPOT" }, { "1W", "SW" } };

        public static int TenorDays(string tenor)
        {
            string name;
            tenor = tenor != null && TenorCodes.TryGetValue(tenor, out name) ? name : tenor;
            KeyValuePair<string, int> found = Tenors.FirstOrDefault(t => t.Key == tenor);
            return found.Key == null ? 2 : found.Value;
        }

        /// <summary>
        /// A tenor of the table under the terminal's code (SPOT as 0), as the quote cards' tenor lists send it.
        /// </summary>
        public static string TenorCode(string tenor)
        {
            return TenorCodes.Where(c => c.Value == tenor).Select(c => c.Key).FirstOrDefault() ?? tenor;
        }

        /// <summary>
        /// The trade date plus the tenor, counted in business days (yyyyMMdd).
        /// </summary>
        public static string ValueDate(string tenor)
        {
            DateTime date = DateTime.Today;
            for (int days = TenorDays(tenor); days > 0; )
            {
                date = date.AddDays(1);
                if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday)
                {
                    days--;
                }
            }
            return date.ToString("yyyyMMdd");
        }

        public static string Today()
        {
            return DateTime.Today.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Mid price of a pair at a tenor and tick: spot plus forward points by days, moving a few
        /// pips from tick to tick.
        /// </summary>
        public static decimal Mid(string pair, string tenor, int tick)
        {
            Product product = ProductOf(pair);
            decimal pip = Pip(product);
            return Math.Round(product.Spot * (1 + 0.00002m * TenorDays(tenor)) + pip * (tick % 7 - 3), product.Decimals);
        }

        public static decimal Bid(string pair, string tenor, int tick)
        {
            return Mid(pair, tenor, tick) - 5 * Pip(ProductOf(pair));
        }

        public static decimal Ask(string pair, string tenor, int tick)
        {
            return Mid(pair, tenor, tick) + 5 * Pip(ProductOf(pair));
        }

        /// <summary>
        /// The dealing price for a direction ("0", the client's buy, takes the ask, otherwise the bid).
        /// </summary>
        public static decimal Price(string pair, string tenor, string direction, int tick)
        {
            return direction == "0" ? Ask(pair, tenor, tick) : Bid(pair, tenor, tick);
        }

        /// <summary>
        /// Sale and fee points at a tenor, in pips (the subscribe reply's POINTDEC is the pair's
        /// decimals): the sale points widen with the tenor.
        /// </summary>
        public static POINTCOLL Points(string tenor)
        {
            string salePoint = (2 + TenorDays(tenor) / 65).ToString();
            return new POINTCOLL { TENOR = tenor, BIDPOINT = salePoint, ASKPOINT = salePoint, BIDFEEPT = "1", ASKFEEPT = "1" };
        }

        private static decimal Pip(Product product)
        {
            return product.Decimals == 4 ? 0.0001m : 0.01m;
        }

        public string NextTradeId()
        {
            return Today() + Interlocked.Increment(ref lastId).ToString("D6");
        }

        public Record Add(Record record)
        {
            lock (records)
            {
                records.Add(record);
            }
            return record;
        }

        public Record Find(RecordKind kind, Func<Record, bool> match)
        {
            lock (records)
            {
                return records.FirstOrDefault(r => r.Kind == kind && match(r));
            }
        }

        /// <summary>
        /// One page of a kind of record (those matching the query's conditions, if any), newest first; BEGINNUM is 1-based.
        /// </summary>
        public List<Record> Page(RecordKind kind, string userId, string beginNum, string fetchNum, out int total, Func<Record, bool> match = null)
        {
            lock (records)
            {
                List<Record> all = records.Where(r => r.Kind == kind && r.UserId == userId && (match == null || match(r))).Reverse().ToList();
                total = all.Count;
                int begin;
                int fetch;
                begin = int.TryParse(beginNum, out begin) && begin > 0 ? begin : 1;
                fetch = int.TryParse(fetchNum, out fetch) && fetch > 0 ? fetch : 1000;
                return all.Skip(begin - 1).Take(fetch).ToList();
            }
        }

        public static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }
    }
}
