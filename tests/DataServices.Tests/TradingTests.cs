using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.PlugInFramework.Core;
using Xunit;

namespace DataServices.Tests
{
    /// <summary>
    /// Trading jobs sent through the terminal's data service to the stand-in server; the replies
    /// are read under the conditions that the client's handlers apply to them.
    /// </summary>
    public class TradingTests : IClassFixture<ServerFixture>, IDisposable
    {
        private readonly FXDistributeDataService_Quote channel;

        public TradingTests(ServerFixture fixture)
        {
            fixture.LogIn();
            channel = fixture.Channel("T-" + Guid.NewGuid().ToString("N"));
            channel.ConnectChannel();
            channel.LoginChannel("203", "1");
        }

        public void Dispose()
        {
            channel.CloseChannel();
        }

        [Fact]
        public void OverLimitDealsWaitForAnAuthorisationAndDealAfterIt()
        {
            Catcher<FMTS_AGROU> agreements = new Catcher<FMTS_AGROU>();
            Catcher<FMTS_AGRRT> results = new Catcher<FMTS_AGRRT>();
            Catcher<FMTS_CODOU> comDeals = new Catcher<FMTS_CODOU>();

            // FX: the accept reply asks for an authorisation (dealFmtsAgrou: FLAG "1", FLAGMSG shown); only trader02 may give it.
            string tradeId = QuotedRfq("6000000");
            FMTS_AGRIN agrin = Agree(tradeId);
            FMTS_AGROU held = agreements.Take(m => m.PUBLIC.TRADEID == tradeId);
            Assert.Equal("1", held.PUBLIC.FLAG);
            Assert.NotEmpty(held.PUBLIC.FLAGMSG);
            Assert.NotEqual("1", Authorise(tradeId, null, "trader01", "123456").PUBLIC.TS);
            Assert.Equal("1", Authorise(tradeId, null, "trader02", "654321").PUBLIC.TS);
            Assert.Equal(agrin.PUBLIC.REQID, results.Take(m => m.FMTSTRADE_ID == tradeId).REQID);

            // Commodity: dealFmtsCodou calls DoAuth on FLAG "1" and GetRfqOrderRetrun on the final reply to the same REQID.
            FMTS_CRFDT price = ComRfq("CU", "30");
            Assert.Equal("1", ComDeal(comDeals, price.REQID, "1").FLAG);
            Assert.NotEqual("1", Authorise(price.TRADEID, "222", "trader02", "wrong").PUBLIC.TS);
            Assert.Equal("1", Authorise(price.TRADEID, "222", "trader02", "654321").PUBLIC.TS);
            FMTS_CODOU dealt = comDeals.Take(m => m.REQID == price.REQID);
            Assert.Equal(new[] { "1", "0" }, new[] { dealt.TS, dealt.FLAG });
            Assert.NotEmpty(dealt.CONTRACTID);
        }

        [Fact]
        public void OverLimitOrdersWaitForAnAuthorisationAndGoOnTheBookAfterIt()
        {
            Catcher<FMTS_10021> placed = new Catcher<FMTS_10021>();
            Catcher<FMTS_10041> pushed = new Catcher<FMTS_10041>();
            Catcher<FMTS_21002> comPlaced = new Catcher<FMTS_21002>();
            Catcher<FMTS_21003> met = new Catcher<FMTS_21003>();

            // FX inquiry order: dealFmts10021 shows ERRMSG on TS "-1" and keeps REQID and TRADEID, which
            // ExcessInquiryAuthViewModel sends back with FLAG "2"; dealFmts10091 reads TS, TRADEID and FLAG.
            FMTS_10020 order = InquiryOrder("6000000");
            channel.SendRequestForTradeMsg(order);
            FMTS_10021 held = placed.Take(m => m.REQID == order.PUBLIC.REQID);
            Assert.Equal("-1", held.TS);
            Assert.NotEmpty(held.ERRMSG);
            FMTS_90011 refused = AuthoriseOrder(held.REQID, held.TRADEID, "203", "trader01", "123456");
            Assert.Equal(new[] { "0", held.TRADEID, "2" }, new[] { refused.TS, refused.TRADEID, refused.FLAG });
            Assert.Equal("1", AuthoriseOrder(held.REQID, held.TRADEID, "203", "trader02", "654321").TS);
            // Then it is placed as any order: the reply makes its row, the push finds it by TRADEID.
            FMTS_10021 booked = placed.Take(m => m.REQID == order.PUBLIC.REQID);
            Assert.Equal(new[] { "1", held.TRADEID }, new[] { booked.TS, booked.TRADEID });
            pushed.Take(m => m.TRADEID == held.TRADEID);

            // Commodity resting order: dealFmts21002 finds it by REQID (OPERATIONFLAG "0"); ComForwardOrderAuthViewModel
            // sends its ClientID. 30 lots of CU at 9600 meet the market once booked.
            FMTS_21002 comHeld = PlaceOrder(comPlaced, "30", "9600");
            Assert.Equal(new[] { "-1", "0" }, new[] { comHeld.TS, comHeld.OPERATIONFLAG });
            Assert.Equal("0", AuthoriseOrder(comHeld.REQID, comHeld.TRADEID, "222", "trader02", "wrong").TS);
            Assert.Equal("1", AuthoriseOrder(comHeld.REQID, comHeld.TRADEID, "222", "trader02", "654321").TS);
            FMTS_21002 comBooked = comPlaced.Take(m => m.REQID == comHeld.REQID);
            Assert.Equal(new[] { "1", "0", "挂单未成交" }, new[] { comBooked.TS, comBooked.OPERATIONFLAG, comBooked.ORDERSTATUS });
            Assert.Equal("1", met.Take(m => m.TRADEID == comHeld.TRADEID).TS);
        }

        [Fact]
        public void RestingOrdersAreMetListedWithTheirDealAndDealtOrCancelled()
        {
            Catcher<FMTS_21002> orders = new Catcher<FMTS_21002>();
            Catcher<FMTS_21003> switches = new Catcher<FMTS_21003>();

            // CU's market is 9500: a buy at 9600 is met, one at 9000 rests.
            string met = PlaceOrder(orders, "2", "9600", "1").TRADEID;
            string resting = PlaceOrder(orders, "2", "9000").TRADEID;
            FMTS_21003 push = switches.Take(m => m.TRADEID == met);
            Assert.Equal("挂单成交待确认", push.ORDERSTATUS);

            // After a refresh the active list (ComForwardTradeViewModel, QRYFLAG "0") keeps what the push gave and what the
            // window put on a new row (ApplyUserName is USERNAME); SetWindowValue parses DEALTAMT and ORDERLIMITDT.
            TRANSACTION row = Orders("0", "All").Single(r => r.APPLYSEQ == met);
            Assert.Equal(new[] { push.TRANSACTIONAMT, DataCenter.Instance.GetData("USERNAME").ToString(), DateTime.Today.ToString("yyyyMMdd") }, new[] { row.TRANSACTIONAMT, row.APPLYUSERNAME, row.APPLYDATE });
            decimal.Parse(row.DEALTAMT);
            DateTime.ParseExact(row.ORDERLIMITDT, "yyyy-MM-dd HH:mm:ss", new CultureInfo("zh-CN"));
            Assert.DoesNotContain(new[] { row.APPLYTIME, row.AUTODEALLIMITTIME }, string.IsNullOrEmpty);

            // The window's 成交 and 撤单 send OPERTYPE "1" and "2"; an unmet order cannot be dealt.
            Assert.Equal("0", OrderAction(orders, resting, "1").TS);
            FMTS_21002 dealt = OrderAction(orders, met, "1");
            Assert.Equal("挂单已成交", dealt.ORDERSTATUS);
            Assert.Equal("挂单已撤单", OrderAction(orders, resting, "2").ORDERSTATUS);
            // The history (ComForwardOrderApplyQuery, QRYFLAG "1") by status: the dealt order with who dealt it.
            Assert.Equal(dealt.CONFIRMUSERNAME, Orders("1", "挂单已成交").Single(r => r.APPLYSEQ == met).CONFIRMUSERNAME);
            Assert.DoesNotContain(Orders("1", "挂单已成交"), r => r.APPLYSEQ == resting);
            Assert.DoesNotContain(Orders("0", "All"), r => r.APPLYSEQ == met || r.APPLYSEQ == resting);
        }

        [Fact]
        public void EarlyTerminationOffersTheScreensCommodityDealsAndTerminatesTheChosenOne()
        {
            Catcher<FMTS_CODOU> comDeals = new Catcher<FMTS_CODOU>();
            Catcher<FMTS_ENDDT> results = new Catcher<FMTS_ENDDT>();
            string contract = ComDeal(comDeals, ComRfq("CU", "2").REQID, "1").CONTRACTID;
            string crude = ComDeal(comDeals, ComRfq("CL", "2").REQID, "1").CONTRACTID;
            string swap = ComDeal(comDeals, ComRfq("CU", "2", "223").REQID, "1").CONTRACTID;

            // The window (product 222, CU chosen) lists its deals as ComDealItems and terminates the chosen one.
            var viewModel = TerminationWindow();
            List<ComDealItem> deals = Terminable(viewModel);
            Assert.All(deals, d => Assert.Equal("CU", d.ProdCode));
            Assert.DoesNotContain(deals, d => d.TradeId == crude || d.TradeId == swap);
            ComDealItem chosen = deals.Single(d => d.TradeId == contract);
            Assert.Equal(new[] { "买", "trader01" }, new[] { chosen.TradeDirection, chosen.UserId });
            FMTS_ENDIN terminate = viewModel.GenENDIN(ReqIDGen.GenReqID(), new List<ComDealItem> { chosen });
            Assert.Equal("1", Terminate(terminate).TS);

            // GetTerminationDealResult shows the amount, its currency and the dates.
            FMTS_ENDDT result = results.Take(m => m.REQID == terminate.PUBLIC.REQID);
            Assert.Equal(new[] { "1", "USD" }, new[] { result.TS, result.SETCCY });
            decimal.Parse(result.PROAMT);
            Assert.DoesNotContain(Terminable(viewModel), d => d.TradeId == contract);
        }

        [Fact]
        public void CommodityRfqHistoryListsTheAskedProductCommodityAndStatus()
        {
            Catcher<FMTS_CODOU> comDeals = new Catcher<FMTS_CODOU>();
            Catcher<FMTS_CAQOU> pages = new Catcher<FMTS_CAQOU>();
            FMTS_CRFDT dealt = ComRfq("CU", "2");
            ComDeal(comDeals, dealt.REQID, "1");
            FMTS_CRFDT rejected = ComRfq("CU", "2");
            ComDeal(comDeals, rejected.REQID, "2");
            ComDeal(comDeals, ComRfq("CL", "2").REQID, "1");
            ComDeal(comDeals, ComRfq("CU", "2", "223").REQID, "1");

            // ComForwardRfqApplyQuery's list on the forward screen (222), CU, by status: 8 交易已达成, 5 询价员拒绝价格.
            foreach (FMTS_CRFDT rfq in new[] { dealt, rejected })
            {
                string status = rfq == dealt ? "8" : "5";
                FMTS_CAQIN query = new FMTS_CAQIN { PagedQueryPublic = Page(), PagedQueryPrivate = new FMTS_CAQIN_PRIVATE { PRODUCTID = "222", PRODCODE = "CU", STATUS = status, BEGINNUM = "1", FETCHNUM = "20" } };
                channel.SendRequestForQueryMsg(query);
                List<TRANSACTION> rows = pages.Take(m => m.REQID == query.PagedQueryPublic.REQID).TRANSACTIONS;
                Assert.Contains(rows, r => r.APPLYSEQ == rfq.TRADEID);
                Assert.All(rows, r => Assert.Equal(new[] { "222", "CU", status }, new[] { r.PRODUCTID, r.PRODCODE, r.STATUS }));
            }
        }

        [Fact]
        public void SuspectStatusOfARowOfEachCommodityListComesBackForItsList()
        {
            Catcher<FMTS_CODOU> comDeals = new Catcher<FMTS_CODOU>();
            Catcher<FMTS_21002> orders = new Catcher<FMTS_21002>();
            Catcher<FMTS_TIQOU> statuses = new Catcher<FMTS_TIQOU>();
            FMTS_CRFDT rfq = ComRfq("CU", "2");
            string contract = ComDeal(comDeals, rfq.REQID, "1").CONTRACTID;
            string order = PlaceOrder(orders, "2", "9000").TRADEID;
            var viewModel = TerminationWindow();
            string termination = Terminate(viewModel.GenENDIN(ReqIDGen.GenReqID(), Terminable(viewModel).Where(d => d.TradeId == contract).ToList())).TRADEID;

            // The rows of the RFQ, resting-order and termination history grids (TradeID is the list's APPLYSEQ),
            // asked as their 疑单查询 button asks; GetSuspectedStatusResult finds the row by ACTTYPE and TRADEID.
            var rows = new Dictionary<ComRfqItemBase, string>
            {
                { new ComRfqItemBase { ProductID = "222", TradeID = rfq.TRADEID }, "8" },
                { new ComForwardRfqOrderItem { ProductID = "222", TradeID = order }, "挂单未成交" },
                { new ComForwardRfqTerminationItem { ProductID = "222", TradeID = termination }, "1" },
                { new ComForwardRfqTerminationItem { ProductID = "222", TradeID = order }, null }
            };
            foreach (var row in rows)
            {
                FMTS_TIQIN request = row.Key.GenTIQIN(ReqIDGen.GenReqID());
                channel.SendComSuspectedStatusQueryRequest(request);
                FMTS_TIQOU reply = statuses.Take(m => m.REQID == request.PUBLIC.REQID);
                Assert.Equal(new[] { row.Key.ActType, row.Key.TradeID }, new[] { reply.ACTTYPE, reply.TRADEID });
                Assert.Equal(row.Value == null ? "0" : "1", reply.TS);
                Assert.Equal(row.Value, reply.STATUS);
            }
        }

        [Fact]
        public void RfqHistoryListsTheScreensProductByTheChosenStatus()
        {
            Catcher<FMTS_AGRRT> results = new Catcher<FMTS_AGRRT>();
            string dealt = QuotedRfq("1000000");
            Agree(dealt);
            results.Take(m => m.FMTSTRADE_ID == dealt);
            string open = QuotedRfq("1000000");

            // As TradeViewModel.RfqQuery asks (its status list: All, 3, 5, 6, 8); RfqItem.init reads the rows.
            Assert.Contains(RfqHistory("203", "All"), r => r.TRADEID == open);
            List<ORDERRECORD> deals = RfqHistory("203", "6");
            ORDERRECORD row = deals.Single(r => r.TRADEID == dealt);
            Assert.Equal(new[] { "EUR.USD", "EUR", "0", "1000000", "6" }, new[] { row.CURRPAIR, row.DEALCCY, row.BASEDIRECTION, row.DEALAMT, row.STATUS });
            Assert.DoesNotContain(deals, r => r.TRADEID == open);
            // The forward screen (209) sees none of the spot screen's RFQs.
            Assert.DoesNotContain(RfqHistory("209", "All"), r => r.TRADEID == dealt || r.TRADEID == open);
        }

        private List<ORDERRECORD> RfqHistory(string prodId, string status)
        {
            Catcher<FMTS_OQROU> replies = new Catcher<FMTS_OQROU>();
            string reqId = ReqIDGen.GenReqID();
            string today = DateTime.Now.ToString("yyyyMMdd");
            channel.SendOrderListQuery(new FMTS_OQRIN
            {
                PRIVATE = new FMTS_OQRIN_PRIVATE { PRODID = prodId, STARTDATE = today, ENDDATE = today, ISTODAY = "1", STATUS = status },
                PUBLIC = new FMTS_OQRIN_PUBLIC { REQID = reqId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now }
            });
            return replies.Take(m => m.PUBLIC.REQID == reqId).PRIVATE.ORDERRECORDS;
        }

        [Fact]
        public void SwapDealsCarryTheFarLegToTheCardTheRfqWindowAndTheDealList()
        {
            Catcher<FMTS_CAGOU> cardDeals = new Catcher<FMTS_CAGOU>();
            Catcher<FMTS_TRDOU> rfqs = new Catcher<FMTS_TRDOU>();
            Catcher<FMTS_QUOOU> quotes = new Catcher<FMTS_QUOOU>();
            Catcher<FMTS_AGRRT> results = new Catcher<FMTS_AGRRT>();
            Catcher<FMTS_TQROU> records = new Catcher<FMTS_TQROU>();

            // The swap card's click (SwapFIQuoteCardSingleItemViewModel.GenerateCAGIN): Deal shows DEAL_RATE2.
            string orderId = ReqIDGen.GenReqID();
            channel.SendOrderRequest(new FMTS_CAGIN
            {
                PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = orderId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now.ToString() },
                PRIVATE = new FMTS_CAGIN_PRIVATE { CURRPAIR = "EUR.USD", DEALAMT = "1000000", DEALCCY = "EUR", DIRECTION = "0", PRICE = "1.0862", PRICE2 = "1.0871", PRODUCTID = "215", TENOR = "1M", TENOR2 = "3M" }
            });
            FMTS_CAGOU cagou = cardDeals.Take(m => m.REQID == orderId);
            Assert.Equal(new[] { "1", "1.0871", "3M" }, new[] { cagou.TS, cagou.DEAL_RATE2, cagou.TENOR2 });

            // The swap RFQ window (SwapFrqViewModel.GenerateFMTS_TRDIN): the quote's PRICE2 is the far price
            // the fill summary and the RFQ list show.
            string reqId = ReqIDGen.GenReqID();
            channel.SendRequestForQuote(new FMTS_TRDIN
            {
                PUBLIC = new FMTS_TRDIN_PUBLIC { REQID = reqId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now },
                PRIVATE = new FMTS_TRDIN_PRIVATE { CURRPAIR = "EUR.USD", TRADECURRTYPE = "EUR", TRADEAMT = "1000000", PRODID = "215", DIRECTION = "1", DIRECTION2 = "0", TENOR = "1M", TENOR2 = "3M" }
            });
            string tradeId = rfqs.Take(m => m.PUBLIC.REQID == reqId).PUBLIC.TRADEID;
            FMTS_QUOOU quote = quotes.Take(m => m.PUBLIC.TRADEID == tradeId);
            Agree(tradeId);
            Assert.Equal(quote.PUBLIC.PRICE2, results.Take(m => m.FMTSTRADE_ID == tradeId).DEAL_RATE2);

            // Both deals list with their far legs (DealItem.init).
            string listId = ReqIDGen.GenReqID();
            channel.SendDealListQuery(new FMTS_TQRIN { PUBLIC = new FMTS_TQRIN_PUBLIC { REQID = listId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now }, PRIVATE = new FMTS_TQRIN_PRIVATE() });
            List<DealItem> deals = records.Take(m => m.PUBLIC.REQID == listId).PRIVATE.TRADERECORDS.Where(r => r.PRODID == "215").Take(2).Select(r =>
            {
                DealItem item = new DealItem();
                item.init(r);
                return item;
            }).ToList();
            Assert.Equal(new[] { "买", quote.PUBLIC.PRICE2, "3M" }, new[] { deals[0].TradeDirection2, deals[0].Price2, deals[0].Tenor2 });
            Assert.Equal(new[] { "卖", "1.0871", "3M" }, new[] { deals[1].TradeDirection2, deals[1].Price2, deals[1].Tenor2 });
        }

        /// <summary>
        /// An inquiry order as FxInquiryOrderViewModel sends it: a profit order to buy USD.CNY at 7.05.
        /// </summary>
        internal static FMTS_10020 InquiryOrder(string amount)
        {
            return new FMTS_10020
            {
                PRIVATE = new FMTS_10020_PRIVATE { PROD = "203", CURRPAIR = "USD.CNY", TRDMODE = "3", TENOR = "0", TRADECURRTYPE = "USD", TRADEAMT = amount, TRUSTTYPE = "1", TRUSTVALIDDATE = "2030-01-02 15:00:00", TRUSTTYPE1 = "1", DIRECTION1 = "0", TRUSTRATE1 = "7.05" },
                PUBLIC = Util.GetCommonIn(ReqIDGen.GenReqID())
            };
        }

        private string QuotedRfq(string amount)
        {
            Catcher<FMTS_TRDOU> replies = new Catcher<FMTS_TRDOU>();
            Catcher<FMTS_QUOOU> quotes = new Catcher<FMTS_QUOOU>();
            string reqId = ReqIDGen.GenReqID();
            channel.SendRequestForQuote(new FMTS_TRDIN
            {
                PUBLIC = new FMTS_TRDIN_PUBLIC { REQID = reqId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now },
                PRIVATE = new FMTS_TRDIN_PRIVATE { CURRPAIR = "EUR.USD", TRADECURRTYPE = "EUR", TRADEAMT = amount, PRODID = "203", DIRECTION = "0", TENOR = "SPOT" }
            });
            string tradeId = replies.Take(m => m.PUBLIC.REQID == reqId).PUBLIC.TRADEID;
            quotes.Take(m => m.PUBLIC.TRADEID == tradeId);
            return tradeId;
        }

        private FMTS_AGRIN Agree(string tradeId)
        {
            FMTS_AGRIN agrin = new FMTS_AGRIN
            {
                PRIVATE = new FMTS_AGRIN_PRIVATE { TRADEID = tradeId, AGREE = "1", MEMO = "" },
                PUBLIC = new FMTS_AGRIN_PUBLIC { REQID = ReqIDGen.GenReqID(), QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now }
            };
            channel.SendAgreementRequest(agrin);
            return agrin;
        }

        /// <summary>
        /// An authorisation request as the ExcessQuoteAuth windows build it.
        /// </summary>
        private FMTS_AUTOU Authorise(string tradeId, string prodId, string user, string password)
        {
            Catcher<FMTS_AUTOU> replies = new Catcher<FMTS_AUTOU>();
            FMTS_AUTIN request = new FMTS_AUTIN
            {
                PUBLIC = new FMTS_AUTIN_PUBLIC { REQID = ReqIDGen.GenReqID(), PRODID = prodId, TRADEID = tradeId, AUTHUSER = user, AUTHPASSWORD = CryptographyHandler.MD5Password(password), REQTIME = DateTime.Now.ToString() }
            };
            channel.SendAuthRequest(request);
            return replies.Take(m => m.PUBLIC.REQID == request.PUBLIC.REQID);
        }

        /// <summary>
        /// An order's authorisation as ExcessInquiryAuthViewModel and ComForwardOrderAuthViewModel build it (FLAG "2").
        /// </summary>
        private FMTS_90011 AuthoriseOrder(string reqId, string tradeId, string prod, string user, string password)
        {
            Catcher<FMTS_90011> replies = new Catcher<FMTS_90011>();
            channel.SendInquiryAuthRequest(new FMTS_90010
            {
                PUBLIC = Util.GetCommonIn(reqId),
                PRIVATE = new FMTS_90010_PRIVATE { PROD = prod, TRADEID = tradeId, FLAG = "2", AUTHUSER = user, AUTHPASSWORD = CryptographyHandler.MD5Password(password) }
            });
            return replies.Take(m => m.REQID == reqId);
        }

        private FMTS_CRFDT ComRfq(string prodCode, string lots, string prodId = "222")
        {
            Catcher<FMTS_CRFDT> prices = new Catcher<FMTS_CRFDT>();
            string reqId = ReqIDGen.GenReqID();
            channel.SendRfqRequest(new FMTS_CRFIN
            {
                PUBLIC = Util.GetCommonIn(reqId),
                PRIVATE = new CRFIN_PRIVATE { PRODUCTID = prodId, PRODCODE = prodCode, TRADEDIRT = "0", TRADENUM = lots, TENOR = "1M" }
            });
            return prices.Take(m => m.REQID == reqId);
        }

        private FMTS_CODOU ComDeal(Catcher<FMTS_CODOU> replies, string reqId, string operType)
        {
            channel.SendDealRequest(new FMTS_CODIN { PUBLIC = Util.GetCommonIn(reqId), PRIVATE = new FMTS_CODIN_PRIVATE { PRODUCTID = "222", OPERTYPE = operType } });
            return replies.Take(m => m.REQID == reqId);
        }

        /// <summary>
        /// A buy order of CU as ComForwardOrderViewModel.SendRfq sends it; returns the reply.
        /// </summary>
        private FMTS_21002 PlaceOrder(Catcher<FMTS_21002> replies, string lots, string price, string autoDeal = "0")
        {
            string reqId = ReqIDGen.GenReqID();
            decimal amount = decimal.Parse(lots) * 25;
            channel.SendRfqOrderRequest(new FMTS_21001
            {
                PUBLIC = Util.GetCommonIn(reqId),
                PRIVATE = new CRFOIN_PRIVATE
                {
                    PRODUCTID = "222", PRODCODE = "CU", COMCODE = "LME-CU", TRADEDIRT = "0", TRADENUM = lots, TRADERATIO = "25", DEALTAMT = amount.ToString(), PRICE = price, DEALSUM = (amount * decimal.Parse(price)).ToString(),
                    TENOR = "1M", ORDERLIMITDT = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"), AUTODEALFLAG = autoDeal, AUTODEALWAITTIME = "30", TRDTYPE = "3"
                }
            });
            return replies.Take(m => m.REQID == reqId);
        }

        private FMTS_21002 OrderAction(Catcher<FMTS_21002> replies, string tradeId, string operType)
        {
            channel.SendDealOrderRequest(new FMTS_21006 { PUBLIC = Util.GetCommonIn(ReqIDGen.GenReqID()), PRIVATE = new FMTS_21006_PRIVATE { PRODUCTID = "222", TRADEID = tradeId, OPERTYPE = operType } });
            return replies.Take(m => m.TRADEID == tradeId && m.OPERATIONFLAG == operType);
        }

        /// <summary>
        /// The resting-order lists: the active one (QRYFLAG "0") and the history (QRYFLAG "1") by status.
        /// </summary>
        private List<TRANSACTION> Orders(string qryFlag, string status)
        {
            Catcher<FMTS_21005> pages = new Catcher<FMTS_21005>();
            FMTS_21004 query = new FMTS_21004 { PagedQueryPublic = Page(), PagedQueryPrivate = new FMTS_21004_PRIVATE { PRODUCTID = "222", PRODCODE = "All", QRYFLAG = qryFlag, STATUS = status } };
            channel.SendOrderListRequest(query);
            return pages.Take(m => m.REQID == query.PagedQueryPublic.REQID).TRANSACTIONS;
        }

        /// <summary>
        /// The termination window of the forward screen with CU chosen (its WPF-free request builders).
        /// </summary>
        private static ComForwardTerminationViewModel TerminationWindow()
        {
            var viewModel = (ComForwardTerminationViewModel)RuntimeHelpers.GetUninitializedObject(typeof(ComForwardTerminationViewModel));
            viewModel.ProductID = "222";
            viewModel.SelectedProduct = new Commodity("CU", "BANK-A");
            return viewModel;
        }

        /// <summary>
        /// The terminable deals as GetTerminatableDealResult lists them.
        /// </summary>
        private List<ComDealItem> Terminable(ComForwardTerminationViewModel viewModel)
        {
            Catcher<FMTS_EDQOU> replies = new Catcher<FMTS_EDQOU>();
            FMTS_EDQIN query = viewModel.GenEDQIN(ReqIDGen.GenReqID());
            channel.SendTerminationQuery(query);
            return replies.Take(m => m.REQID == query.EDQIN_PUBLIC.REQID).TRANSACTIONS.Select(t =>
            {
                ComDealItem deal = new ComDealItem();
                deal.Init(t);
                return deal;
            }).ToList();
        }

        private FMTS_ENDOU Terminate(FMTS_ENDIN request)
        {
            Catcher<FMTS_ENDOU> replies = new Catcher<FMTS_ENDOU>();
            channel.SendTerminationRequest(request);
            return replies.Take(m => m.REQID == request.PUBLIC.REQID);
        }

        private static PagedQueryRequestPublic Page()
        {
            return new PagedQueryRequestPublic { REQID = ReqIDGen.GenReqID(), USERID = "trader01", BRANCH = "0001" };
        }
    }
}
