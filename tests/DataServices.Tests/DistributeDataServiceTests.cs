using System;
using System.Collections.Concurrent;
using System.IO;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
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
        /// <summary>
        /// xUnit creates one fixture for the whole class, so the server, the login service and the
        /// data service are shared by every test.
        /// </summary>
        private readonly ServerFixture fixture;

        public DistributeDataServiceTests(ServerFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new class instance for each test, so the session is logged in again
            // before every test.
            fixture.LogIn();
        }

        [Fact]
        public void ApplicationLoginSetsTheSessionData()
        {
            // TS is "1" on success; the password test shows "0" for a refusal.
            FMTS_AGLOU reply = fixture.LogIn();

            Assert.Equal("1", reply._PUBLIC_LOGIN.TS);
            DataCenter dataCenter = DataCenter.Instance;
            Assert.Equal("trader01", dataCenter.GetData("USERID"));
            Assert.Equal("0001", dataCenter.GetData("BRANCH"));
            Assert.Equal("交易员一", dataCenter.GetData("USERNAME"));
            Assert.Equal("FX", dataCenter.GetData("GROUPNAME"));
            Assert.Equal("ZH_CN", dataCenter.GetData("SHORTLANGUAGE"));
            Assert.Equal("总行营业部", dataCenter.GetData("BRANCHNAME"));
            // The branch and user groups hold two entries each.
            Assert.Equal(2, fixture.DataService.BRANCHNLSGROUP.Count);
            Assert.Equal(2, fixture.DataService.USERNLSGROUP.Count);
        }

        [Fact]
        public void TraderInfoSavedForTheUserIsReadAtTheNextStart()
        {
            DistributeDataService service = fixture.DataService;
            service.UserInfo.TraderId = "T001";
            service.UserInfo.TraderName = "张三";
            // The user collection is written to the service's own file, so a new service's Init
            // must read that trader back.
            XmlSerializerHelper.Serialize(service.UserCollection, service.userFilePath);

            DistributeDataService next = new DistributeDataService();
            next.Init();

            Assert.Equal("T001", next.UserInfo.TraderId);
            Assert.Equal("张三", next.UserInfo.TraderName);
        }

        [Fact]
        public void ChannelConnectsAndLogsIn()
        {
            // The subscription is made before connecting so the login event cannot arrive before
            // anyone is watching.
            BlockingCollection<QuoteServerReConnected> connected = Watch<QuoteServerReConnectedEvent, QuoteServerReConnected>(e => e.TEMPLATEID == "T-login");
            FXDistributeDataService_Quote channel = fixture.Channel("T-login");
            try
            {
                channel.ConnectChannel();
                channel.LoginChannel("203", "1");

                Assert.True(channel.State.ISCONNECTED);
                QuoteServerReConnected e;
                // The first login is flagged IsQuoteFirstLogin; the reconnect test looks only for
                // events where it is false.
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
            // The channel login uses the session's PASSWORD, so a wrong value there must bring
            // back the server's LOGIN-001 error and leave the channel disconnected.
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
                // Putting the password back matters because the DataCenter is shared by later
                // tests.
                DataCenter.Instance.SetData("PASSWORD", "123456");
                channel.CloseChannel();
            }
        }

        [Fact]
        public void ParametersReplyReachesASubscribedDataManager()
        {
            // The catcher subscribes in its constructor, before the request goes out, so the reply
            // cannot be missed.
            Catcher<FMTS_PAROU> dataManager = new Catcher<FMTS_PAROU>();
            FXDistributeDataService_Quote channel = Open("T-parameters");
            try
            {
                // A fresh request id picks out this reply from any other FMTS_PAROU the framework
                // delivers.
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
                // Every product must split into exactly two deal currencies and also appear in
                // DCCURRINFOGROUP.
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
        public void DroppedLinkPublishesTheDisconnectAndTheReconnectLogsInAgain()
        {
            BlockingCollection<QuoteServerDisconnected> disconnected = Watch<QuoteServerDisconnectedEvent, QuoteServerDisconnected>(e => e.TEMPLATEID == "T-drop");
            BlockingCollection<QuoteServerReConnected> reconnected = Watch<QuoteServerReConnectedEvent, QuoteServerReConnected>(e => e.TEMPLATEID == "T-drop" && !e.IsQuoteFirstLogin);
            FXDistributeDataService_Quote channel = Open("T-drop");
            try
            {
                // The server drops its side of the link; with ReconnectInterval 1 and ReconnDelay
                // 3 set by the fixture, both events should arrive well within the 15-second wait.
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
            // This test uses its own server so that stopping it leaves the fixture's server
            // running for the other tests.
            BlockingCollection<QuoteServerReConnectedFailed> failed = Watch<QuoteServerReConnectedFailedEvent, QuoteServerReConnectedFailed>(e => e.TEMPLATEID == "T-gone");
            int port = LoopbackServer.FreePortPair();
            StandInServer server = new StandInServer(port);
            server.Start();
            FXDistributeDataService_Quote channel = new FXDistributeDataService_Quote("127.0.0.1", port, "T-gone", "203", "1", "FX");
            channel.ConnectChannel();
            channel.LoginChannel("203", "1");

            // Once the server is stopped every reconnect attempt fails, and the channel finally
            // publishes the failed event and stays disconnected.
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
            // The order matters: the first call changes trader02's password away from 654321, so
            // the second call, which still gives 654321 as the old password, is refused with the
            // wrong-old-password message.
            fixture.Login.SendChangePassword(ChangePassword("654321", "abc123"), replies.Add);
            Assert.True(replies.TryTake(out changed, ServerFixture.Wait));
            fixture.Login.SendChangePassword(ChangePassword("654321", "xyz789"), replies.Add);
            Assert.True(replies.TryTake(out refused, ServerFixture.Wait));
            Assert.Equal("1", changed.TS);
            Assert.Equal("0", refused.TS);
            Assert.Equal("原密码错误", refused.ERRMSG);
        }

        [Fact]
        public void TradeParameterKeepAliveAsksTheServerToKeepTheLoggedInUsersSession()
        {
            // The trade-parameter window's RequestHandler, after the log-in; the stand-in logs each request on standard output.
            StringWriter log = new StringWriter();
            // The writer is wrapped as synchronized because the server may write to the console
            // from other threads; the original writer is restored in finally.
            TextWriter console = Console.Out;
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                new RequestHandler().DoRequest();
            }
            finally
            {
                Console.SetOut(console);
            }

            // The keep-alive URL carries the logged-in user's id, trader01.
            Assert.Contains("HTTP GET /servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=sessionkeep.flowc&flowActionName=keepsession&userId=trader01", log.ToString());
        }

        /// <summary>
        /// REQTIME uses DateTime.Now in the current culture's default format.
        /// </summary>
        private static FMTS_PSDIN ChangePassword(string oldPassword, string newPassword)
        {
            return new FMTS_PSDIN
            {
                PUBLIC = new FMTS_PSDIN_PUBLIC { REQID = ReqIDGen.GenReqID(), USERID = "trader02", REQTIME = DateTime.Now.ToString() },
                PRIVATE = new FMTS_PSDIN_PRIVATE { USERID = "trader02", OLDPASSWORD = oldPassword, NEWPASSWORD = newPassword }
            };
        }

        /// <summary>
        /// Gives a channel that is connected and logged in for the given template id.
        /// </summary>
        private FXDistributeDataService_Quote Open(string templateId)
        {
            FXDistributeDataService_Quote channel = fixture.Channel(templateId);
            channel.ConnectChannel();
            channel.LoginChannel("203", "1");
            return channel;
        }

        /// <summary>
        /// Subscribes a filter to the event and returns a queue of the matching payloads, which
        /// tests then wait on with TryTake. The subscription is never removed, so matches are made
        /// on the template id.
        /// </summary>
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
