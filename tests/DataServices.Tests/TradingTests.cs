using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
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

            // FX: 6,000,000 is over trader01's limit, so the accept reply asks for authorisation
            // (dealFmtsAgrou: FLAG "1"); only trader02 may authorise.
            string tradeId = QuotedRfq("6000000");
            FMTS_AGRIN agrin = Agree(tradeId);
            FMTS_AGROU held = agreements.Take(m => m.PUBLIC.TRADEID == tradeId);
            Assert.Equal("1", held.PUBLIC.FLAG);
            Assert.Contains("限额", held.PUBLIC.FLAGMSG);
            Assert.NotEqual("1", Authorise(tradeId, null, "trader01", "123456").PUBLIC.TS);
            Assert.Equal("1", Authorise(tradeId, null, "trader02", "654321").PUBLIC.TS);
            FMTS_AGRRT result = results.Take(m => m.FMTSTRADE_ID == tradeId);
            Assert.Equal("1", result.TS);
            Assert.Equal(agrin.PUBLIC.REQID, result.REQID);
            Assert.Equal("6000000", result.DEALTAMT);

            // Commodity: 30 lots of CU × ratio 25 × 9500 = 7,125,000; dealFmtsCodou calls DoAuth on
            // FLAG "1" with TS "1" and GetRfqOrderRetrun on the final reply to the same REQID.
            FMTS_CRFDT price = ComRfq("30");
            FMTS_CODOU comHeld = ComDeal(comDeals, price.REQID, "1");
            Assert.Equal("1", comHeld.TS);
            Assert.Equal("1", comHeld.FLAG);
            Assert.NotEqual("1", Authorise(price.TRADEID, "222", "trader02", "wrong").PUBLIC.TS);
            Assert.Equal("1", Authorise(price.TRADEID, "222", "trader02", "654321").PUBLIC.TS);
            FMTS_CODOU dealt = comDeals.Take(m => m.REQID == price.REQID);
            Assert.Equal("1", dealt.TS);
            Assert.Equal("0", dealt.FLAG);
            Assert.False(string.IsNullOrEmpty(dealt.CONTRACTID));
        }

        [Fact]
        public void RestingOrdersAreMetByTheMarketAndOpenFromTheActiveList()
        {
            Catcher<FMTS_21002> orders = new Catcher<FMTS_21002>();
            Catcher<FMTS_21003> switches = new Catcher<FMTS_21003>();

            // CU's market is 9500: a buy at 9600 is met, one at 9000 rests.
            string met = PlaceOrder(orders, "9600");
            string resting = PlaceOrder(orders, "9000");
            FMTS_21003 push = switches.Take(m => m.TRADEID == met);
            Assert.Equal("1", push.TS);
            Assert.Equal("挂单成交待确认", push.ORDERSTATUS);
            Assert.Equal("480000.00", push.TRANSACTIONAMT);

            // SetWindowValue parses DEALTAMT and ORDERLIMITDT of the listed order; ControlButton
            // offers 撤单 for 挂单未成交.
            TRANSACTION row = OpenOrders().Single(r => r.APPLYSEQ == resting);
            Assert.Equal("挂单未成交", row.STATUS);
            Assert.Equal(50m, decimal.Parse(row.DEALTAMT));
            DateTime.ParseExact(row.ORDERLIMITDT, "yyyy-MM-dd HH:mm:ss", new CultureInfo("zh-CN"));
            Assert.Equal(new[] { "BANK-A", "LME-CU", "25" }, new[] { row.MARKET, row.COMCODE, row.TRADERATIO });

            // The window's 成交 and 撤单 send OPERTYPE "1" and "2"; an unmet order cannot be dealt.
            Assert.Equal("0", OrderAction(orders, resting, "1").TS);
            Assert.Equal("挂单已成交", OrderAction(orders, met, "1").ORDERSTATUS);
            Assert.Equal("挂单已撤单", OrderAction(orders, resting, "2").ORDERSTATUS);
            Assert.Empty(OpenOrders());
        }

        [Fact]
        public void EarlyTerminationAmountIsThePriceMoveOnLotsTimesTheTradeRatio()
        {
            Catcher<FMTS_21002> orders = new Catcher<FMTS_21002>();
            Catcher<FMTS_21003> switches = new Catcher<FMTS_21003>();
            Catcher<FMTS_EDQOU> terminatable = new Catcher<FMTS_EDQOU>();
            Catcher<FMTS_ENDDT> terminations = new Catcher<FMTS_ENDDT>();
            string orderId = PlaceOrder(orders, "9600");
            switches.Take(m => m.TRADEID == orderId);
            OrderAction(orders, orderId, "1");

            // As the termination window does: the terminatable deals become ComDealItems, the
            // chosen one goes into FMTS_ENDIN.
            var viewModel = (ComForwardTerminationViewModel)RuntimeHelpers.GetUninitializedObject(typeof(ComForwardTerminationViewModel));
            viewModel.ProductID = "222";
            viewModel.SelectedProduct = new Commodity("CU", "BANK-A");
            FMTS_EDQIN query = viewModel.GenEDQIN(ReqIDGen.GenReqID());
            channel.SendTerminationQuery(query);
            viewModel.DealList = new ObservableCollection<ComDealItem>(terminatable.Take(m => m.REQID == query.EDQIN_PUBLIC.REQID).TRANSACTIONS.Select(t =>
            {
                ComDealItem deal = new ComDealItem();
                deal.Init(t);
                return deal;
            }));
            // The list is newest first: the deal just made is on top.
            viewModel.DealList[0].IsSelected = true;
            FMTS_ENDIN terminate = viewModel.GenENDIN(ReqIDGen.GenReqID(), viewModel.DealList.Where(d => d.IsSelected).ToList());
            channel.SendTerminationRequest(terminate);

            // Bought 2 lots at 9600, market 9500, ratio 25: (9500 - 9600) × 2 × 25.
            FMTS_ENDDT result = terminations.Take(m => m.REQID == terminate.PUBLIC.REQID);
            Assert.Equal(new[] { "买", "trader01" }, new[] { viewModel.DealList[0].TradeDirection, viewModel.DealList[0].UserId });
            Assert.Equal("-5000.00", result.PROAMT);
        }

        [Fact]
        public void CommodityRfqListCarriesTheClientsStatusCodes()
        {
            Catcher<FMTS_CODOU> comDeals = new Catcher<FMTS_CODOU>();
            Catcher<FMTS_CAQOU> pages = new Catcher<FMTS_CAQOU>();
            FMTS_CRFDT dealt = ComRfq("2");
            ComDeal(comDeals, dealt.REQID, "1");
            FMTS_CRFDT rejected = ComRfq("2");
            ComDeal(comDeals, rejected.REQID, "2");

            // ComForwardRfqApplyQuery's list: 8 交易已达成, 5 询价员拒绝价格, 2 报价已返回.
            FMTS_CAQIN query = new FMTS_CAQIN { PagedQueryPublic = Page(), PagedQueryPrivate = new FMTS_CAQIN_PRIVATE { PRODUCTID = "222" } };
            channel.SendRequestForQueryMsg(query);
            List<TRANSACTION> rows = pages.Take(m => m.REQID == query.PagedQueryPublic.REQID).TRANSACTIONS;
            Assert.Equal("8", rows.Single(r => r.APPLYSEQ == dealt.TRADEID).STATUS);
            Assert.Equal("5", rows.Single(r => r.APPLYSEQ == rejected.TRADEID).STATUS);
        }

        [Fact]
        public void SuspectStatusOfARowOfEachCommodityListComesBackForItsList()
        {
            Catcher<FMTS_CODOU> comDeals = new Catcher<FMTS_CODOU>();
            Catcher<FMTS_21002> orders = new Catcher<FMTS_21002>();
            Catcher<FMTS_ENDOU> terminations = new Catcher<FMTS_ENDOU>();
            Catcher<FMTS_TIQOU> statuses = new Catcher<FMTS_TIQOU>();
            FMTS_CRFDT rfq = ComRfq("2");
            string contract = ComDeal(comDeals, rfq.REQID, "1").CONTRACTID;
            string order = PlaceOrder(orders, "9000");
            FMTS_ENDIN terminate = new FMTS_ENDIN
            {
                PUBLIC = Util.GetCommonIn(ReqIDGen.GenReqID()),
                PRIVATE = new FMTS_ENDIN_PRIVATE { PRODUCTID = "222", PRODCODE = "CU", TRADEIDLIST = new List<TERMINATIONTRADE> { new TERMINATIONTRADE { CONTRACTID = contract } } }
            };
            channel.SendTerminationRequest(terminate);
            string termination = terminations.Take(m => m.REQID == terminate.PUBLIC.REQID).TRADEID;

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
        public void FxDealRecordsExportWithTradeModeBranchAndRfqTime()
        {
            Catcher<FMTS_AGRRT> results = new Catcher<FMTS_AGRRT>();
            Catcher<FMTS_TQROU> records = new Catcher<FMTS_TQROU>();
            string tradeId = QuotedRfq("1000000");
            Agree(tradeId);
            string dealId = results.Take(m => m.FMTSTRADE_ID == tradeId).TRADE_ID;

            string reqId = ReqIDGen.GenReqID();
            channel.SendDealListQuery(new FMTS_TQRIN { PUBLIC = new FMTS_TQRIN_PUBLIC { REQID = reqId, QURUSER = "trader01", QURUSERBRANCH = "0001", REQTIME = DateTime.Now }, PRIVATE = new FMTS_TQRIN_PRIVATE() });
            DealItem item = new DealItem();
            item.init(records.Take(m => m.PUBLIC.REQID == reqId).PRIVATE.TRADERECORDS.Single(r => r.DEALID == dealId));

            // The export leaves out an empty field, so each column must be filled to stay under its header.
            string file = Path.GetTempFileName();
            Assert.True(ExportExcelHandler.ExportExcel(file, new ObservableCollection<DealItem> { item }, 1));
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            string[] row = lines[1].Split(',').Select(f => f.Trim()).ToArray();
            Assert.Equal(lines[0].Split(',').Length, row.Length);
            Assert.Equal(new[] { "2", "0001" }, new[] { row[1], row[9] });
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", row[11]);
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
            // Its confirmation (TransactionConfirmationHandler.DoRequest) holds the far leg too.
            string sheet = new System.Net.Http.HttpClient().GetStringAsync(GalvaTix.Framework.Core.ConfigFactory.GetConfigManager().GetValue("BaseUrl")
                + "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=dealconfirmation.flowc&flowActionName=exportexcel&tradeId=" + cagou.TRADE_ID).Result;
            Assert.Contains("远端期限\t3M\r\n远端买卖方向\t卖出\r\n远端成交价格\t1.0871", sheet);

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
            Assert.True(decimal.Parse(quote.PUBLIC.PRICE2) > decimal.Parse(quote.PUBLIC.PRICE));
            // dealFmtsQuoou starts a countdown per quote and a deal stops only the last: one quote per RFQ.
            System.Threading.Thread.Sleep(3 * TradeServer.StandInServer.PushInterval);
            Assert.DoesNotContain(quotes.Received, m => m.PUBLIC.TRADEID == tradeId);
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

        private FMTS_CRFDT ComRfq(string lots)
        {
            Catcher<FMTS_CRFDT> prices = new Catcher<FMTS_CRFDT>();
            string reqId = ReqIDGen.GenReqID();
            channel.SendRfqRequest(new FMTS_CRFIN
            {
                PUBLIC = Util.GetCommonIn(reqId),
                PRIVATE = new CRFIN_PRIVATE { PRODUCTID = "222", PRODCODE = "CU", TRADEDIRT = "0", TRADENUM = lots, TENOR = "1M" }
            });
            return prices.Take(m => m.REQID == reqId);
        }

        private FMTS_CODOU ComDeal(Catcher<FMTS_CODOU> replies, string reqId, string operType)
        {
            channel.SendDealRequest(new FMTS_CODIN { PUBLIC = Util.GetCommonIn(reqId), PRIVATE = new FMTS_CODIN_PRIVATE { PRODUCTID = "222", OPERTYPE = operType } });
            return replies.Take(m => m.REQID == reqId);
        }

        /// <summary>
        /// A 2-lot buy order of CU as ComForwardOrderViewModel.SendRfq sends it; returns its trade id.
        /// </summary>
        private string PlaceOrder(Catcher<FMTS_21002> replies, string price)
        {
            string reqId = ReqIDGen.GenReqID();
            channel.SendRfqOrderRequest(new FMTS_21001
            {
                PUBLIC = Util.GetCommonIn(reqId),
                PRIVATE = new CRFOIN_PRIVATE
                {
                    PRODUCTID = "222", PRODCODE = "CU", COMCODE = "LME-CU", TRADEDIRT = "0", TRADENUM = "2", TRADERATIO = "25", DEALTAMT = "50", PRICE = price,
                    DEALSUM = (50 * decimal.Parse(price)).ToString(), TENOR = "1M", ORDERLIMITDT = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"), TRDTYPE = "3"
                }
            });
            FMTS_21002 reply = replies.Take(m => m.REQID == reqId);
            Assert.Equal("挂单未成交", reply.ORDERSTATUS);
            return reply.TRADEID;
        }

        private FMTS_21002 OrderAction(Catcher<FMTS_21002> replies, string tradeId, string operType)
        {
            channel.SendDealOrderRequest(new FMTS_21006 { PUBLIC = Util.GetCommonIn(ReqIDGen.GenReqID()), PRIVATE = new FMTS_21006_PRIVATE { PRODUCTID = "222", TRADEID = tradeId, OPERTYPE = operType } });
            return replies.Take(m => m.TRADEID == tradeId && m.OPERATIONFLAG == operType);
        }

        /// <summary>
        /// The active order list, as ComForwardTradeViewModel's query asks for it (QRYFLAG "0").
        /// </summary>
        private List<TRANSACTION> OpenOrders()
        {
            Catcher<FMTS_21005> pages = new Catcher<FMTS_21005>();
            FMTS_21004 query = new FMTS_21004 { PagedQueryPublic = Page(), PagedQueryPrivate = new FMTS_21004_PRIVATE { PRODUCTID = "222", QRYFLAG = "0" } };
            channel.SendOrderListRequest(query);
            return pages.Take(m => m.REQID == query.PagedQueryPublic.REQID).TRANSACTIONS;
        }

        private static PagedQueryRequestPublic Page()
        {
            return new PagedQueryRequestPublic { REQID = ReqIDGen.GenReqID(), USERID = "trader01", BRANCH = "0001" };
        }
    }
}
