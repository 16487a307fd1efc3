using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Xml.Linq;
using GalvaTix.DalveVel.DataManager.Base;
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
            Catcher<FMTS_CRFOU> acks = new Catcher<FMTS_CRFOU>();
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

                // As the swap RFQ window asks for the chosen product and sends its RFQ from the reply.
                reqId = ReqIDGen.GenReqID();
                channel.SendProdInfo(new FMTS_PDQIN { PUBLIC = Common(reqId), PRIVATE = new PDQIN_PRIVATE { PRODCODE = product.NAME, PRODUCTID = "223" } });
                FMTS_PDQOU info = products.Take(m => m.REQID == reqId);
                string clientId = ReqIDGen.GenReqID();
                channel.SendRfqRequest(Rfq(clientId, info));
                FMTS_CRFDT price = prices.Take(m => m.REQID == clientId);
                Assert.Equal("1", price.TS);
                Assert.True(decimal.Parse(price.RATE) > 0);
                Assert.True(long.Parse(price.MARKETTIME) > 0);

                channel.SendDealRequest(new FMTS_CODIN { PUBLIC = Common(clientId), PRIVATE = new FMTS_CODIN_PRIVATE { PRODUCTID = "223", OPERTYPE = "1" } });
                FMTS_CODOU deal = deals.Take(m => m.REQID == clientId);
                Assert.Equal("1", deal.TS);
                Assert.Equal("0", deal.FLAG);
                Assert.NotEmpty(deal.CONTRACTID);

                // A commodity the server does not serve is refused, and no price follows.
                string refusedId = ReqIDGen.GenReqID();
                FMTS_CRFIN unknown = Rfq(refusedId, info);
                unknown.PRIVATE.PRODCODE = "XX";
                channel.SendRfqRequest(unknown);
                FMTS_CRFOU refused = acks.Take(m => m.REQID == refusedId);
                Assert.Equal("0", refused.TS);
                Assert.Equal("RFQ-001", refused.ERRCODE);
                Assert.DoesNotContain(prices.Received, m => m.REQID == refusedId);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        /// <summary>
        /// A commodity swap RFQ filled from the product reply, as ComRfqViewModelBase.SendRfq fills it.
        /// </summary>
        private static FMTS_CRFIN Rfq(string clientId, FMTS_PDQOU info)
        {
            return new FMTS_CRFIN
            {
                PUBLIC = Common(clientId),
                PRIVATE = new CRFIN_PRIVATE
                {
                    PRODUCTID = "223", PRODCODE = info.PRODCODE, COMCODE = info.COMCODE, CALID = info.CAL.CALID, DAYRULE = info.DAYRULES[0].RULECODE,
                    TRADEDATE = info.TRADEDATE, PRICEDATE = info.PRICEDATE, SETDATE = info.SETDATE, TENOR = info.TENOR, SETCCY = info.SETCCY,
                    QUOTECCY = info.QUOTECCY, QUOTEUNIT = info.QUOTEUNIT, CCYUNIT = info.CCYUNIT, TRADERATIO = info.TRADERATIO,
                    TRADEDIRT = "0", TRADENUM = "2", DEALTAMT = (2 * decimal.Parse(info.TRADERATIO)).ToString()
                }
            };
        }

        [Fact]
        public void SubscriptionPushesStopAfterUnsubscribing()
        {
            Catcher<FMTS_QTRFS> quotes = new Catcher<FMTS_QTRFS>();
            Catcher<FMTS_CQTOU> unsubscribed = new Catcher<FMTS_CQTOU>();
            FXDistributeDataService_Quote channel = Open("T-quotes");
            try
            {
                List<CURRPAIR> pairs = new List<CURRPAIR> { new CURRPAIR { SHORTNAME = "USD.CNY" } };
                channel.SubscribeQuote(new FMTS_SQTIN { REQID = ReqIDGen.GenReqID(), CURRPAIRLIST = pairs });
                // The board's one-year column (QuoteCardViewModel.UpdateQuote) fills from "12M".
                quotes.Take(q => q.CURRPAIR == "USD.CNY" && q.TENOR == "12M");
                quotes.Take(q => q.CURRPAIR == "USD.CNY");

                string reqId = ReqIDGen.GenReqID();
                channel.UnsubscribeQuote(new FMTS_CQTIN { REQID = reqId, CURRPAIRLIST = pairs });
                unsubscribed.Take(m => m.REQID == reqId);
                Thread.Sleep(3 * StandInServer.PushInterval);
                while (quotes.Received.TryTake(out _))
                {
                }
                Thread.Sleep(5 * StandInServer.PushInterval);

                Assert.Equal(0, quotes.Received.Count);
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
                    PUBLIC = Common(reqId)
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
        public void InquiryOrderIsPlacedStatusCheckedAndCancelled()
        {
            Catcher<FMTS_10021> placed = new Catcher<FMTS_10021>();
            Catcher<FMTS_10031> cancelled = new Catcher<FMTS_10031>();
            Catcher<FMTS_10061> status = new Catcher<FMTS_10061>();
            FXDistributeDataService_Quote channel = Open("T-order");
            try
            {
                string reqId = ReqIDGen.GenReqID();
                channel.SendRequestForTradeMsg(new FMTS_10020
                {
                    PRIVATE = new FMTS_10020_PRIVATE { PROD = "203", CURRPAIR = "USD.CNY", TRDMODE = "3", TENOR = "0", TRADECURRTYPE = "USD", TRADEAMT = "1000000", TRUSTTYPE = "1", TRUSTVALIDDATE = "2030-01-02 15:00:00", TRUSTTYPE1 = "1", DIRECTION1 = "0", TRUSTRATE1 = "7.05" },
                    PUBLIC = Common(reqId)
                });
                FMTS_10021 order = placed.Take(m => m.REQID == reqId);
                Assert.Equal("1", order.TS);

                // The 询价挂单 list (QRYFLAG 1) holds the open order as InquiryOrderItem.Init and
                // FxInquiryOrderViewModel.InitData read it: by TRADEID, its type by name, a parseable validity.
                INQUIRYORDER row = InquiryOrders(channel, "1", "all").Single(r => r.TRADEID == order.TRADEID);
                Assert.Equal(new[] { "获利挂单", "获利挂单", "买入", "7.05" }, new[] { row.TRUSTTYPE, row.TRUSTTYPE1, row.DIRECTIONNAME1, row.TRUSTRATE1 });
                Assert.Equal(new DateTime(2030, 1, 2, 15, 0, 0), DateTime.Parse(row.TRUSTVALIDDATE));

                channel.SendFxSuspectedStatusQueryRequest(new FMTS_10060 { PRIVATE = new FMTS_10060_PRIVATE { TRADEID = order.TRADEID, PRODID = "203" }, PUBLIC = Common(ReqIDGen.GenReqID()) });
                FMTS_10061 open = status.Take(m => m.TRADEID == order.TRADEID);
                Assert.Equal("1", open.TS);
                Assert.NotEqual("终态", open.ISENDSTATUS);

                string cancelId = ReqIDGen.GenReqID();
                channel.SendRequestForCancelMsg(new FMTS_10030 { PRIVATE = new FMTS_10030_PRIVATE { PROD = "203", TRADEID = order.TRADEID, OPERTYPE = "1" }, PUBLIC = Common(cancelId) });
                FMTS_10031 cancel = cancelled.Take(m => m.REQID == cancelId);
                Assert.Equal("1", cancel.TS);
                Assert.Equal(order.TRADEID, cancel.TRADEID);
                Assert.Equal("已撤销", cancel.STATUSNAME);
                Assert.Equal("终态", cancel.ISENDSTATUS);

                channel.SendFxSuspectedStatusQueryRequest(new FMTS_10060 { PRIVATE = new FMTS_10060_PRIVATE { TRADEID = order.TRADEID, PRODID = "203" }, PUBLIC = Common(ReqIDGen.GenReqID()) });
                Assert.Equal("终态", status.Take(m => m.TRADEID == order.TRADEID).ISENDSTATUS);

                // A cancelled order leaves the open list and is found among the orders (QRYFLAG 2) by its status.
                Assert.DoesNotContain(InquiryOrders(channel, "1", "all"), r => r.TRADEID == order.TRADEID);
                Assert.Contains(InquiryOrders(channel, "2", cancel.STATUS), r => r.TRADEID == order.TRADEID);
                Assert.DoesNotContain(InquiryOrders(channel, "2", "30"), r => r.TRADEID == order.TRADEID);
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

        private static FMTS_COMMONIN Common(string reqId)
        {
            return new FMTS_COMMONIN { REQID = reqId, USERID = "trader01", BRANCH = "0001", REQTIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") };
        }

        private static DateTime Date(string yyyyMMdd)
        {
            return DateTime.ParseExact(yyyyMMdd, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void QuoteCardSubscribesShowsPricesAndDealsAtTheShownPrice()
        {
            Catcher<FMTS_QUOPO> prices = new Catcher<FMTS_QUOPO>();
            Catcher<FMTS_CLIOU> switched = new Catcher<FMTS_CLIOU>();
            Catcher<FMTS_CAGOU> dealt = new Catcher<FMTS_CAGOU>();
            FXDistributeDataService_Quote channel = Open("T-card");
            try
            {
                FMTS_SUBOU subou = SubscribeCard(channel, "EUR.USD");
                FMTS_QUOPO quopo = prices.Take(q => q.REQID == subou.REQID);

                // As FIQuoteCardSingleItemViewModel.GetSubou and RefreshPrice read them: the shown
                // prices lie fee plus scene times sale points (in 10^-POINTDEC) outside the pushed ones.
                POINTCOLL points = subou.POINTLIST.FirstOrDefault();
                decimal bidPointRate = (decimal)((double.Parse(points.BIDFEEPT) + double.Parse(quopo.SCENE) * double.Parse(points.BIDPOINT)) / Math.Pow(10, double.Parse(subou.POINTDEC)));
                decimal askPointRate = (decimal)((double.Parse(points.ASKFEEPT) + double.Parse(quopo.SCENE) * double.Parse(points.ASKPOINT)) / Math.Pow(10, double.Parse(subou.POINTDEC)));
                decimal bid = decimal.Parse((decimal.Parse(quopo.BID) - bidPointRate).ToString("f" + subou.RATEDEC));
                decimal ask = decimal.Parse((decimal.Parse(quopo.ASK) + askPointRate).ToString("f" + subou.RATEDEC));
                Assert.Equal(decimal.Parse(quopo.BID) - 0.0003m, bid);
                Assert.Equal(decimal.Parse(quopo.ASK) + 0.0003m, ask);

                // The trade-mode switch, then a click on the shown ask (ApplyRiskControl, Order).
                string switchId = ReqIDGen.GenReqID();
                channel.QuoteTradeSwitch(new FMTS_CLIIN
                {
                    PUBLIC = new FMTS_CLIIN_PUBLIC { REQID = switchId, QURUSER = "trader01", REQTIME = DateTime.Now.ToString() },
                    PRIVATE = new FMTS_CLIIN_PRIVATE { CURRPAIR = "EUR.USD", DEALCCY = "EUR", PRODUCTID = "203", SUBSCRIBEID = subou.SUBSCRIBEID, TENOR = subou.TENOR, TRADEDATE = subou.DEALDATE, VALUEDATE = subou.VALUEDATE, STATUS = TradeMode.TRADEMODE }
                });
                FMTS_CLIOU cliou = switched.Take(m => m.REQID == switchId);
                Assert.Equal("1", cliou.TS);
                Assert.Equal(TradeMode.TRADEMODE, cliou.STATUS);
                string orderId = ReqIDGen.GenReqID();
                string shownAsk = ask.ToString("f" + subou.RATEDEC);
                channel.SendOrderRequest(new FMTS_CAGIN
                {
                    PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = orderId, QURUSER = "trader01", REQTIME = DateTime.Now.ToString() },
                    PRIVATE = new FMTS_CAGIN_PRIVATE { CURRPAIR = "EUR.USD", DEALAMT = "1000000", DEALCCY = "EUR", DIRECTION = "0", PRICE = shownAsk, SALEPOINT = points.ASKFEEPT, PRODUCTID = "203", RISKID = cliou.RISKID, SUBSCRIBEID = subou.SUBSCRIBEID, TENOR = subou.TENOR, TRADEDATE = subou.DEALDATE, VALUEDATE = subou.VALUEDATE, QUOTETIME = quopo.QUOTETIME }
                });
                FMTS_CAGOU cagou = dealt.Take(m => m.REQID == orderId);
                Assert.Equal("1", cagou.TS);
                Assert.Equal(shownAsk, cagou.DEAL_RATE);

                channel.UnsubscribeQuote(new FMTS_CANFI
                {
                    PUBLIC = new FMTS_CANFI_PUBLIC { REQID = ReqIDGen.GenReqID(), QURUSER = "trader01", REQTIME = DateTime.Now.ToString() },
                    PRIVATE = new FMTS_CANFI_PRIVATE { QUOTEID = subou.REQID, SUBSCRIBEID = subou.SUBSCRIBEID, REMARK = "1" }
                });
                Thread.Sleep(3 * StandInServer.PushInterval);
                while (prices.Received.TryTake(out _))
                {
                }
                Thread.Sleep(5 * StandInServer.PushInterval);
                Assert.Equal(0, prices.Received.Count);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void ForwardCardSubscribesShowsTheTenorsRateAndDealsAtItOrInterpolatesADate()
        {
            Catcher<FMTS_QUOPO> prices = new Catcher<FMTS_QUOPO>();
            Catcher<FMTS_CAGOU> dealt = new Catcher<FMTS_CAGOU>();
            FXDistributeDataService_Quote channel = Open("T-forward");
            try
            {
                // As ForwardFIQuoteCardSingleItemViewModel.GetSubou reads the reply: the near group (JYFLAG 1)
                // holds spot (tenor 0) and the tenor itself (LRFLAG 0), each with its points.
                FMTS_SUBOU subou = SubscribeCard(channel, "EUR.USD", "209", "1M");
                List<QUOTECOLL> near = subou.TENORLIST.Where(s => s.JYFLAG == "1").SelectMany(s => s.QUOTELIST).ToList();
                QUOTECOLL forward = near.Single(q => q.LRFLAG == "0");
                Assert.Equal("1M", forward.TENOR);
                Assert.Equal(subou.VALUEDATE, forward.VALUEDATE);
                Assert.True(Date(forward.VALUEDATE) > Date(near.Single(q => q.TENOR == "0").VALUEDATE));
                POINTCOLL spotPoints = subou.POINTLIST.First(p => p.TENOR == "0");
                POINTCOLL points = subou.POINTLIST.First(p => p.TENOR == subou.TENOR);
                Assert.True(int.Parse(subou.QUOTETIME) > 0);

                // RefreshPrice: tenor 0 brings spot's all-in rates, the tenor its swap points; the shown ask is spot's
                // ask plus its margin in 10^-SPOTPOINTDEC, plus the swap points and their margin in 10^-POINTDEC.
                FMTS_QUOPO spot = prices.Take(q => q.REQID == subou.REQID && q.TENOR == "0");
                FMTS_QUOPO swap = prices.Take(q => q.REQID == subou.REQID && q.TENOR == "1M");
                decimal spotAsk = decimal.Parse((decimal.Parse(spot.ASK) + (decimal.Parse(spotPoints.ASKPOINT) * decimal.Parse(spot.SCENE) + decimal.Parse(spotPoints.ASKFEEPT)) / (decimal)Math.Pow(10, double.Parse(subou.SPOTPOINTDEC))).ToString("f" + subou.SPOTRATEDEC));
                string swapAsk = (decimal.Parse(swap.ASK) + decimal.Parse(points.ASKPOINT) * decimal.Parse(swap.SCENE) + decimal.Parse(points.ASKFEEPT)).ToString("f" + (int.Parse(subou.RATEDEC) - int.Parse(subou.POINTDEC)));
                string shownAsk = (spotAsk + decimal.Parse(swapAsk) / (decimal)Math.Pow(10, double.Parse(subou.POINTDEC))).ToString("f" + subou.RATEDEC);
                Assert.Equal("5", swap.ASK);

                // Order: a buy of the base currency at the shown ask, for the tenor and value date of the reply.
                string orderId = ReqIDGen.GenReqID();
                channel.SendOrderRequest(new FMTS_CAGIN
                {
                    PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = orderId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now.ToString() },
                    PRIVATE = new FMTS_CAGIN_PRIVATE { CURRPAIR = "EUR.USD", DEALAMT = "1000000", DEALCCY = "EUR", DIRECTION = "0", PRICE = shownAsk, SALEPOINT = points.ASKFEEPT, SWAPPOINT = swapAsk, PRODUCTID = "209", SUBSCRIBEID = subou.SUBSCRIBEID, TENOR = subou.TENOR, TRADEDATE = subou.DEALDATE, VALUEDATE = subou.VALUEDATE, SPOTRATE = spotAsk.ToString(), QUOTETIME = swap.QUOTETIME }
                });
                FMTS_CAGOU cagou = dealt.Take(m => m.REQID == orderId);
                Assert.Equal("1", cagou.TS);
                Assert.Equal(shownAsk, cagou.DEAL_RATE);
                Assert.Equal(forward.VALUEDATE, cagou.VALUEDATE);

                // A date (TenorType 2) is priced between the tenors either side of it (LRFLAG 1, then any other),
                // with points under the reply's empty tenor, and both neighbours are pushed.
                string date = Date(forward.VALUEDATE).AddDays(-3).ToString("yyyyMMdd");
                FMTS_SUBOU broken = SubscribeCard(channel, "EUR.USD", "209", string.Empty, date);
                List<QUOTECOLL> quotes = broken.TENORLIST.Where(s => s.JYFLAG == "1").SelectMany(s => s.QUOTELIST).ToList();
                QUOTECOLL left = quotes.Last(q => q.LRFLAG == "1");
                QUOTECOLL right = quotes.Last(q => q.LRFLAG != "0" && q.LRFLAG != "1");
                Assert.DoesNotContain(quotes, q => q.LRFLAG == "0");
                Assert.Equal(date, broken.VALUEDATE);
                Assert.True(Date(left.VALUEDATE) < Date(date) && Date(date) <= Date(right.VALUEDATE));
                Assert.NotNull(broken.POINTLIST.FirstOrDefault(p => p.TENOR == broken.TENOR));
                prices.Take(q => q.REQID == broken.REQID && q.TENOR == left.TENOR);
                prices.Take(q => q.REQID == broken.REQID && q.TENOR == right.TENOR);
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
                string firstId = ReqIDGen.GenReqID();
                channel.TradeQuery(new FMTS_10019 { REQID = firstId, QURUSER = "trader01", PROD = "203", QRYBEGINPOS = "1", QRYNUMS = "1" });
                int before = int.Parse(pages.Take(m => m.REQID == firstId).TOTALNUM);
                foreach (string amount in new[] { "100", "200", "300" })
                {
                    string dealReqId = ReqIDGen.GenReqID();
                    channel.SendOrderRequest(new FMTS_CAGIN
                    {
                        PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = dealReqId, QURUSER = "trader01", QURUSERBRANCH = "0001" },
                        PRIVATE = new FMTS_CAGIN_PRIVATE { PRODUCTID = "203", CURRPAIR = "EUR.USD", TENOR = "SPOT", DIRECTION = "0", DEALCCY = "EUR", DEALAMT = amount, PRICE = "1.0850" }
                    });
                    deals.Take(m => m.REQID == dealReqId);
                }

                string reqId = ReqIDGen.GenReqID();
                channel.TradeQuery(new FMTS_10019 { REQID = reqId, QURUSER = "trader01", PROD = "203", QRYBEGINPOS = "2", QRYNUMS = "2" });

                FMTS_10019_RES page = pages.Take(m => m.REQID == reqId);
                Assert.Equal((before + 3).ToString(), page.TOTALNUM);
                Assert.Equal(new[] { "200", "100" }, page.ORDERS.Select(o => o.ORDERQTY));
                Assert.All(page.ORDERS, o => Assert.Equal("EUR.USD", o.CCYPAIR));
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

        [Fact]
        public void DealConfirmationDownloadCarriesTheDealAndAnUnknownIdIsNotFound()
        {
            Catcher<FMTS_CAGOU> dataManager = new Catcher<FMTS_CAGOU>();
            FXDistributeDataService_Quote channel = Open("T-confirmation");
            try
            {
                string reqId = ReqIDGen.GenReqID();
                channel.SendOrderRequest(new FMTS_CAGIN
                {
                    PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = reqId, QURUSER = "trader01", QURUSERBRANCH = "0001" },
                    PRIVATE = new FMTS_CAGIN_PRIVATE { PRODUCTID = "203", CURRPAIR = "EUR.USD", TENOR = "1M", DIRECTION = "0", DEALCCY = "EUR", DEALAMT = "100000", PRICE = "1.0855" }
                });
                FMTS_CAGOU deal = dataManager.Take(m => m.REQID == reqId);
                // The address as TransactionConfirmationHandler.DoRequest downloads it.
                string url = ConfigFactory.GetConfigManager().GetValue("BaseUrl") + "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=dealconfirmation.flowc&flowActionName=exportexcel&tradeId=";
                HttpClient client = new HttpClient();

                string sheet = client.GetStringAsync(url + deal.TRADE_ID).Result;
                HttpResponseMessage missing = client.GetAsync(url + "nosuchdeal").Result;

                Assert.Contains("交易编号\t" + deal.TRADE_ID + "\r\n交易日期\t" + deal.DEAL_DATE + "\r\n起息日\t" + deal.VALUEDATE + "\r\n货币对\tEUR.USD\r\n期限\t1M\r\n买卖方向\t买入\r\n币种\tEUR\r\n交易金额\t100000\r\n成交价格\t1.0855", sheet);
                Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void TradeParameterPageOpensForTheLoggedInUserAndRefusesAWrongPassword()
        {
            DataCenter dataCenter = DataCenter.Instance;
            // The address as WebBrowserWindow navigates to it from the menu's TradeParamSettings.
            string url = ConfigFactory.GetConfigManager().GetValue("BaseUrl") + "logon.jsp?user=" + Uri.EscapeDataString(dataCenter.GetData("USERID").ToString()) + "&password=";
            HttpClient client = new HttpClient();

            string page = client.GetStringAsync(url + Uri.EscapeDataString(dataCenter.GetData("PASSWORD").ToString())).Result;
            string refused = client.GetStringAsync(url + "wrong").Result;

            Assert.Contains("<h3>trader01 交易员一 总行营业部 FX</h3>", page);
            Assert.Contains("<td>222</td><td>CU</td><td>2</td><td>MT</td><td>BANK-A</td>", page);
            Assert.Contains("用户名或密码错误", refused);
            Assert.DoesNotContain("<table", refused);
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
        /// Subscribes a spot card as FIQuoteCardSingleItemViewModel does: the value date first,
        /// then the subscription with it.
        /// </summary>
        private static FMTS_SUBOU SubscribeCard(FXDistributeDataService_Quote channel, string pair, string prod = "203", string tenor = "0", string valueDate = null)
        {
            Catcher<FMTS_VALOU> valueDates = new Catcher<FMTS_VALOU>();
            Catcher<FMTS_SUBOU> subscribed = new Catcher<FMTS_SUBOU>();
            string valueDateId = ReqIDGen.GenReqID();
            channel.SendRequestForVauleTradeDate(new FMTS_VALIN
            {
                PUBLIC = new FMTS_VALIN_PUBLIC { REQID = valueDateId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now },
                PRIVATE = new FMTS_VALIN_PRIVATE { CURRPAIR = pair, PROD = prod, TENOR = tenor, VALUEDATE = valueDate, BUSITYPE = "1", DEALTYPE = "1" }
            });
            FMTS_VALOU valou = valueDates.Take(m => m.PUBLIC.REQID == valueDateId);
            Assert.Equal("1", valou.PUBLIC.TS);

            string quoteId = ReqIDGen.GenReqID();
            channel.SubscribeQuote(new FMTS_SUBIN
            {
                PUBLIC = new SUBIN_PUBLIC { REQID = quoteId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now.ToString() },
                PRIVATE = new SUBIN_PRIVATE { CURRPAIR = pair, DEALAMT = "1000000", DEALCCY = pair.Split('.')[0], PRODUCTID = prod, TENOR = valou.PUBLIC.TENOR, TRADEDATE = valou.PUBLIC.DEALDATE, VALUEDATE = valou.PUBLIC.VALUEDATE, BUSITYPE = valou.PUBLIC.BUSITYPE }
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
