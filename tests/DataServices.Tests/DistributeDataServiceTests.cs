using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.PlugInFramework.Core;
using TradeServer;
using Tests.Shared;
using Xunit;

namespace DataServices.Tests
{
    public class DistributeDataServiceTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture fixture;

        public DistributeDataServiceTests(ServerFixture fixture)
        {
            this.fixture = fixture;
            fixture.LogIn();
        }

        [Fact]
        public void ApplicationLoginSetsTheSessionData()
        {
            FMTS_AGLOU reply = fixture.LogIn();

            Assert.Equal("1", reply._PUBLIC_LOGIN.TS);
            DataCenter dataCenter = DataCenter.Instance;
            Assert.Equal("trader01", dataCenter.GetData("USERID"));
            Assert.Equal("0001", dataCenter.GetData("BRANCH"));
            Assert.Equal("交易员一", dataCenter.GetData("USERNAME"));
            Assert.Equal("FX", dataCenter.GetData("GROUPNAME"));
            Assert.Equal("ZH_CN", dataCenter.GetData("SHORTLANGUAGE"));
            Assert.Equal("总行营业部", dataCenter.GetData("BRANCHNAME"));
            Assert.Equal(2, fixture.DataService.BRANCHNLSGROUP.Count);
            Assert.Equal(2, fixture.DataService.USERNLSGROUP.Count);
        }

        [Fact]
        public void TraderInfoSavedForTheUserIsReadAtTheNextStart()
        {
            DistributeDataService service = fixture.DataService;
            service.UserInfo.TraderId = "T001";
            service.UserInfo.TraderName = "张三";
            XmlSerializerHelper.Serialize(service.UserCollection, service.userFilePath);

            DistributeDataService next = new DistributeDataService();
            next.Init();

            Assert.Equal("T001", next.UserInfo.TraderId);
            Assert.Equal("张三", next.UserInfo.TraderName);
        }

        [Fact]
        public void ChannelConnectsAndLogsIn()
        {
            BlockingCollection<QuoteServerReConnected> connected = Watch<QuoteServerReConnectedEvent, QuoteServerReConnected>(e => e.TEMPLATEID == "T-login");
            FXDistributeDataService_Quote channel = fixture.Channel("T-login");
            try
            {
                channel.ConnectChannel();
                channel.LoginChannel("203", "1");

                Assert.True(channel.State.ISCONNECTED);
                QuoteServerReConnected e;
                Assert.True(connected.TryTake(out e, ServerFixture.Wait));
                Assert.True(e.IsQuoteFirstLogin);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void ChannelLoginWithAWrongPasswordThrowsTheServersError()
        {
            FXDistributeDataService_Quote channel = fixture.Channel("T-refused");
            DataCenter.Instance.SetData("PASSWORD", "wrong");
            try
            {
                channel.ConnectChannel();
                InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => channel.LoginChannel("203", "1"));

                Assert.Contains("LOGIN-001", error.Message);
                Assert.False(channel.State.ISCONNECTED);
            }
            finally
            {
                DataCenter.Instance.SetData("PASSWORD", "123456");
                channel.CloseChannel();
            }
        }

        [Fact]
        public void ParametersReplyReachesASubscribedDataManager()
        {
            Catcher<FMTS_PAROU> dataManager = new Catcher<FMTS_PAROU>();
            FXDistributeDataService_Quote channel = Open("T-parameters");
            try
            {
                string reqId = ReqIDGen.GenReqID();
                channel.GetParameters(new FMTS_PARIN
                {
                    PARIN_PUBLIC = new FMTS_PARIN_PUBLIC { REQID = reqId, PROD = "203", TRADETYPE = "1", USERID = "trader01", BRANCH = "0001" },
                    PARIN_PRIVATE = new FMTS_PARIN_PRIVATE()
                });

                FMTS_PAROU parou = dataManager.Take(m => m.PAROU_PUBLIC.REQID == reqId);
                Assert.Equal("1", parou.PAROU_PUBLIC.TS);
                Assert.Contains(parou.PAROU_PRIVATE.PRODUCTNAMES, p => p.NAME == "EUR.USD");
                // Each pair splits into its two currencies as the add-currency dialog and the card
                // split it, and is one the card may subscribe (IsClickTradeCurrencyPair).
                AddCurrencyViewModelBase addCurrency = new AddCurrencyViewModelBase();
                foreach (PRODUCTNAME product in parou.PAROU_PRIVATE.PRODUCTNAMES)
                {
                    addCurrency.CurrencyPair = product.NAME;
                    Assert.Equal(2, addCurrency.DealCurrencyList.Count);
                    Assert.Contains(parou.PAROU_PRIVATE.DCCURRINFOGROUP, c => c.NAME == product.NAME);
                }
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void CommoditySwapRfqIsPricedAndDealtOrRefused()
        {
            Catcher<FMTS_PAROU> parameters = new Catcher<FMTS_PAROU>();
            Catcher<FMTS_PDQOU> products = new Catcher<FMTS_PDQOU>();
            Catcher<FMTS_CRFDT> prices = new Catcher<FMTS_CRFDT>();
            Catcher<FMTS_CODOU> deals = new Catcher<FMTS_CODOU>();
            FXDistributeDataService_Quote channel = fixture.Channel("T015");
            try
            {
                channel.ConnectChannel();
                channel.LoginChannel("223", "1");
                string reqId = ReqIDGen.GenReqID();
                channel.GetParameters(new FMTS_PARIN
                {
                    PARIN_PUBLIC = new FMTS_PARIN_PUBLIC { REQID = reqId, PROD = "223", TRADETYPE = "1", USERID = "trader01", BRANCH = "0001" },
                    PARIN_PRIVATE = new FMTS_PARIN_PRIVATE()
                });
                PRODUCTNAME product = parameters.Take(m => m.PAROU_PUBLIC.REQID == reqId).PAROU_PRIVATE.PRODUCTNAMES.First();

                // As the swap RFQ window asks for the chosen product (GetProductInfo reads a reply of TS "1"); a commodity
                // the server does not serve is refused.
                FMTS_PDQOU info = null;
                foreach (string prodCode in new[] { "XX", product.NAME })
                {
                    reqId = ReqIDGen.GenReqID();
                    channel.SendProdInfo(new FMTS_PDQIN { PUBLIC = Util.GetCommonIn(reqId), PRIVATE = new PDQIN_PRIVATE { PRODCODE = prodCode, PRODUCTID = "223" } });
                    info = products.Take(m => m.REQID == reqId);
                    Assert.Equal(prodCode == "XX" ? "0" : "1", info.TS);
                }

                // Its RFQ filled from the reply, as ComRfqViewModelBase.SendRfq fills it.
                string clientId = ReqIDGen.GenReqID();
                channel.SendRfqRequest(new FMTS_CRFIN
                {
                    PUBLIC = Util.GetCommonIn(clientId),
                    PRIVATE = new CRFIN_PRIVATE
                    {
                        PRODUCTID = "223", PRODCODE = info.PRODCODE, COMCODE = info.COMCODE, CALID = info.CAL.CALID, DAYRULE = info.DAYRULES[0].RULECODE,
                        TRADEDATE = info.TRADEDATE, PRICEDATE = info.PRICEDATE, SETDATE = info.SETDATE, TENOR = info.TENOR, SETCCY = info.SETCCY,
                        QUOTECCY = info.QUOTECCY, QUOTEUNIT = info.QUOTEUNIT, CCYUNIT = info.CCYUNIT, TRADERATIO = info.TRADERATIO, TRADEDIRT = "0", TRADENUM = "2"
                    }
                });
                FMTS_CRFDT price = prices.Take(m => m.REQID == clientId);
                Assert.Equal("1", price.TS);
                decimal.Parse(price.RATE);
                long.Parse(price.MARKETTIME);

                channel.SendDealRequest(new FMTS_CODIN { PUBLIC = Util.GetCommonIn(clientId), PRIVATE = new FMTS_CODIN_PRIVATE { PRODUCTID = "223", OPERTYPE = "1" } });
                FMTS_CODOU deal = deals.Take(m => m.REQID == clientId);
                Assert.Equal(new[] { "1", "0" }, new[] { deal.TS, deal.FLAG });
                Assert.NotEmpty(deal.CONTRACTID);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void SpotValueDateRequestIsAnsweredWithTheDatesTheRfqWindowNeeds()
        {
            Catcher<FMTS_VALOU> dataManager = new Catcher<FMTS_VALOU>();
            FXDistributeDataService_Quote channel = Open("T-valuedate");
            try
            {
                string reqId = ReqIDGen.GenReqID();
                channel.SendRequestForVauleTradeDate(new FMTS_VALIN
                {
                    PRIVATE = new FMTS_VALIN_PRIVATE { CURRPAIR = "USD.CNY", PROD = "203", TENOR = "0", BUSITYPE = "1" },
                    PUBLIC = new FMTS_VALIN_PUBLIC { REQID = reqId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now }
                });

                FMTS_VALOU valou = dataManager.Take(m => m.PUBLIC.REQID == reqId);
                Assert.Equal("1", valou.PUBLIC.TS);
                Assert.Equal("0", valou.PUBLIC.TENOR);
                Assert.True(Date(valou.PUBLIC.VALUEDATE) > Date(valou.PUBLIC.DEALDATE));
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void InquiryOrderTradabilityCheckAnswersThePairsDecimalsAndAutoDealSwitch()
        {
            Catcher<FMTS_10011> dataManager = new Catcher<FMTS_10011>();
            FXDistributeDataService_Quote channel = Open("T-tradable");
            try
            {
                string reqId = ReqIDGen.GenReqID();
                channel.SendRequestForTradeValid(new FMTS_10010
                {
                    PRIVATE = new FMTS_10010_PRIVATE { CURRPAIR = "USD.CNY", PROD = "203", TRDMODE = "3" },
                    PUBLIC = Util.GetCommonIn(reqId)
                });

                FMTS_10011 valid = dataManager.Take(m => m.REQID == reqId);
                Assert.Equal("1", valid.TS);
                Assert.Equal("USD.CNY", valid.CURRPAIR);
                Assert.True(int.Parse(valid.RATEDECIMAL) > 0);
                Assert.Contains(valid.AUTODEALFLAG, new[] { "0", "1" });
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void InquiryOrderIsPlacedStatusCheckedAndCancelledOrConfirmed()
        {
            Catcher<FMTS_10021> placed = new Catcher<FMTS_10021>();
            Catcher<FMTS_10031> ended = new Catcher<FMTS_10031>();
            Catcher<FMTS_10061> status = new Catcher<FMTS_10061>();
            FXDistributeDataService_Quote channel = Open("T-order");
            try
            {
                // 撤单 (OPERTYPE 1) and 确认 (OPERTYPE 2) of an open order; the executed orders list asks for 30 挂单已成交.
                foreach (string operType in new[] { "1", "2" })
                {
                    FMTS_10020 request = TradingTests.InquiryOrder("1000000");
                    channel.SendRequestForTradeMsg(request);
                    FMTS_10021 order = placed.Take(m => m.REQID == request.PUBLIC.REQID);
                    Assert.Equal("1", order.TS);

                    // The 询价挂单 list (QRYFLAG 1) holds the open order as InquiryOrderItem.Init and
                    // FxInquiryOrderViewModel.InitData read it: by TRADEID, its type by name, a parseable validity.
                    INQUIRYORDER row = InquiryOrders(channel, "1", "all").Single(r => r.TRADEID == order.TRADEID);
                    Assert.Equal(new[] { "获利挂单", "获利挂单", "买入", "7.05" }, new[] { row.TRUSTTYPE, row.TRUSTTYPE1, row.DIRECTIONNAME1, row.TRUSTRATE1 });
                    Assert.Equal(new DateTime(2030, 1, 2, 15, 0, 0), DateTime.Parse(row.TRUSTVALIDDATE));
                    channel.SendFxSuspectedStatusQueryRequest(new FMTS_10060 { PRIVATE = new FMTS_10060_PRIVATE { TRADEID = order.TRADEID, PRODID = "203" }, PUBLIC = Util.GetCommonIn(ReqIDGen.GenReqID()) });
                    FMTS_10061 open = status.Take(m => m.TRADEID == order.TRADEID);
                    Assert.Equal(new[] { "1", "非终态" }, new[] { open.TS, open.ISENDSTATUS });

                    // dealFmts10031 removes the row on 终态; the order is then found among the orders (QRYFLAG 2) by its status.
                    string endId = ReqIDGen.GenReqID();
                    channel.SendRequestForCancelMsg(new FMTS_10030 { PRIVATE = new FMTS_10030_PRIVATE { PROD = "203", TRADEID = order.TRADEID, OPERTYPE = operType }, PUBLIC = Util.GetCommonIn(endId) });
                    FMTS_10031 end = ended.Take(m => m.REQID == endId);
                    Assert.Equal(new[] { "1", order.TRADEID, "终态", operType == "1" ? "24" : "30" }, new[] { end.TS, end.TRADEID, end.ISENDSTATUS, end.STATUS });
                    Assert.DoesNotContain(InquiryOrders(channel, "1", "all"), r => r.TRADEID == order.TRADEID);
                    Assert.Contains(InquiryOrders(channel, "2", end.STATUS), r => r.TRADEID == order.TRADEID);
                }
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        private static List<INQUIRYORDER> InquiryOrders(FXDistributeDataService_Quote channel, string qryFlag, string status)
        {
            Catcher<FMTS_10051> replies = new Catcher<FMTS_10051>();
            string reqId = ReqIDGen.GenReqID();
            channel.SendRequestForQueryMsg(new FMTS_10050
            {
                PagedQueryPrivate = new FMTS_10050_PRIVATE { PRODUCTID = "203", TRDMODE = "3", QRYFLAG = qryFlag, STATUS = status, BEGINNUM = "1", FETCHNUM = "20" },
                PagedQueryPublic = new PagedQueryRequestPublic { REQID = reqId, USERID = "trader01", BRANCH = "0001", REQTIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }
            });
            FMTS_10051 reply = replies.Take(m => m.PUBLIC.REQID == reqId);
            Assert.Equal(qryFlag, reply.PUBLIC.QRYFLAG);
            return reply.PRIVATE.ORDERRECORDS;
        }

        private static DateTime Date(string yyyyMMdd)
        {
            return DateTime.ParseExact(yyyyMMdd, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void QuoteCardSubscribesGetsPricesAndDealsAndAnUnknownPairIsRefused()
        {
            Catcher<FMTS_QUOPO> prices = new Catcher<FMTS_QUOPO>();
            Catcher<FMTS_CLIOU> switched = new Catcher<FMTS_CLIOU>();
            Catcher<FMTS_CAGOU> dealt = new Catcher<FMTS_CAGOU>();
            Catcher<FMTS_SUBOU> subscribed = new Catcher<FMTS_SUBOU>();
            FXDistributeDataService_Quote channel = Open("T-card");
            try
            {
                // FIQuoteCardSingleItemViewModel.GetSubou reads the decimals and the first POINTLIST entry,
                // RefreshPrice the pushed BID, ASK and SCENE.
                FMTS_SUBOU subou = SubscribeCard(channel, "EUR.USD");
                POINTCOLL points = subou.POINTLIST.First();
                int.Parse(subou.RATEDEC);
                int.Parse(subou.POINTDEC);
                FMTS_QUOPO quopo = prices.Take(q => q.REQID == subou.REQID);
                decimal.Parse(quopo.BID);
                decimal.Parse(quopo.SCENE);

                // The trade-mode switch, then a click on the ask (ApplyRiskControl, Order).
                string switchId = ReqIDGen.GenReqID();
                channel.QuoteTradeSwitch(new FMTS_CLIIN
                {
                    PUBLIC = new FMTS_CLIIN_PUBLIC { REQID = switchId, QURUSER = "trader01", REQTIME = DateTime.Now.ToString() },
                    PRIVATE = new FMTS_CLIIN_PRIVATE { CURRPAIR = "EUR.USD", DEALCCY = "EUR", PRODUCTID = "203", SUBSCRIBEID = subou.SUBSCRIBEID, TENOR = subou.TENOR, TRADEDATE = subou.DEALDATE, VALUEDATE = subou.VALUEDATE, STATUS = TradeMode.TRADEMODE }
                });
                FMTS_CLIOU cliou = switched.Take(m => m.REQID == switchId);
                Assert.Equal(new[] { "1", TradeMode.TRADEMODE }, new[] { cliou.TS, cliou.STATUS });
                string orderId = ReqIDGen.GenReqID();
                channel.SendOrderRequest(new FMTS_CAGIN
                {
                    PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = orderId, QURUSER = "trader01", REQTIME = DateTime.Now.ToString() },
                    PRIVATE = new FMTS_CAGIN_PRIVATE { CURRPAIR = "EUR.USD", DEALAMT = "1000000", DEALCCY = "EUR", DIRECTION = "0", PRICE = quopo.ASK, SALEPOINT = points.ASKFEEPT, PRODUCTID = "203", RISKID = cliou.RISKID, SUBSCRIBEID = subou.SUBSCRIBEID, TENOR = subou.TENOR, TRADEDATE = subou.DEALDATE, VALUEDATE = subou.VALUEDATE, QUOTETIME = quopo.QUOTETIME }
                });
                FMTS_CAGOU cagou = dealt.Take(m => m.REQID == orderId);
                Assert.Equal(new[] { "1", quopo.ASK, subou.VALUEDATE }, new[] { cagou.TS, cagou.DEAL_RATE, cagou.VALUEDATE });

                // A pair the server does not serve is refused, not priced as another.
                string refusedId = ReqIDGen.GenReqID();
                channel.SubscribeQuote(new FMTS_SUBIN { PUBLIC = new SUBIN_PUBLIC { REQID = refusedId, QURUSER = "trader01" }, PRIVATE = new SUBIN_PRIVATE { CURRPAIR = "XXX.YYY", PRODUCTID = "203", TENOR = "0" } });
                FMTS_SUBOU refused = subscribed.Take(m => m.REQID == refusedId);
                Assert.Equal(new[] { "0", "PAIR-001" }, new[] { refused.TS, refused.ERRCODE });
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void ForwardAndSwapCardsGetEachLegsQuotesAndPointsAndDeal()
        {
            Catcher<FMTS_QUOPO> prices = new Catcher<FMTS_QUOPO>();
            Catcher<FMTS_CAGOU> dealt = new Catcher<FMTS_CAGOU>();
            FXDistributeDataService_Quote channel = Open("T-forward");
            try
            {
                // As ForwardFIQuoteCardSingleItemViewModel.GetSubou reads the reply: the near group (JYFLAG 1) holds spot
                // (tenor 0) and the tenor itself (LRFLAG 0), POINTLIST their points, the near leg's under the reply's TENOR.
                FMTS_SUBOU subou = SubscribeCard(channel, "EUR.USD", "209", "1M");
                List<QUOTECOLL> near = subou.TENORLIST.Where(s => s.JYFLAG == "1").SelectMany(s => s.QUOTELIST).ToList();
                QUOTECOLL forward = near.Single(q => q.LRFLAG == "0");
                Assert.Equal(new[] { "1M", subou.VALUEDATE }, new[] { forward.TENOR, forward.VALUEDATE });
                Assert.Contains(near, q => q.TENOR == "0");
                Assert.Equal(2, subou.POINTLIST.Count(p => p.TENOR == "0" || p.TENOR == subou.TENOR));
                int.Parse(subou.QUOTETIME);
                // RefreshPrice takes spot's rates and the tenor's points, each by its TENOR.
                prices.Take(q => q.REQID == subou.REQID && q.TENOR == "0");
                FMTS_QUOPO swap = prices.Take(q => q.REQID == subou.REQID && q.TENOR == "1M");

                string orderId = ReqIDGen.GenReqID();
                channel.SendOrderRequest(new FMTS_CAGIN
                {
                    PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = orderId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now.ToString() },
                    PRIVATE = new FMTS_CAGIN_PRIVATE { CURRPAIR = "EUR.USD", DEALAMT = "1000000", DEALCCY = "EUR", DIRECTION = "0", PRICE = "1.0862", PRODUCTID = "209", SUBSCRIBEID = subou.SUBSCRIBEID, TENOR = subou.TENOR, TRADEDATE = subou.DEALDATE, VALUEDATE = subou.VALUEDATE, QUOTETIME = swap.QUOTETIME }
                });
                FMTS_CAGOU cagou = dealt.Take(m => m.REQID == orderId);
                Assert.Equal(new[] { "1", "1.0862", forward.VALUEDATE }, new[] { cagou.TS, cagou.DEAL_RATE, cagou.VALUEDATE });

                // A date (TenorType 2) is priced between the tenors either side of it (LRFLAG 1, then any other),
                // with points under the reply's TENOR, and both neighbours are pushed.
                string date = Date(forward.VALUEDATE).AddDays(-3).ToString("yyyyMMdd");
                FMTS_SUBOU broken = SubscribeCard(channel, "EUR.USD", "209", string.Empty, date);
                List<QUOTECOLL> quotes = broken.TENORLIST.Where(s => s.JYFLAG == "1").SelectMany(s => s.QUOTELIST).ToList();
                QUOTECOLL left = quotes.Last(q => q.LRFLAG == "1");
                QUOTECOLL right = quotes.Last(q => q.LRFLAG != "0" && q.LRFLAG != "1");
                Assert.DoesNotContain(quotes, q => q.LRFLAG == "0");
                Assert.True(Date(left.VALUEDATE) < Date(date) && Date(date) <= Date(right.VALUEDATE));
                Assert.Single(broken.POINTLIST, p => p.TENOR == broken.TENOR);
                prices.Take(q => q.REQID == broken.REQID && q.TENOR == left.TENOR);
                prices.Take(q => q.REQID == broken.REQID && q.TENOR == right.TENOR);

                // A swap with both legs on dates: SwapFIQuoteCardSingleItemViewModel.GetSubou takes each leg's points
                // under TENOR and TENOR2.
                FMTS_SUBOU dates = SubscribeCard(channel, "EUR.USD", "215", string.Empty, date, Date(date).AddDays(60).ToString("yyyyMMdd"));
                Assert.NotEqual(dates.TENOR, dates.TENOR2);
                Assert.Single(dates.POINTLIST, p => p.TENOR == dates.TENOR);
                Assert.Single(dates.POINTLIST, p => p.TENOR == dates.TENOR2);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void ASecondLogInOfTheUserLogsTheEarlierSessionOutWithAReasonTheTerminalShows()
        {
            Catcher<FMTS_10004> loggedOut = new Catcher<FMTS_10004>();
            FXDistributeDataService_Quote channel = Open("T-elsewhere");
            try
            {
                fixture.LogIn();

                FMTS_10004 push = loggedOut.Take(m => m.USERID == "trader01");
                // SystemDataManager shows the text that the terminal's language dictionary holds under REASON.
                string root = AppContext.BaseDirectory;
                while (!Directory.Exists(Path.Combine(root, "022_GalvaTixDalveVelShell")))
                {
                    root = Path.GetDirectoryName(root);
                }
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                XElement text = XDocument.Load(Path.Combine(root, "022_GalvaTixDalveVelShell", "src", "Lang", "zh-CN", "Language.xaml")).Root
                    .Elements().SingleOrDefault(e => (string)e.Attribute(x + "Key") == push.REASON);
                Assert.NotEmpty(text.Value);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void TradeDetailQueryAnswersThePageAskedFor()
        {
            Catcher<FMTS_CAGOU> deals = new Catcher<FMTS_CAGOU>();
            Catcher<FMTS_10019_RES> pages = new Catcher<FMTS_10019_RES>();
            FXDistributeDataService_Quote channel = Open("T-trade-query");
            try
            {
                foreach (string amount in new[] { "100", "200" })
                {
                    string dealReqId = ReqIDGen.GenReqID();
                    channel.SendOrderRequest(new FMTS_CAGIN
                    {
                        PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = dealReqId, QURUSER = "trader01", QURUSERBRANCH = "0001" },
                        PRIVATE = new FMTS_CAGIN_PRIVATE { PRODUCTID = "203", CURRPAIR = "EUR.USD", TENOR = "SPOT", DIRECTION = "0", DEALCCY = "EUR", DEALAMT = amount, PRICE = "1.0850" }
                    });
                    deals.Take(m => m.REQID == dealReqId);
                }

                // TradeQueryViewModel asks page by page (QRYBEGINPOS, QRYNUMS), newest first, and lists ORDERS as they come.
                string reqId = ReqIDGen.GenReqID();
                channel.TradeQuery(new FMTS_10019 { REQID = reqId, QURUSER = "trader01", PROD = "203", QRYBEGINPOS = "2", QRYNUMS = "1" });
                FMTS_10019_RES page = pages.Take(m => m.REQID == reqId);
                Assert.Equal(new[] { "100", "EUR.USD" }, new[] { page.ORDERS.Single().ORDERQTY, page.ORDERS.Single().CCYPAIR });
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void DroppedLinkPublishesTheDisconnectAndTheReconnectLogsInAgain()
        {
            BlockingCollection<QuoteServerDisconnected> disconnected = Watch<QuoteServerDisconnectedEvent, QuoteServerDisconnected>(e => e.TEMPLATEID == "T-drop");
            BlockingCollection<QuoteServerReConnected> reconnected = Watch<QuoteServerReConnectedEvent, QuoteServerReConnected>(e => e.TEMPLATEID == "T-drop" && !e.IsQuoteFirstLogin);
            FXDistributeDataService_Quote channel = Open("T-drop");
            try
            {
                fixture.Server.DropSessions();

                Assert.True(disconnected.TryTake(out _, ServerFixture.Wait));
                Assert.True(reconnected.TryTake(out _, ServerFixture.Wait));
                Assert.True(channel.State.ISCONNECTED);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void ReconnectGivesUpWhenTheServerStaysAway()
        {
            BlockingCollection<QuoteServerReConnectedFailed> failed = Watch<QuoteServerReConnectedFailedEvent, QuoteServerReConnectedFailed>(e => e.TEMPLATEID == "T-gone");
            int port = LoopbackServer.FreePortPair();
            StandInServer server = new StandInServer(port);
            server.Start();
            FXDistributeDataService_Quote channel = new FXDistributeDataService_Quote("127.0.0.1", port, "T-gone", "203", "1", "FX");
            channel.ConnectChannel();
            channel.LoginChannel("203", "1");

            server.Stop();

            Assert.True(failed.TryTake(out _, ServerFixture.Wait));
            Assert.False(channel.State.ISCONNECTED);
        }

        [Fact]
        public void PasswordChangeOverHttp()
        {
            BlockingCollection<FMTS_PSDOU> replies = new BlockingCollection<FMTS_PSDOU>();
            FMTS_PSDOU changed;
            FMTS_PSDOU refused;
            fixture.Login.SendChangePassword(ChangePassword("654321", "abc123"), replies.Add);
            Assert.True(replies.TryTake(out changed, ServerFixture.Wait));
            fixture.Login.SendChangePassword(ChangePassword("654321", "xyz789"), replies.Add);
            Assert.True(replies.TryTake(out refused, ServerFixture.Wait));
            Assert.Equal("1", changed.TS);
            Assert.Equal("0", refused.TS);
            Assert.Equal("原密码错误", refused.ERRMSG);
        }

        private static FMTS_PSDIN ChangePassword(string oldPassword, string newPassword)
        {
            return new FMTS_PSDIN
            {
                PUBLIC = new FMTS_PSDIN_PUBLIC { REQID = ReqIDGen.GenReqID(), USERID = "trader02", REQTIME = DateTime.Now.ToString() },
                PRIVATE = new FMTS_PSDIN_PRIVATE { USERID = "trader02", OLDPASSWORD = oldPassword, NEWPASSWORD = newPassword }
            };
        }

        /// <summary>
        /// Subscribes a card as FIQuoteCardSingleItemViewModel does (a swap card's far leg on a date as
        /// SwapFIQuoteCardSingleItemViewModel): the value date first, then the subscription with it.
        /// </summary>
        private static FMTS_SUBOU SubscribeCard(FXDistributeDataService_Quote channel, string pair, string prod = "203", string tenor = "0", string valueDate = null, string valueDate2 = null)
        {
            Catcher<FMTS_VALOU> valueDates = new Catcher<FMTS_VALOU>();
            Catcher<FMTS_SUBOU> subscribed = new Catcher<FMTS_SUBOU>();
            string valueDateId = ReqIDGen.GenReqID();
            channel.SendRequestForVauleTradeDate(new FMTS_VALIN
            {
                PUBLIC = new FMTS_VALIN_PUBLIC { REQID = valueDateId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now },
                PRIVATE = new FMTS_VALIN_PRIVATE { CURRPAIR = pair, PROD = prod, TENOR = tenor, VALUEDATE = valueDate, TENOR2 = valueDate2 == null ? null : string.Empty, VALUEDATE2 = valueDate2, BUSITYPE = "1", DEALTYPE = "1" }
            });
            FMTS_VALOU valou = valueDates.Take(m => m.PUBLIC.REQID == valueDateId);
            Assert.Equal("1", valou.PUBLIC.TS);

            string quoteId = ReqIDGen.GenReqID();
            channel.SubscribeQuote(new FMTS_SUBIN
            {
                PUBLIC = new SUBIN_PUBLIC { REQID = quoteId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now.ToString() },
                PRIVATE = new SUBIN_PRIVATE { CURRPAIR = pair, DEALAMT = "1000000", DEALCCY = pair.Split('.')[0], PRODUCTID = prod, TENOR = valou.PUBLIC.TENOR, TRADEDATE = valou.PUBLIC.DEALDATE, VALUEDATE = valou.PUBLIC.VALUEDATE, TENOR2 = valou.PUBLIC.TENOR2, VALUEDATE2 = valou.PUBLIC.VALUEDATE2, BUSITYPE = valou.PUBLIC.BUSITYPE }
            });
            FMTS_SUBOU subou = subscribed.Take(m => m.REQID == quoteId);
            Assert.Equal("1", subou.TS);
            Assert.Equal(valou.PUBLIC.VALUEDATE, subou.VALUEDATE);
            return subou;
        }

        private FXDistributeDataService_Quote Open(string templateId)
        {
            FXDistributeDataService_Quote channel = fixture.Channel(templateId);
            channel.ConnectChannel();
            channel.LoginChannel("203", "1");
            return channel;
        }

        private static BlockingCollection<TPayload> Watch<TEvent, TPayload>(Func<TPayload, bool> match)
            where TEvent : CompositePresentationEvent<TPayload>, new()
        {
            BlockingCollection<TPayload> seen = new BlockingCollection<TPayload>();
            EventAggregator.Instance.GetEvent<TEvent>().Subscribe(e =>
            {
                if (match(e))
                {
                    seen.Add(e);
                }
            });
            return seen;
        }
    }
}
