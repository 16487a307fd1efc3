// Stand-in for the trading server (not part of the product): listens on 127.0.0.1 with the
// project's own SocketAcceptor and XmlCodec, and answers each request from the request and its own
// tables. Pushes run on timers that stop after a fixed count, on cancel or when the link closes.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Threading;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.Framework.Communication;

namespace TradeServer
{
    public class StandInServer : IHandler
    {
        /// <summary>
        /// Interval between pushes of a feed, in milliseconds.
        /// </summary>
        public const int PushInterval = 200;

        /// <summary>
        /// A quote feed stops by itself after this many pushes.
        /// </summary>
        public const int MaxPushes = 300;

        /// <summary>
        /// Seconds an RFQ price stays valid before the RFQ times out.
        /// </summary>
        public const int PriceTimeout = 30;

        /// <summary>
        /// Reason of a forced log-out: a key of the terminal's language dictionary.
        /// </summary>
        public const string LoginElsewhere = "LoginElsewhere";

        private const string UserKey = "USERID";
        private const string FeedsKey = "FEEDS";

        private readonly Tables tables = new Tables();

        /// <summary>
        /// Deal and order requests over the user's limit (FMTS_AGRIN, FMTS_CODIN, FMTS_10020,
        /// FMTS_21001) by trade id, waiting for an authorisation.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> held = new ConcurrentDictionary<string, object>();
        private SocketAcceptor acceptor;
        private HttpEndpoints http;

        /// <param name="port">TCP port; HTTP listens on port + 1</param>
        public StandInServer(int port)
        {
            Port = port;
            HttpPort = port + 1;
        }

        public int Port { get; private set; }

        public int HttpPort { get; private set; }

        public void Start()
        {
            acceptor = new SocketAcceptor(new XmlCodec(typeof(FMTS_ALNIN).Assembly), this);
            acceptor.HeartBeatInterval = TimeSpan.FromSeconds(5);
            acceptor.Bind(IPAddress.Loopback, Port);
            http = new HttpEndpoints(tables, HttpPort, Port, ForceLogout);
            http.Start();
            Log("listening on 127.0.0.1:{0} (HTTP {1})", Port, HttpPort);
        }

        public void Stop()
        {
            if (http != null)
            {
                http.Stop();
            }
            if (acceptor != null)
            {
                acceptor.Close();
            }
        }

        /// <summary>
        /// Closes every client link, as a failing network would.
        /// </summary>
        public void DropSessions()
        {
            foreach (IoSession session in acceptor.Sessions.ToList())
            {
                session.Close();
            }
        }

        #region IHandler
        public void OnSessionOpened(IoSession session)
        {
            session.Attributes[FeedsKey] = new ConcurrentDictionary<string, PushFeed>();
            Log("session opened {0}", session.Address);
        }

        public void OnSessionClosed(IoSession session)
        {
            StopFeeds(session, key => true);
            Log("session closed {0}", session.Address);
        }

        public void OnMessageSent(IoSession session, object message)
        {
        }

        public void OnExceptionCaught(IoSession session, Exception exception)
        {
            Log("session {0}: {1}", session.Address, exception.Message);
        }

        public void Dispose()
        {
        }

        public void OnMessageReceived(IoSession session, object message)
        {
            if (message is KernelHeartBeat)
            {
                return;
            }
            Log("received {0}", message.GetType().Name);
            if (message is FMTS_10000)
            {
                Write(session, new FMTS_00001 { REQID = ((FMTS_10000)message).REQID });
                return;
            }
            if (message is FMTS_ALNIN)
            {
                Login(session, (FMTS_ALNIN)message);
                return;
            }
            string userId = session.Attributes[UserKey] as string;
            if (userId == null)
            {
                Write(session, new FMTS_99999 { EXPID = Guid.NewGuid().ToString(), EXCEPTIONTYPE = "1", EXCEPTIONCODE = "SYS-001", EXCEPTIONDES = "请先登录：" + message.GetType().Name, RECTIME = DateTime.Now });
                return;
            }
            switch (message)
            {
                case FMTS_10003 logout:
                    StopFeeds(session, key => true);
                    session.Attributes[UserKey] = null;
                    break;
                case FMTS_PARIN parin:
                    Parameters(session, parin);
                    break;
                case FMTS_SUBIN subin:
                    Subscribe(session, subin);
                    break;
                case FMTS_CANFI canfi:
                    StopFeeds(session, key => key == canfi.PRIVATE.SUBSCRIBEID || key == canfi.PRIVATE.QUOTEID);
                    break;
                case FMTS_SQTIN sqtin:
                    SubscribeBoard(session, sqtin);
                    break;
                case FMTS_CQTIN cqtin:
                    StopFeeds(session, key => cqtin.CURRPAIRLIST.Any(c => key == "QTRFS:" + c.SHORTNAME));
                    Write(session, Wire.Reply<FMTS_CQTOU>(cqtin));
                    break;
                case FMTS_CLIIN cliin:
                    FMTS_CLIOU cliou = Wire.Reply<FMTS_CLIOU>(cliin);
                    cliou.SUBSCRIBEID = cliin.PRIVATE.SUBSCRIBEID;
                    cliou.RISKID = cliin.PRIVATE.RISKID;
                    cliou.STATUS = cliin.PRIVATE.STATUS;
                    Write(session, cliou);
                    break;
                case FMTS_VALIN valin:
                    Write(session, ValueDates(valin));
                    break;
                case FMTS_10010 check:
                    if (RefusedPair<FMTS_10011>(session, check, check.PRIVATE.CURRPAIR))
                    {
                        break;
                    }
                    FMTS_10011 valid = Wire.Reply<FMTS_10011>(check);
                    valid.CURRPAIR = check.PRIVATE.CURRPAIR;
                    valid.RATEDECIMAL = Tables.ProductOf(check.PRIVATE.CURRPAIR).Decimals.ToString();
                    valid.AUTODEALFLAG = "0";
                    valid.AUTODEALWAITTIME = "0";
                    Write(session, valid);
                    break;
                case FMTS_TRDIN trdin:
                    RequestForQuote(session, userId, trdin);
                    break;
                case FMTS_AGRIN agrin:
                    Agreement(session, userId, agrin);
                    break;
                case FMTS_CAGIN cagin:
                    QuoteOrder(session, userId, cagin);
                    break;
                case FMTS_AUTIN autin:
                    Authorise(session, userId, autin);
                    break;
                case FMTS_90010 auth:
                    AuthoriseOrder(session, userId, auth);
                    break;
                case FMTS_10020 order:
                    InquiryOrder(session, userId, order);
                    break;
                case FMTS_10030 cancel:
                    CancelInquiryOrder(session, cancel);
                    break;
                case FMTS_10060 statusQuery:
                    InquiryOrderStatus(session, statusQuery);
                    break;
                case PagedQueryRequest query:
                    PagedQuery(session, userId, query);
                    break;
                case FMTS_OQRIN oqrin:
                    FMTS_OQROU oqrou = Wire.Reply<FMTS_OQROU>(oqrin);
                    int rfqs;
                    oqrou.PRIVATE = new FMTS_OQROU_PRIVATE { ORDERRECORDS = tables.Page(RecordKind.Rfq, userId, null, null, out rfqs, r => Asked(oqrin.PRIVATE.PRODID, r.ProdId, null) && Asked(oqrin.PRIVATE.STATUS, r.Status, "All")).Select(ToOrderRecord).ToList() };
                    Write(session, oqrou);
                    break;
                case FMTS_TQRIN tqrin:
                    FMTS_TQROU tqrou = Wire.Reply<FMTS_TQROU>(tqrin);
                    int deals;
                    tqrou.PRIVATE = new FMTS_TQROU_PRIVATE { TRADERECORDS = tables.Page(RecordKind.Deal, userId, null, null, out deals, r => Asked(tqrin.PRIVATE.PRODID, r.ProdId, null) && Asked(tqrin.PRIVATE.TRDMODE, r.TrdMode, "0") && Asked(tqrin.PRIVATE.CURRPAIR, r.Pair, "All")).Select(ToTradeRecord).ToList() };
                    Write(session, tqrou);
                    break;
                case FMTS_10019 tradeQuery:
                    FMTS_10019_RES tradePage = Wire.Reply<FMTS_10019_RES>(tradeQuery);
                    int trades;
                    tradePage.ORDERS = tables.Page(RecordKind.Deal, userId, tradeQuery.QRYBEGINPOS, tradeQuery.QRYNUMS, out trades, r => Asked(tradeQuery.PROD, r.ProdId, null)).Select(ToOrder).ToList();
                    tradePage.TOTALNUM = trades.ToString();
                    Write(session, tradePage);
                    break;
                case FMTS_PDQIN pdqin:
                    Write(session, ProductInfo(pdqin));
                    break;
                case FMTS_CRFIN crfin:
                    CommodityQuote(session, userId, crfin);
                    break;
                case FMTS_CODIN codin:
                    CommodityDeal(session, userId, codin);
                    break;
                case FMTS_21001 comOrder:
                    CommodityOrder(session, userId, comOrder);
                    break;
                case FMTS_21006 comOrderDeal:
                    CommodityOrderDeal(session, userId, comOrderDeal);
                    break;
                case FMTS_TIQIN tiqin:
                    CommodityStatus(session, tiqin);
                    break;
                case FMTS_EDQIN edqin:
                    FMTS_EDQOU edqou = Wire.Reply<FMTS_EDQOU>(edqin);
                    int terminatable;
                    Func<Record, bool> asked = Conditions(edqin.EDQIN_PRIVATE, "DEAL");
                    edqou.TRANSACTIONS = tables.Page(RecordKind.ComDeal, userId, null, null, out terminatable, r => !r.IsTerminated && asked(r)).Select(ToTransaction).ToList();
                    Write(session, edqou);
                    break;
                case FMTS_ENDIN endin:
                    Terminate(session, userId, endin);
                    break;
                default:
                    Log("no answer for {0}", message.GetType().Name);
                    break;
            }
        }
        #endregion

        #region Login and parameters
        private void Login(IoSession session, FMTS_ALNIN alnin)
        {
            FMTS_PRIVATE_LOGIN request = alnin._PRIVATE_LOGIN ?? new FMTS_PRIVATE_LOGIN();
            FMTS_ALNOU alnou = Wire.Reply<FMTS_ALNOU>(alnin);
            User user = tables.CheckUser(request.USERID, request.PASSWORD);
            if (user == null)
            {
                Write(session, Wire.Fail(alnou, "LOGIN-001", "用户名或密码错误"));
                return;
            }
            alnou._PUBLIC_LOGIN.BRANCH = user.Branch;
            alnou._PRIVATE_LOGIN = Tables.LoginPrivate(user, request.GROUPNAME, Port);
            session.Attributes[UserKey] = user.UserId;
            Write(session, alnou);
            Write(session, new FMTS_99998 { EXPID = Guid.NewGuid().ToString(), EXCEPTIONTYPE = "0", EXCEPTIONCODE = "PROCONN-MKD-001", EXCEPTIONDES = "行情通道已连接", RECTIME = DateTime.Now });
        }

        /// <summary>
        /// A new log-in of the user ends the sessions the user opened before: each is told why
        /// (FMTS_10004) and logged out.
        /// </summary>
        private void ForceLogout(string userId)
        {
            foreach (IoSession session in acceptor.Sessions.Where(s => userId.Equals(s.Attributes[UserKey])).ToList())
            {
                StopFeeds(session, key => true);
                session.Attributes[UserKey] = null;
                Write(session, new FMTS_10004 { USERID = userId, REASON = LoginElsewhere, REQTIME = DateTime.Now });
            }
        }

        private void Parameters(IoSession session, FMTS_PARIN parin)
        {
            FMTS_PAROU parou = Wire.Reply<FMTS_PAROU>(parin);
            string prod = parin.PARIN_PUBLIC == null ? null : parin.PARIN_PUBLIC.PROD;
            parou.PAROU_PRIVATE = ParametersOf(prod);
            if (parou.PAROU_PRIVATE == null)
            {
                Write(session, Wire.Fail(parou, "PAR-001", "产品未开通：" + prod));
                return;
            }
            Write(session, parou);
        }

        /// <summary>
        /// The parameters of a product (also shown on the trade-parameter page); null when it is not open.
        /// </summary>
        public static FMTS_PAROU_PRIVATE ParametersOf(string prod)
        {
            Product[] products = Tables.ProductsOf(prod).ToArray();
            bool isCommodity = Tables.CommodityProds.Contains(prod);
            if (products.Length == 0 && !isCommodity)
            {
                return null;
            }
            var tenors = Tables.Tenors.Select(t => new TENOR { NAME = t.Key, CODE = t.Key }).ToList();
            return new FMTS_PAROU_PRIVATE
            {
                PRODUCTNAMES = isCommodity
                    ? Tables.Commodities.Select(c => new PRODUCTNAME { NAME = c.ProdCode, TYPE = prod, TARGET = Tables.Targets[0], TRADE_MODE = "2", QuoteUnit = c.QuoteUnit, TENORS = tenors }).ToList()
                    : products.Select(p => new PRODUCTNAME { NAME = p.Pair, TYPE = prod, TRADE_MODE = "2", TENORS = tenors }).ToList(),
                DCCURRINFOGROUP = products.Select(p => new CURRINFO { NAME = p.Pair }).ToList(),
                TARGETS = Tables.Targets.Select(t => new TARGET { NAME = t, QueryName = t }).ToList()
            };
        }
        #endregion

        #region Quotes
        private void Subscribe(IoSession session, FMTS_SUBIN subin)
        {
            SUBIN_PRIVATE request = subin.PRIVATE;
            string subscribeId = subin.PUBLIC.REQID;
            if (RefusedPair<FMTS_SUBOU>(session, subin, request.CURRPAIR))
            {
                return;
            }
            Product product = Tables.ProductOf(request.CURRPAIR);
            FMTS_SUBOU subou = Wire.Reply<FMTS_SUBOU>(subin);
            subou.SUBSCRIBEID = subscribeId;
            subou.DEALDATE = Tables.Today();
            subou.VALUEDATE = string.IsNullOrEmpty(request.VALUEDATE) ? Tables.ValueDate(request.TENOR) : request.VALUEDATE;
            subou.VALUEDATE2 = string.IsNullOrEmpty(request.TENOR2) ? request.VALUEDATE2 : Tables.ValueDate(request.TENOR2);
            // A leg at a date without a tenor goes by its date: the cards look each leg's points up by TENOR and TENOR2.
            subou.TENOR = string.IsNullOrEmpty(request.TENOR) ? subou.VALUEDATE : request.TENOR;
            subou.TENOR2 = string.IsNullOrEmpty(request.TENOR2) ? subou.VALUEDATE2 : request.TENOR2;
            // The quote holds as long as its feed runs: the forward and swap cards count it down in seconds.
            subou.QUOTETIME = (MaxPushes * PushInterval / 1000).ToString();
            subou.RATEDEC = product.Decimals.ToString();
            subou.POINTDEC = subou.SPOTRATEDEC = subou.SPOTPOINTDEC = subou.RATEDEC;
            // The legs as the forward and swap cards read them (JYFLAG 1 near, 2 far), the near one with spot (tenor 0).
            System.Collections.Generic.List<QUOTECOLL> near = Leg(request.TENOR, subou.VALUEDATE);
            if (!near.Any(q => q.TENOR == "0"))
            {
                near.Insert(0, new QUOTECOLL { TENOR = "0", VALUEDATE = Tables.ValueDate("0"), LRFLAG = "1" });
            }
            subou.TENORLIST = new System.Collections.Generic.List<TENORCOLL> { new TENORCOLL { JYFLAG = "1", QUOTELIST = near } };
            if (!string.IsNullOrEmpty(subou.VALUEDATE2))
            {
                subou.TENORLIST.Add(new TENORCOLL { JYFLAG = "2", QUOTELIST = Leg(request.TENOR2, subou.VALUEDATE2) });
            }
            string[] quoted = subou.TENORLIST.SelectMany(l => l.QUOTELIST).Select(q => q.TENOR).Distinct().ToArray();
            subou.POINTLIST = new[] { request.TENOR, request.TENOR2 }.Where(t => !string.IsNullOrEmpty(t)).Union(quoted).Select(Tables.Points).ToList();
            // A leg at a date without a tenor has the points of the tenor to its right, under the leg's date.
            foreach (TENORCOLL leg in subou.TENORLIST.Where(l => l.QUOTELIST.Last().LRFLAG == "2"))
            {
                POINTCOLL points = Tables.Points(leg.QUOTELIST.Last().TENOR);
                points.TENOR = leg.JYFLAG == "1" ? subou.TENOR : subou.TENOR2;
                subou.POINTLIST.Add(points);
            }
            Write(session, subou);

            // A spot card takes its tenor's rates; a forward or swap card takes spot's rates (tenor 0) and, for each
            // other quoted tenor, its swap points over spot in 10^-POINTDEC.
            bool swapPoints = Array.IndexOf(product.Prods, request.PRODUCTID) > 0;
            string Quote(Func<string, string, int, decimal> side, string tenor, int tick)
            {
                return swapPoints && tenor != "0"
                    ? ((side(request.CURRPAIR, tenor, tick) - side(request.CURRPAIR, "0", tick)) * (decimal)Math.Pow(10, product.Decimals)).ToString("0")
                    : side(request.CURRPAIR, tenor, tick).ToString();
            }
            StartFeed(session, subscribeId, MaxPushes, tick =>
            {
                foreach (string tenor in swapPoints ? quoted : new[] { request.TENOR })
                {
                    Write(session, new FMTS_QUOPO
                    {
                        REQID = subscribeId,
                        SUBSCRIBEID = subscribeId,
                        TENOR = tenor,
                        BID = Quote(Tables.Bid, tenor, tick),
                        ASK = Quote(Tables.Ask, tenor, tick),
                        QUOTETIME = DateTime.Now.ToString("HHmmss"),
                        SCENE = Tables.Scene
                    });
                }
            }, null);
        }

        /// <summary>
        /// One leg of a subscribe reply's TENORLIST: its tenor (LRFLAG 0), or for a value date without a tenor
        /// the table's tenors either side of it (1 left, 2 right), under the terminal's codes.
        /// </summary>
        private static System.Collections.Generic.List<QUOTECOLL> Leg(string tenor, string valueDate)
        {
            if (!string.IsNullOrEmpty(tenor))
            {
                return new System.Collections.Generic.List<QUOTECOLL> { new QUOTECOLL { TENOR = tenor, VALUEDATE = valueDate, LRFLAG = "0" } };
            }
            int right = Array.FindIndex(Tables.Tenors, t => string.CompareOrdinal(Tables.ValueDate(t.Key), valueDate) >= 0);
            right = right < 0 ? Tables.Tenors.Length - 1 : Math.Max(right, 1);
            return new[] { right - 1, right }.Select(i => new QUOTECOLL { TENOR = Tables.TenorCode(Tables.Tenors[i].Key), VALUEDATE = Tables.ValueDate(Tables.Tenors[i].Key), LRFLAG = i < right ? "1" : "2" }).ToList();
        }

        private void SubscribeBoard(IoSession session, FMTS_SQTIN sqtin)
        {
            System.Collections.Generic.List<CURRPAIR> pairs = sqtin.CURRPAIRLIST ?? new System.Collections.Generic.List<CURRPAIR>();
            if (pairs.Any(p => RefusedPair<FMTS_SQTOU>(session, sqtin, p.SHORTNAME)))
            {
                return;
            }
            Write(session, Wire.Reply<FMTS_SQTOU>(sqtin));
            foreach (CURRPAIR pair in pairs)
            {
                string name = pair.SHORTNAME;
                StartFeed(session, "QTRFS:" + name, MaxPushes, tick =>
                {
                    foreach (string tenor in Tables.Tenors.Select(t => t.Key))
                    {
                        Write(session, new FMTS_QTRFS
                        {
                            CURRPAIR = name,
                            TENOR = tenor,
                            BID = Tables.Bid(name, tenor, tick).ToString(),
                            ASK = Tables.Ask(name, tenor, tick).ToString(),
                            MID = Tables.Mid(name, tenor, tick).ToString()
                        });
                    }
                }, null);
            }
        }

        private FMTS_VALOU ValueDates(FMTS_VALIN valin)
        {
            FMTS_VALIN_PRIVATE request = valin.PRIVATE;
            FMTS_VALOU valou = Wire.Reply<FMTS_VALOU>(valin);
            valou.PUBLIC.DEALDATE = Tables.Today();
            valou.PUBLIC.SPOTDATE = Tables.ValueDate("SPOT");
            valou.PUBLIC.TENOR = request.TENOR;
            valou.PUBLIC.VALUEDATE = string.IsNullOrEmpty(request.TENOR) ? request.VALUEDATE : Tables.ValueDate(request.TENOR);
            valou.PUBLIC.TENOR2 = request.TENOR2;
            valou.PUBLIC.VALUEDATE2 = string.IsNullOrEmpty(request.TENOR2) ? request.VALUEDATE2 : Tables.ValueDate(request.TENOR2);
            valou.PUBLIC.BUSITYPE = request.BUSITYPE;
            return valou;
        }
        #endregion

        #region RFQ, agreement and orders
        private void RequestForQuote(IoSession session, string userId, FMTS_TRDIN trdin)
        {
            FMTS_TRDIN_PRIVATE request = trdin.PRIVATE;
            if (RefusedPair<FMTS_TRDOU>(session, trdin, request.CURRPAIR))
            {
                return;
            }
            Record rfq = tables.Add(new Record
            {
                Kind = RecordKind.Rfq,
                TradeId = tables.NextTradeId(),
                ReqId = trdin.PUBLIC.REQID,
                UserId = userId,
                Branch = trdin.PUBLIC.QURUSERBRANCH,
                ProdId = request.PRODID,
                Pair = request.CURRPAIR,
                Tenor = request.TENOR,
                Direction = request.DIRECTION,
                Ccy = request.TRADECURRTYPE,
                Amount = request.TRADEAMT,
                Status = "2",
                TradeDate = Tables.Today(),
                ValueDate = string.IsNullOrEmpty(request.TENOR) ? request.VALUEDAY : Tables.ValueDate(request.TENOR),
                OrderTime = Now(),
                Direction2 = request.DIRECTION2,
                Tenor2 = request.TENOR2,
                ValueDate2 = string.IsNullOrEmpty(request.TENOR2) ? request.VALUEDAY2 : Tables.ValueDate(request.TENOR2)
            });
            FMTS_TRDOU trdou = Wire.Reply<FMTS_TRDOU>(trdin);
            trdou.PUBLIC.TRADEID = rfq.TradeId;
            Write(session, trdou);

            int pushes = PriceTimeout * 1000 / PushInterval;
            // One price per RFQ: the client counts its life down from PRICETIMEOUT; the RFQ times out at the feed's end.
            StartFeed(session, "QUOOU:" + rfq.TradeId, pushes, tick =>
            {
                if (tick > 1)
                {
                    return;
                }
                rfq.Rate = Tables.Price(rfq.Pair, rfq.Tenor, rfq.Direction, tick).ToString();
                // A swap's far leg (DIRECTION2) is priced at its own tenor and side.
                rfq.Rate2 = string.IsNullOrEmpty(rfq.Direction2) ? null : Tables.Price(rfq.Pair, rfq.Tenor2, rfq.Direction2, tick).ToString();
                Write(session, new FMTS_QUOOU
                {
                    PUBLIC = new FMTS_QUOOU_PUBLIC
                    {
                        TRADEID = rfq.TradeId,
                        STATUS = "2",
                        ORDERFLAG = "1",
                        PRICE = rfq.Rate,
                        PRICE2 = rfq.Rate2,
                        PRICETIMEOUT = ((pushes - tick) * PushInterval / 1000).ToString()
                    }
                });
            }, () =>
            {
                rfq.Status = "8";
                rfq.IsFinal = true;
                Write(session, new FMTS_TIMOU { PUBLIC = new FMTS_TIMOU_PUBLIC { INVALIDRECORDS = new System.Collections.Generic.List<INVALIDRECORD> { new INVALIDRECORD { TRADEID = rfq.TradeId, STATUS = "8", PRODID = rfq.ProdId } } } });
            });
        }

        private void Agreement(IoSession session, string userId, FMTS_AGRIN agrin, bool authorised = false)
        {
            FMTS_AGROU agrou = Wire.Reply<FMTS_AGROU>(agrin);
            agrou.PUBLIC.TRADEID = agrin.PRIVATE.TRADEID;
            Record rfq = tables.Find(RecordKind.Rfq, r => r.TradeId == agrin.PRIVATE.TRADEID && !r.IsFinal);
            if (rfq == null || rfq.Rate == null)
            {
                Write(session, Wire.Fail(agrou, "TRADE-001", "询价单不存在或已超时：" + agrin.PRIVATE.TRADEID));
                return;
            }
            StopFeeds(session, key => key == "QUOOU:" + rfq.TradeId);
            object heldAgreement;
            held.TryRemove(rfq.TradeId, out heldAgreement);
            bool agreed = agrin.PRIVATE.AGREE != "2";
            decimal amount;
            decimal.TryParse(rfq.Amount, out amount);
            string reason = agreed && !authorised ? Hold(agrin, rfq, amount) : null;
            if (reason != null)
            {
                agrou.PUBLIC.FLAG = "1";
                agrou.PUBLIC.FLAGMSG = reason;
                agrou.PUBLIC.STATUS = rfq.Status;
                Write(session, agrou);
                return;
            }
            rfq.IsFinal = true;
            rfq.Status = agreed ? "6" : "3";
            agrou.PUBLIC.FLAG = "0";
            agrou.PUBLIC.STATUS = rfq.Status;
            Write(session, agrou);
            if (!agreed)
            {
                return;
            }
            Record deal = FarLeg(AddDeal(userId, rfq.ProdId, rfq.Pair, rfq.Tenor, rfq.Direction, rfq.Ccy, rfq.Amount, rfq.Rate, rfq.ValueDate, rfq.Branch, "2", rfq.OrderTime), rfq.Direction2, rfq.Tenor2, rfq.ValueDate2, rfq.Rate2);
            FMTS_AGRRT agrrt = Wire.Reply<FMTS_AGRRT>(agrin);
            agrrt.FMTSTRADE_ID = rfq.TradeId;
            agrrt.TRADE_ID = deal.TradeId;
            agrrt.PRODUCT_ID = deal.ProdId;
            agrrt.CURRPAIR = deal.Pair;
            agrrt.TENOR = deal.Tenor;
            agrrt.BASEDIRECTION = deal.Direction;
            agrrt.DEALTCCY = deal.Ccy;
            agrrt.DEALTAMT = deal.Amount;
            agrrt.DEAL_RATE = deal.Rate;
            agrrt.VALUE_DATE = deal.ValueDate;
            agrrt.DEAL_DATE = deal.TradeDate;
            agrrt.DEAL_USER = userId;
            agrrt.BRANCH_ID = deal.Branch;
            agrrt.ORDERTIME = deal.OrderTime;
            agrrt.STATUS = deal.Status;
            agrrt.BASEDIRECTION2 = deal.Direction2;
            agrrt.TENOR2 = deal.Tenor2;
            agrrt.VALUE_DATE2 = deal.ValueDate2;
            agrrt.DEAL_RATE2 = deal.Rate2;
            Write(session, agrrt);
        }

        private void QuoteOrder(IoSession session, string userId, FMTS_CAGIN cagin)
        {
            FMTS_CAGIN_PRIVATE request = cagin.PRIVATE;
            if (RefusedPair<FMTS_CAGOU>(session, cagin, request.CURRPAIR))
            {
                return;
            }
            Record deal = AddDeal(userId, request.PRODUCTID, request.CURRPAIR, request.TENOR, request.DIRECTION, request.DEALCCY, request.DEALAMT, request.PRICE, string.IsNullOrEmpty(request.TENOR) ? request.VALUEDATE : Tables.ValueDate(request.TENOR), cagin.PUBLIC.QURUSERBRANCH, "1", Now());
            if (!string.IsNullOrEmpty(request.PRICE2))
            {
                // A swap card deals both legs, the far one the other way at PRICE2 ("0" is B/S).
                FarLeg(deal, request.DIRECTION == "0" ? "1" : "0", request.TENOR2, string.IsNullOrEmpty(request.TENOR2) ? request.VALUEDATE2 : Tables.ValueDate(request.TENOR2), request.PRICE2);
            }
            FMTS_CAGOU cagou = Wire.Reply<FMTS_CAGOU>(cagin);
            cagou.FMTSTRADE_ID = deal.TradeId;
            cagou.TRADE_ID = deal.TradeId;
            cagou.PRODUCT_ID = deal.ProdId;
            cagou.CURRPAIR = deal.Pair;
            cagou.TENOR = deal.Tenor;
            cagou.BASEDIRECTION = deal.Direction;
            cagou.DEALCCY = deal.Ccy;
            cagou.DEALAMT = deal.Amount;
            cagou.DEAL_RATE = deal.Rate;
            cagou.VALUEDATE = deal.ValueDate;
            cagou.DEAL_DATE = deal.TradeDate;
            cagou.DEAL_USER = userId;
            cagou.STATUS = deal.Status;
            cagou.TENOR2 = deal.Tenor2;
            cagou.VALUEDATE2 = deal.ValueDate2;
            cagou.DEAL_RATE2 = deal.Rate2;
            Write(session, cagou);
        }

        /// <param name="trdMode">"1" click deal, "2" RFQ deal, "3" inquiry order (the deal list's types)</param>
        private Record AddDeal(string userId, string prodId, string pair, string tenor, string direction, string ccy, string amount, string rate, string valueDate, string branch, string trdMode, string orderTime)
        {
            return tables.Add(new Record
            {
                Kind = RecordKind.Deal,
                TradeId = tables.NextTradeId(),
                UserId = userId,
                ProdId = prodId,
                Pair = pair,
                Tenor = tenor,
                Direction = direction,
                Ccy = ccy,
                Amount = amount,
                Rate = rate,
                Status = "6",
                IsFinal = true,
                TradeDate = Tables.Today(),
                ValueDate = valueDate,
                Branch = branch,
                TrdMode = trdMode,
                OrderTime = orderTime
            });
        }

        private static Record FarLeg(Record record, string direction2, string tenor2, string valueDate2, string rate2)
        {
            record.Direction2 = direction2;
            record.Tenor2 = tenor2;
            record.ValueDate2 = valueDate2;
            record.Rate2 = rate2;
            return record;
        }

        /// <summary>
        /// Holds a deal or order request whose amount is over its user's limit until it is authorised.
        /// </summary>
        /// <returns>the reason for the hold; null when the amount is within the limit</returns>
        private string Hold(object request, Record record, decimal amount)
        {
            decimal limit = tables.Limit(record.UserId);
            if (amount <= limit)
            {
                return null;
            }
            held[record.TradeId] = request;
            return string.Format("交易金额{0:0.##}超过交易员{1}的限额{2:0.##}，需要授权", amount, record.UserId, limit);
        }

        /// <summary>
        /// An authorisation by a user allowed to authorise deals the held request and sends its
        /// result on the original request id; a refused one leaves the deal held.
        /// </summary>
        private void Authorise(IoSession session, string userId, FMTS_AUTIN autin)
        {
            object request = Release(session, Wire.Reply<FMTS_AUTOU>(autin), autin.PUBLIC.AUTHUSER, autin.PUBLIC.AUTHPASSWORD, autin.PUBLIC.TRADEID, typeof(FMTS_AGRIN), typeof(FMTS_CODIN));
            if (request == null)
            {
                return;
            }
            if (request is FMTS_AGRIN)
            {
                Agreement(session, userId, (FMTS_AGRIN)request, true);
            }
            else
            {
                CommodityDeal(session, userId, (FMTS_CODIN)request, true);
            }
        }

        /// <summary>
        /// Takes a held request of one of the kinds out of the held ones; null when there is none.
        /// </summary>
        private object Release(string tradeId, params Type[] kinds)
        {
            object request;
            return held.TryGetValue(tradeId ?? "", out request) && kinds.Contains(request.GetType()) && held.TryRemove(tradeId, out request) ? request : null;
        }

        /// <summary>
        /// An authorisation's answer: refused (AUTH-001) unless the user may authorise, refused (AUTH-002)
        /// when nothing of the kinds is held under the trade id; else the reply, and the held request released.
        /// </summary>
        private object Release<T>(IoSession session, T reply, string user, string password, string tradeId, params Type[] kinds)
        {
            User authoriser = tables.CheckUser(user, password);
            object request;
            if (authoriser == null || !authoriser.Authoriser)
            {
                Write(session, Wire.Fail(reply, "AUTH-001", "授权用户或密码错误，或该用户无授权权限"));
                return null;
            }
            if ((request = Release(tradeId, kinds)) == null)
            {
                Write(session, Wire.Fail(reply, "AUTH-002", "没有待授权的交易：" + tradeId));
                return null;
            }
            Write(session, reply);
            return request;
        }

        /// <summary>
        /// An authorisation of a held order (FX inquiry order, commodity resting order) by a user
        /// allowed to authorise: the reply, then the order goes on the book as any order, its reply
        /// on its own request id; a refused one leaves the order held.
        /// </summary>
        private void AuthoriseOrder(IoSession session, string userId, FMTS_90010 auth)
        {
            FMTS_90011 reply = Wire.Reply<FMTS_90011>(auth);
            reply.TRADEID = auth.PRIVATE.TRADEID;
            reply.PROD = auth.PRIVATE.PROD;
            reply.FLAG = auth.PRIVATE.FLAG;
            object request = Release(session, reply, auth.PRIVATE.AUTHUSER, auth.PRIVATE.AUTHPASSWORD, auth.PRIVATE.TRADEID, typeof(FMTS_10020), typeof(FMTS_21001));
            if (request == null)
            {
                return;
            }
            if (request is FMTS_10020)
            {
                InquiryOrder(session, userId, (FMTS_10020)request, tables.Find(RecordKind.InquiryOrder, r => r.TradeId == auth.PRIVATE.TRADEID));
            }
            else
            {
                CommodityOrder(session, userId, (FMTS_21001)request, tables.Find(RecordKind.ComOrder, r => r.TradeId == auth.PRIVATE.TRADEID));
            }
        }

        /// <summary>
        /// A held request's reply: TS "-1" (authorisation needed) with the reason in ERRMSG.
        /// </summary>
        private static T Held<T>(T reply, string reason)
        {
            Wire.Set(Wire.Header(Wire.Fail(reply, "LIMIT-001", reason)), "TS", "-1");
            return reply;
        }

        /// <param name="authorised">the held order's record, once authorised</param>
        private void InquiryOrder(IoSession session, string userId, FMTS_10020 order, Record authorised = null)
        {
            if (RefusedPair<FMTS_10021>(session, order, order.PRIVATE.CURRPAIR))
            {
                return;
            }
            Record record = authorised ?? tables.Add(new Record
            {
                Kind = RecordKind.InquiryOrder,
                TradeId = tables.NextTradeId(),
                ReqId = order.PUBLIC.REQID,
                UserId = userId,
                Branch = order.PUBLIC.BRANCH,
                ProdId = order.PRIVATE.PROD,
                Pair = order.PRIVATE.CURRPAIR,
                Tenor = order.PRIVATE.TENOR,
                Direction = order.PRIVATE.DIRECTION1,
                Ccy = order.PRIVATE.TRADECURRTYPE,
                Amount = order.PRIVATE.TRADEAMT,
                Rate = order.PRIVATE.TRUSTRATE1,
                Status = "0",
                StatusName = "新建",
                TradeDate = Tables.Today(),
                ValueDate = Tables.ValueDate(order.PRIVATE.TENOR),
                OrderTime = Now(),
                Inquiry = order.PRIVATE
            });
            FMTS_10021 reply = Wire.Reply<FMTS_10021>(order);
            reply.TRADEID = record.TradeId;
            reply.STATUS = record.Status;
            reply.STATUSNAME = record.StatusName;
            reply.TRUSTDATE = record.TradeDate;
            decimal amount;
            decimal.TryParse(order.PRIVATE.TRADEAMT, out amount);
            string reason = authorised == null ? Hold(order, record, amount) : null;
            Write(session, reason == null ? reply : Held(reply, reason));
            if (reason != null)
            {
                return;
            }

            // Once the order is on the book it waits for the trader's confirmation.
            StartFeed(session, "10041:" + record.TradeId, 1, tick =>
            {
                record.Status = "23";
                record.StatusName = "待确认";
                Write(session, new FMTS_10041 { REQID = record.ReqId, TS = "1", TRADEID = record.TradeId, STATUS = record.Status, STATUSNAME = record.StatusName, ISENDSTATUS = "非终态", ACTTYPE = "挂单", TRADEDATE = record.TradeDate, VALUEDATE = record.ValueDate });
            }, null);
        }

        private void CancelInquiryOrder(IoSession session, FMTS_10030 cancel)
        {
            FMTS_10031 reply = Wire.Reply<FMTS_10031>(cancel);
            reply.TRADEID = cancel.PRIVATE.TRADEID;
            reply.OPERTYPE = cancel.PRIVATE.OPERTYPE;
            Record record = tables.Find(RecordKind.InquiryOrder, r => r.TradeId == cancel.PRIVATE.TRADEID);
            if (record == null || record.IsFinal)
            {
                Write(session, Wire.Fail(reply, "ORDER-001", "挂单不存在或已是终态：" + cancel.PRIVATE.TRADEID));
                return;
            }
            StopFeeds(session, key => key == "10041:" + record.TradeId);
            Release(record.TradeId, typeof(FMTS_10020));
            bool confirmed = cancel.PRIVATE.OPERTYPE == "2";
            // The client's order statuses: 30 挂单已成交, 24 挂单已撤单.
            record.Status = confirmed ? "30" : "24";
            record.StatusName = confirmed ? "已成交" : "已撤销";
            record.IsFinal = true;
            if (confirmed)
            {
                AddDeal(record.UserId, record.ProdId, record.Pair, record.Tenor, record.Direction, record.Ccy, record.Amount, record.Rate, record.ValueDate, record.Branch, "3", record.OrderTime);
            }
            reply.STATUS = record.Status;
            reply.STATUSNAME = record.StatusName;
            reply.CONFIRMUESR = record.UserId;
            reply.ISENDSTATUS = "终态";
            Write(session, reply);
        }

        private void InquiryOrderStatus(IoSession session, FMTS_10060 query)
        {
            FMTS_10061 reply = Wire.Reply<FMTS_10061>(query);
            reply.TRADEID = query.PRIVATE.TRADEID;
            reply.PRODID = query.PRIVATE.PRODID;
            Record record = tables.Find(RecordKind.InquiryOrder, r => r.TradeId == query.PRIVATE.TRADEID);
            if (record == null)
            {
                Write(session, Wire.Fail(reply, "ORDER-001", "挂单不存在：" + query.PRIVATE.TRADEID));
                return;
            }
            reply.STATUS = record.Status;
            reply.STATUSNAME = record.StatusName;
            reply.ISENDSTATUS = record.IsFinal ? "终态" : "非终态";
            reply.TRADEDATE = record.TradeDate;
            reply.VALUEDATE = record.ValueDate;
            Write(session, reply);
        }
        #endregion

        #region Commodities
        private FMTS_PDQOU ProductInfo(FMTS_PDQIN pdqin)
        {
            Commodity commodity = Tables.CommodityOf(pdqin.PRIVATE.PRODCODE);
            FMTS_PDQOU pdqou = Wire.Reply<FMTS_PDQOU>(pdqin);
            if (commodity == null)
            {
                return Wire.Fail(pdqou, "RFQ-001", "产品未开通：" + pdqin.PRIVATE.PRODCODE);
            }
            pdqou.PRODCODE = commodity.ProdCode;
            pdqou.COMCODE = commodity.ComCode;
            pdqou.COMTYPE = commodity.ComType;
            pdqou.SETCCY = commodity.Ccy;
            pdqou.QUOTECCY = commodity.Ccy;
            pdqou.CCYUNIT = commodity.Ccy;
            pdqou.QUOTEUNIT = commodity.QuoteUnit;
            pdqou.TRADERATIO = commodity.TradeRatio;
            pdqou.TENOR = "1M";
            pdqou.TRADEDATE = Tables.Today();
            pdqou.PRICEDATE = Tables.ValueDate("1M");
            pdqou.PRICEDATEEND = Tables.ValueDate("1M");
            pdqou.SETDATE = Tables.ValueDate("3M");
            pdqou.CAL = new CAL { CALID = "CN", CALNAME = "中国" };
            pdqou.DAYRULES = new System.Collections.Generic.List<DAYRULE> { new DAYRULE { RULECODE = "F", SELECTFLAG = "0" } };
            pdqou.AUTODEALFLAG = "0";
            return pdqou;
        }

        private void CommodityQuote(IoSession session, string userId, FMTS_CRFIN crfin)
        {
            // Only the commodity products (forward 222, swap 223) and the commodities of the table are priced.
            if (!Tables.CommodityProds.Contains(crfin.PRIVATE.PRODUCTID) || !Tables.Commodities.Any(c => c.ProdCode == crfin.PRIVATE.PRODCODE))
            {
                Write(session, Wire.Fail(Wire.Reply<FMTS_CRFOU>(crfin), "RFQ-001", "产品未开通：" + crfin.PRIVATE.PRODUCTID + " " + crfin.PRIVATE.PRODCODE));
                return;
            }
            Commodity commodity = Tables.CommodityOf(crfin.PRIVATE.PRODCODE);
            Record rfq = tables.Add(new Record
            {
                Kind = RecordKind.ComRfq,
                TradeId = tables.NextTradeId(),
                ReqId = crfin.PUBLIC.REQID,
                UserId = userId,
                ProdId = crfin.PRIVATE.PRODUCTID,
                Pair = commodity.ProdCode,
                Tenor = crfin.PRIVATE.TENOR,
                Direction = crfin.PRIVATE.TRADEDIRT,
                Ccy = commodity.Ccy,
                Amount = crfin.PRIVATE.TRADENUM,
                Rate = commodity.Price.ToString(),
                Status = "2",
                TradeDate = Tables.Today(),
                ValueDate = crfin.PRIVATE.SETDATE,
                PriceDate = crfin.PRIVATE.PRICEDATE
            });
            Write(session, Wire.Reply<FMTS_CRFOU>(crfin));
            FMTS_CRFDT crfdt = Wire.Reply<FMTS_CRFDT>(crfin);
            crfdt.TRADEID = rfq.TradeId;
            crfdt.RATE = rfq.Rate;
            crfdt.MARKETTIME = PriceTimeout.ToString();
            Write(session, crfdt);
        }

        private void CommodityDeal(IoSession session, string userId, FMTS_CODIN codin, bool authorised = false)
        {
            FMTS_CODOU codou = Wire.Reply<FMTS_CODOU>(codin);
            Record rfq = tables.Find(RecordKind.ComRfq, r => r.ReqId == codin.PUBLIC.REQID && !r.IsFinal);
            if (rfq == null)
            {
                Write(session, Wire.Fail(codou, "TRADE-001", "询价单不存在或已处理：" + codin.PUBLIC.REQID));
                return;
            }
            bool dealt = codin.PRIVATE.OPERTYPE == "1";
            object heldDeal;
            held.TryRemove(rfq.TradeId, out heldDeal);
            // Status codes of the client's RFQ list: "4" price agreed, "8" dealt, "5" price rejected.
            string reason = dealt && !authorised ? Hold(codin, rfq, Quantity(rfq) * decimal.Parse(rfq.Rate)) : null;
            if (reason != null)
            {
                rfq.Status = "4";
                codou.FLAG = "1";
                codou.FLAGMSG = reason;
                Write(session, codou);
                return;
            }
            rfq.IsFinal = true;
            rfq.Status = dealt ? "8" : "5";
            codou.FLAG = "0";
            if (dealt)
            {
                Record deal = tables.Add(new Record { Kind = RecordKind.ComDeal, TradeId = tables.NextTradeId(), UserId = userId, ProdId = rfq.ProdId, Pair = rfq.Pair, Tenor = rfq.Tenor, Direction = rfq.Direction, Ccy = rfq.Ccy, Amount = rfq.Amount, Rate = rfq.Rate, Status = "6", IsFinal = true, TradeDate = rfq.TradeDate, ValueDate = rfq.ValueDate, PriceDate = rfq.PriceDate, TrdMode = "2" });
                codou.CONTRACTID = deal.TradeId;
            }
            Write(session, codou);
        }

        /// <param name="authorised">the held order's record, once authorised</param>
        private void CommodityOrder(IoSession session, string userId, FMTS_21001 order, Record authorised = null)
        {
            CRFOIN_PRIVATE request = order.PRIVATE;
            if (RefusedCommodity<FMTS_21002>(session, order, request.PRODCODE))
            {
                return;
            }
            Record record = authorised ?? tables.Add(new Record
            {
                Kind = RecordKind.ComOrder,
                TradeId = tables.NextTradeId(),
                ReqId = order.PUBLIC.REQID,
                UserId = userId,
                ProdId = request.PRODUCTID,
                Pair = request.PRODCODE,
                Tenor = request.TENOR,
                Direction = request.TRADEDIRT,
                Ccy = request.SETCCY,
                Amount = request.TRADENUM,
                Rate = request.PRICE,
                TradeDate = Tables.Today(),
                OrderTime = Now(),
                ValueDate = request.SETDATE,
                PriceDate = request.PRICEDATE,
                Order = request
            });
            // Lots × trade ratio × price against the limit; a held order waits as 挂单待确认.
            string reason = authorised == null ? Hold(order, record, Quantity(record) * decimal.Parse(record.Rate)) : null;
            record.Status = reason == null ? "挂单未成交" : "挂单待确认";
            FMTS_21002 reply = Wire.Reply<FMTS_21002>(order);
            reply.TRADEID = record.TradeId;
            reply.ORDERSTATUS = record.Status;
            reply.APPLYDATE = record.TradeDate;
            reply.OPERATIONFLAG = "0";
            Write(session, reason == null ? reply : Held(reply, reason));
            if (reason != null)
            {
                return;
            }

            // The order rests until its price meets the market (the commodity's price): a buy ("0")
            // at or above it, a sell at or below it. Then it waits for the trader's confirmation.
            StartFeed(session, "21003:" + record.TradeId, 1, tick =>
            {
                decimal price = decimal.Parse(record.Rate);
                decimal market = Tables.CommodityOf(record.Pair).Price;
                if (record.IsFinal || (record.Direction == "0" ? price < market : price > market))
                {
                    return;
                }
                record.Status = "挂单成交待确认";
                record.TransactionAmt = (Quantity(record) * price).ToString("0.00");
                int wait;
                // An order that deals by itself (AUTODEALFLAG 1) does so within its wait, in seconds, once met.
                record.AutoDealLimitTime = request.AUTODEALFLAG == "1" && int.TryParse(request.AUTODEALWAITTIME, out wait) ? DateTime.Now.AddSeconds(wait).ToString("yyyy-MM-dd HH:mm:ss") : null;
                FMTS_21003 push = Wire.Reply<FMTS_21003>(order);
                push.TRADEID = record.TradeId;
                push.ORDERSTATUS = record.Status;
                push.ACTTYPE = "2";
                push.TRADEDEALDATE = Tables.Today();
                push.TRANSACTIONAMT = record.TransactionAmt;
                push.AUTODEALLIMITTIME = record.AutoDealLimitTime;
                Write(session, push);
            }, null);
        }

        private void CommodityOrderDeal(IoSession session, string userId, FMTS_21006 request)
        {
            FMTS_21002 reply = Wire.Reply<FMTS_21002>(request);
            reply.TRADEID = request.PRIVATE.TRADEID;
            reply.OPERATIONFLAG = request.PRIVATE.OPERTYPE;
            Record record = tables.Find(RecordKind.ComOrder, r => r.TradeId == request.PRIVATE.TRADEID && !r.IsFinal);
            if (record == null)
            {
                Write(session, Wire.Fail(reply, "ORDER-001", "挂单不存在或已是终态：" + request.PRIVATE.TRADEID));
                return;
            }
            bool dealt = request.PRIVATE.OPERTYPE == "1";
            if (dealt && record.Status != "挂单成交待确认")
            {
                Write(session, Wire.Fail(reply, "ORDER-002", "挂单价格未达到市场价格，不能成交：" + request.PRIVATE.TRADEID));
                return;
            }
            StopFeeds(session, key => key == "21003:" + record.TradeId);
            Release(record.TradeId, typeof(FMTS_21001));
            record.IsFinal = true;
            record.Status = dealt ? "挂单已成交" : "挂单已撤单";
            record.ConfirmUserName = tables.NameOf(userId);
            if (dealt)
            {
                tables.Add(new Record { Kind = RecordKind.ComDeal, TradeId = tables.NextTradeId(), UserId = userId, ProdId = record.ProdId, Pair = record.Pair, Tenor = record.Tenor, Direction = record.Direction, Ccy = record.Ccy, Amount = record.Amount, Rate = record.Rate, Status = "6", IsFinal = true, TradeDate = Tables.Today(), ValueDate = record.ValueDate, PriceDate = record.PriceDate, TrdMode = "3", Order = record.Order });
            }
            reply.ORDERSTATUS = record.Status;
            reply.CONFIRMUSERNAME = record.ConfirmUserName;
            Write(session, reply);
        }
        private void CommodityStatus(IoSession session, FMTS_TIQIN tiqin)
        {
            FMTS_TIQOU tiqou = Wire.Reply<FMTS_TIQOU>(tiqin);
            tiqou.PRODUCTID = tiqin.PRIVATE.PRODUCTID;
            tiqou.TRADEID = tiqin.PRIVATE.TRADEID;
            tiqou.ACTTYPE = tiqin.PRIVATE.ACTTYPE;
            // ACTTYPE: "1" RFQ, "2" resting order, "3" early termination.
            RecordKind kind = tiqin.PRIVATE.ACTTYPE == "2" ? RecordKind.ComOrder : tiqin.PRIVATE.ACTTYPE == "3" ? RecordKind.Termination : RecordKind.ComRfq;
            Record record = tables.Find(kind, r => r.TradeId == tiqin.PRIVATE.TRADEID);
            if (record == null)
            {
                Write(session, Wire.Fail(tiqou, "ORDER-001", "交易不存在：" + tiqin.PRIVATE.TRADEID));
                return;
            }
            tiqou.STATUS = record.Status;
            tiqou.TRADEDEALDATE = record.TradeDate;
            tiqou.TRANSACTIONAMT = record.Amount;
            Write(session, tiqou);
        }

        /// <summary>
        /// Early termination: an acknowledgement with the termination id, then its result; the
        /// profit is the move of the commodity price against each deal's price.
        /// </summary>
        private void Terminate(IoSession session, string userId, FMTS_ENDIN endin)
        {
            FMTS_ENDIN_PRIVATE request = endin.PRIVATE;
            FMTS_ENDOU endou = Wire.Reply<FMTS_ENDOU>(endin);
            Record[] deals = (request.TRADEIDLIST ?? new System.Collections.Generic.List<TERMINATIONTRADE>())
                .Select(t => tables.Find(RecordKind.ComDeal, r => r.TradeId == t.CONTRACTID && !r.IsTerminated)).ToArray();
            if (deals.Length == 0 || deals.Contains(null))
            {
                Write(session, Wire.Fail(endou, "TERM-001", "成交不存在或已终止"));
                return;
            }
            decimal profit = 0;
            foreach (Record deal in deals)
            {
                decimal rate;
                decimal.TryParse(deal.Rate, out rate);
                // Lots × trade ratio at the price move; a buy ("0") gains when the price rose.
                profit += (Tables.CommodityOf(deal.Pair).Price - rate) * Quantity(deal) * (deal.Direction == "0" ? 1 : -1);
                deal.IsTerminated = true;
            }
            // Status "1" is 已成交 in the client's termination list.
            Record termination = tables.Add(new Record { Kind = RecordKind.Termination, TradeId = tables.NextTradeId(), ReqId = endin.PUBLIC.REQID, UserId = userId, ProdId = request.PRODUCTID, Pair = request.PRODCODE, Ccy = deals[0].Ccy, Amount = deals.Length.ToString(), Rate = profit.ToString("0.00"), Status = "1", IsFinal = true, TradeDate = Tables.Today(), ValueDate = request.TERMEFFDATE, PriceDate = deals[0].PriceDate });
            endou.TRADEID = termination.TradeId;
            Write(session, endou);
            FMTS_ENDDT enddt = Wire.Reply<FMTS_ENDDT>(endin);
            enddt.PROAMT = termination.Rate;
            enddt.CLR_PROFIT = termination.Rate;
            enddt.SETCCY = termination.Ccy;
            enddt.TERMDATE = string.IsNullOrEmpty(request.TERMDATE) ? Tables.Today() : request.TERMDATE;
            enddt.TERMEFFDATE = request.TERMEFFDATE;
            Write(session, enddt);
        }
        #endregion

        #region Paged queries
        private void PagedQuery(IoSession session, string userId, PagedQueryRequest query)
        {
            PagedQueryRequestPrivate page = query.PagedQueryPrivate ?? new PagedQueryRequestPrivate();
            int total;
            switch (query)
            {
                case FMTS_10050 inquiry:
                    GalvaTix.DalveVel.Infrastructure.Entity.Trade.FMTS_10050_PRIVATE inquiryPage = page as GalvaTix.DalveVel.Infrastructure.Entity.Trade.FMTS_10050_PRIVATE;
                    string qryFlag = inquiryPage?.QRYFLAG;
                    FMTS_10051 orders = Wire.Reply<FMTS_10051>(query);
                    orders.PRIVATE = new FMTS_10051_PRIVATE { ORDERRECORDS = tables.Page(RecordKind.InquiryOrder, userId, page.BEGINNUM, page.FETCHNUM, out total, r => Asked(page.PRODUCTID, r.ProdId, null) && (qryFlag != "1" || !r.IsFinal) && Asked(inquiryPage?.STATUS, r.Status, "all")).Select(ToInquiryOrder).ToList() };
                    orders.PUBLIC.TOTALNUM = total.ToString();
                    orders.PUBLIC.QRYFLAG = qryFlag;
                    Write(session, orders);
                    break;
                case FMTS_21004 comOrders:
                    FMTS_21005 comOrderPage = Wire.Reply<FMTS_21005>(query);
                    comOrderPage.QRYFLAG = page is FMTS_21004_PRIVATE ? ((FMTS_21004_PRIVATE)page).QRYFLAG : null;
                    Func<Record, bool> asked = Conditions(page, "APPLY");
                    comOrderPage.TRANSACTIONS = tables.Page(RecordKind.ComOrder, userId, page.BEGINNUM, page.FETCHNUM, out total, r => (comOrderPage.QRYFLAG != "0" || !r.IsFinal) && asked(r)).Select(ToTransaction).ToList();
                    comOrderPage.TOTALNUM = total.ToString();
                    Write(session, comOrderPage);
                    break;
                case FMTS_CTQIN comDeals:
                    FMTS_CTQOU comDealPage = Wire.Reply<FMTS_CTQOU>(query);
                    comDealPage.PRIVATE = new PagedQueryResponsePrivate { TRANSACTIONS = tables.Page(RecordKind.ComDeal, userId, page.BEGINNUM, page.FETCHNUM, out total, Conditions(page, "")).Select(ToTransaction).ToList() };
                    comDealPage.PRIVATE.TOTALNUM = total.ToString();
                    Write(session, comDealPage);
                    break;
                case FMTS_CAQIN comRfqs:
                    FMTS_CAQOU comRfqPage = Wire.Reply<FMTS_CAQOU>(query);
                    comRfqPage.TRANSACTIONS = tables.Page(RecordKind.ComRfq, userId, page.BEGINNUM, page.FETCHNUM, out total, Conditions(page, "APPLY")).Select(ToTransaction).ToList();
                    comRfqPage.TOTALNUM = total.ToString();
                    Write(session, comRfqPage);
                    break;
                case FMTS_TEQIN terminationApplies:
                    FMTS_TEQOU teqou = Wire.Reply<FMTS_TEQOU>(query);
                    teqou.TRANSACTIONS = tables.Page(RecordKind.Termination, userId, page.BEGINNUM, page.FETCHNUM, out total, Conditions(page, "APPLY")).Select(ToTransaction).ToList();
                    teqou.TOTALNUM = total.ToString();
                    Write(session, teqou);
                    break;
                case FMTS_TDQIN terminationDeals:
                    FMTS_TDQOU tdqou = Wire.Reply<FMTS_TDQOU>(query);
                    tdqou.TRANSACTIONS = tables.Page(RecordKind.Termination, userId, page.BEGINNUM, page.FETCHNUM, out total, Conditions(page, "TRADE")).Select(ToTransaction).ToList();
                    tdqou.TOTALNUM = total.ToString();
                    Write(session, tdqou);
                    break;
                default:
                    Log("no answer for {0}", query.GetType().Name);
                    break;
            }
        }

        /// <summary>
        /// A query condition: unasked (empty) or the client's "all" value matches every record.
        /// </summary>
        private static bool Asked(string asked, string value, string all)
        {
            return string.IsNullOrEmpty(asked) || asked == all || asked == value;
        }

        /// <summary>
        /// A commodity list's conditions, as far as its request sends them: product, commodity, status,
        /// trade mode ("All" for any) and the price, settlement and apply (or trade, deal) date ranges.
        /// </summary>
        private static Func<Record, bool> Conditions(object asked, string day)
        {
            Func<string, string> get = name => Wire.Get(asked, name);
            return r => Asked(get("PRODUCTID"), r.ProdId, null) && Asked(get("PRODCODE"), r.Pair, "All") && Asked(get("STATUS"), r.Status, "All") && Asked(get("TRDMODE"), r.TrdMode, "All")
                && Within(r.PriceDate, get("PRICESTARTDATE"), get("PRICEENDDATE")) && Within(r.ValueDate, get("SETSTARTDATE"), get("SETENDDATE")) && Within(r.TradeDate, get(day + "STARTDATE"), get(day + "ENDDATE"));
        }

        /// <summary>
        /// Whether a date lies in a range sent as yyyyMMdd; an unsent bound holds any date.
        /// </summary>
        private static bool Within(string date, string start, string end)
        {
            date = (date ?? "").Replace("-", "").Replace("/", "");
            return (string.IsNullOrEmpty(start) || string.CompareOrdinal(date, start) >= 0) && (string.IsNullOrEmpty(end) || string.CompareOrdinal(date, end) <= 0);
        }

        private static ORDERRECORD ToOrderRecord(Record r)
        {
            return new ORDERRECORD { TRADEID = r.TradeId, CLIENTID = r.ReqId, BRANCH = r.Branch, TRADER = r.UserId, PRODID = r.ProdId, CURRPAIR = r.Pair, ORDERDATE = r.TradeDate, TENOR = r.Tenor, VALUEDATE = r.ValueDate, DEALCCY = r.Ccy, BASEDIRECTION = r.Direction, DEALAMT = r.Amount, DEALRATE = r.Rate, STATUS = r.Status, TRADEDATE = r.TradeDate,
                BASEDIRECTION2 = r.Direction2, TENOR2 = r.Tenor2, VALUEDATE2 = r.ValueDate2, DEALRATE2 = r.Rate2 };
        }

        private static TRADERECORD ToTradeRecord(Record r)
        {
            return new TRADERECORD { TRADEID = r.TradeId, DEALID = r.TradeId, TRADER = r.UserId, PRODID = r.ProdId, CURRPAIR = r.Pair, TENOR = r.Tenor, TRADEDATE = r.TradeDate, BASEDIRECTION = r.Direction, VALUEDATE = r.ValueDate, DEALCCY = r.Ccy, DEALAMT = r.Amount, DEALRATE = r.Rate, DEALUSERID = r.UserId, RECORDSTATUS = r.Status, TRDMODE = r.TrdMode, BRANCH = r.Branch, ORDERTIME = r.OrderTime,
                BASEDIRECTION2 = r.Direction2, TENOR2 = r.Tenor2, VALUEDATE2 = r.ValueDate2, DEALRATE2 = r.Rate2 };
        }

        private static ORDER ToOrder(Record r)
        {
            return new ORDER { EXECID = r.TradeId, ORDERID = r.TradeId, CLORDERID = r.ReqId, TRADER = r.UserId, TRADERBRANCH = r.Branch, PRODUCTNAME = r.ProdId, CCYPAIR = r.Pair, TENOR = r.Tenor, SIDE = r.Direction, DEALCCY = r.Ccy, ORDERQTY = r.Amount, PRICE = r.Rate, LASTPX = r.Rate, ORDSTATUS = r.Status, WORKDATE = r.TradeDate, TIMEOFDEAL = r.TradeDate, FUTSETTDATE = r.ValueDate };
        }

        private static INQUIRYORDER ToInquiryOrder(Record r)
        {
            // The order's types go by the names the client's order-type lists show, its sides as 买入/卖出.
            GalvaTix.DalveVel.Infrastructure.Entity.Trade.FMTS_10020_PRIVATE order = r.Inquiry ?? new GalvaTix.DalveVel.Infrastructure.Entity.Trade.FMTS_10020_PRIVATE();
            string[] types = { "", "获利挂单", "止损挂单", "OCO挂单" };
            Func<string, string> type = key => key == "1" || key == "2" || key == "3" ? types[int.Parse(key)] : key;
            Func<string, string> side = d => d == null ? null : d == "0" ? "买入" : "卖出";
            return new INQUIRYORDER { TRADEID = r.TradeId, CLIENTID = r.ReqId, BRANCH = r.Branch, TRADER = r.UserId, PRODID = r.ProdId, CURRPAIR = r.Pair, ORDERDATE = r.TradeDate, TENOR = r.Tenor, VALUEDATE = r.ValueDate, TRADEDATE = r.TradeDate, DEALCCY = r.Ccy, BASEDIRECTION = r.Direction, DEALAMT = r.Amount, STATUS = r.Status, STATUSNAME = r.StatusName,
                TRUSTTYPE = type(order.TRUSTTYPE), TRUSTTYPE1 = type(order.TRUSTTYPE1), DIRECTION1 = r.Direction, DIRECTIONNAME1 = side(r.Direction), TRUSTRATE1 = r.Rate, TRUSTTYPE2 = type(order.TRUSTTYPE2), DIRECTION2 = order.DIRECTION2, DIRECTIONNAME2 = side(order.DIRECTION2), TRUSTRATE2 = order.TRUSTRATE2,
                TRUSTVALIDDATE = order.TRUSTVALIDDATE, AUTODEALFLAG = order.AUTODEALFLAG, AUTODEALWAITTIME = order.AUTODEALWAITTIME };
        }

        /// <summary>
        /// A commodity record as a list row: the commodity's own fields from the table, a resting
        /// order's from its request and its record.
        /// </summary>
        private TRANSACTION ToTransaction(Record r)
        {
            Commodity commodity = Tables.CommodityOf(r.Pair);
            CRFOIN_PRIVATE order = r.Order ?? new CRFOIN_PRIVATE();
            return new TRANSACTION { TERMINATEID = r.Kind == RecordKind.Termination ? r.TradeId : null, CLR_PROFIT = r.Kind == RecordKind.Termination ? r.Rate : null, PRODUCTID = r.ProdId, PRODCODE = r.Pair, TRADEDATE = r.TradeDate, SETDATE = r.ValueDate, TENOR = r.Tenor, DIRECTION = r.Direction, TRADENUM = r.Amount, PRICE = r.Rate, SETCCY = r.Ccy, TRADERUSERID = r.UserId, TRADER = r.UserId, STATUS = r.Status, CLIENTID = r.ReqId, CONTRACTID = r.TradeId, APPLYSEQ = r.TradeId,
                MARKET = Tables.Targets[0], COMCODE = commodity.ComCode, COMTYPE = commodity.ComType, TRADERATIO = commodity.TradeRatio, QUOTEUNIT = commodity.QuoteUnit, QUOTECCY = commodity.Ccy, CCYUNIT = commodity.Ccy, TRDMODE = r.TrdMode,
                DEALTAMT = r.Kind == RecordKind.Termination ? null : Quantity(r).ToString(), PRICEDATE = r.PriceDate, DEALSUM = order.DEALSUM, ORDERLIMITDT = order.ORDERLIMITDT, AUTODEALFLAG = order.AUTODEALFLAG, AUTODEALWAITTIME = order.AUTODEALWAITTIME,
                APPLYDATE = r.TradeDate, APPLYTIME = r.OrderTime, APPLYUSERNAME = tables.NameOf(r.UserId), TRANSACTIONAMT = r.TransactionAmt, CONFIRMUSERNAME = r.ConfirmUserName, AUTODEALLIMITTIME = r.AutoDealLimitTime };
        }

        /// <summary>
        /// The quantity of a commodity record: lots × the commodity's trade ratio.
        /// </summary>
        private static decimal Quantity(Record r)
        {
            decimal lots;
            decimal.TryParse(r.Amount, out lots);
            return lots * decimal.Parse(Tables.CommodityOf(r.Pair).TradeRatio);
        }

        /// <summary>
        /// Refuses a request for a pair the tables don't hold (PAIR-001); true when refused.
        /// </summary>
        private static bool RefusedPair<T>(IoSession session, object request, string pair) where T : new()
        {
            if (Tables.ProductOf(pair) != null)
            {
                return false;
            }
            Write(session, Wire.Fail(Wire.Reply<T>(request), "PAIR-001", "货币对未开通：" + pair));
            return true;
        }

        /// <summary>
        /// Refuses a request for a commodity the tables don't hold (RFQ-001, as the commodity RFQ); true when refused.
        /// </summary>
        private static bool RefusedCommodity<T>(IoSession session, object request, string prodCode) where T : new()
        {
            if (Tables.CommodityOf(prodCode) != null)
            {
                return false;
            }
            Write(session, Wire.Fail(Wire.Reply<T>(request), "RFQ-001", "产品未开通：" + prodCode));
            return true;
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion

        #region Feeds and writing
        private void StartFeed(IoSession session, string key, int count, Action<int> tick, Action finished)
        {
            ConcurrentDictionary<string, PushFeed> feeds = session.Attributes[FeedsKey] as ConcurrentDictionary<string, PushFeed>;
            PushFeed feed = new PushFeed(count, tick, () =>
            {
                PushFeed ended;
                feeds.TryRemove(key, out ended);
                if (finished != null)
                {
                    finished();
                }
            });
            PushFeed old;
            if (feeds.TryRemove(key, out old))
            {
                old.Stop();
            }
            feeds[key] = feed;
            feed.Start(PushInterval);
        }

        private static void StopFeeds(IoSession session, Func<string, bool> match)
        {
            ConcurrentDictionary<string, PushFeed> feeds = session.Attributes[FeedsKey] as ConcurrentDictionary<string, PushFeed>;
            if (feeds == null)
            {
                return;
            }
            foreach (string key in feeds.Keys.Where(match).ToList())
            {
                PushFeed feed;
                if (feeds.TryRemove(key, out feed))
                {
                    feed.Stop();
                }
            }
        }

        /// <summary>
        /// Sends one message; the operation type is the class name without "FMTS_".
        /// </summary>
        private static void Write(IoSession session, object message)
        {
            lock (session)
            {
                if (session.IsAlived)
                {
                    session.Write(message, message.GetType().Name.Substring(5));
                }
            }
        }

        internal static void Log(string format, params object[] args)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(format, args));
        }
        #endregion
    }

    /// <summary>
    /// Pushes on a timer a fixed number of times, then runs its end action; Stop ends it early.
    /// </summary>
    internal class PushFeed
    {
        private readonly int count;
        private readonly Action<int> tick;
        private readonly Action finished;
        private Timer timer;
        private int ticks;
        private volatile bool stopped;

        public PushFeed(int count, Action<int> tick, Action finished)
        {
            this.count = count;
            this.tick = tick;
            this.finished = finished;
        }

        public void Start(int interval)
        {
            timer = new Timer(OnTick, null, interval, interval);
        }

        public void Stop()
        {
            stopped = true;
            timer.Dispose();
        }

        private void OnTick(object state)
        {
            if (stopped)
            {
                return;
            }
            int n = Interlocked.Increment(ref ticks);
            if (n > count)
            {
                if (n == count + 1)
                {
                    Stop();
                    finished();
                }
                return;
            }
            try
            {
                tick(n);
            }
            catch (Exception ex)
            {
                StandInServer.Log("push failed: {0}", ex.Message);
                Stop();
            }
        }
    }
}
