using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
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
                Assert.Contains(parou.PAROU_PRIVATE.PRODUCTNAMES, p => p.NAME == "EUR/USD");
            }
            finally
            {
                channel.CloseChannel();
            }
        }

        [Fact]
        public void SubscriptionPushesStopAfterUnsubscribing()
        {
            Catcher<FMTS_QTRFS> quotes = new Catcher<FMTS_QTRFS>();
            Catcher<FMTS_CQTOU> unsubscribed = new Catcher<FMTS_CQTOU>();
            FXDistributeDataService_Quote channel = Open("T-quotes");
            try
            {
                List<CURRPAIR> pairs = new List<CURRPAIR> { new CURRPAIR { SHORTNAME = "USD/CNY" } };
                channel.SubscribeQuote(new FMTS_SQTIN { REQID = ReqIDGen.GenReqID(), CURRPAIRLIST = pairs });
                quotes.Take(q => q.CURRPAIR == "USD/CNY");
                quotes.Take(q => q.CURRPAIR == "USD/CNY");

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
        public void TradeDetailQueryAnswersThePageAskedFor()
        {
            Catcher<FMTS_CAGOU> deals = new Catcher<FMTS_CAGOU>();
            Catcher<FMTS_10019_RES> pages = new Catcher<FMTS_10019_RES>();
            FXDistributeDataService_Quote channel = Open("T-trade-query");
            try
            {
                foreach (string amount in new[] { "100", "200", "300" })
                {
                    string dealReqId = ReqIDGen.GenReqID();
                    channel.SendOrderRequest(new FMTS_CAGIN
                    {
                        PUBLIC = new FMTS_CAGIN_PUBLIC { REQID = dealReqId, QURUSER = "trader01", QURUSERBRANCH = "0001" },
                        PRIVATE = new FMTS_CAGIN_PRIVATE { PRODUCTID = "203", CURRPAIR = "EUR/USD", TENOR = "SPOT", DIRECTION = "0", DEALCCY = "EUR", DEALAMT = amount, PRICE = "1.0850" }
                    });
                    deals.Take(m => m.REQID == dealReqId);
                }

                string reqId = ReqIDGen.GenReqID();
                channel.TradeQuery(new FMTS_10019 { REQID = reqId, QURUSER = "trader01", PROD = "203", QRYBEGINPOS = "2", QRYNUMS = "2" });

                FMTS_10019_RES page = pages.Take(m => m.REQID == reqId);
                Assert.Equal("3", page.TOTALNUM);
                Assert.Equal(new[] { "200", "100" }, page.ORDERS.Select(o => o.ORDERQTY));
                Assert.All(page.ORDERS, o => Assert.Equal("EUR/USD", o.CCYPAIR));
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
