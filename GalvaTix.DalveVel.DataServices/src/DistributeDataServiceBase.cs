/*
 * Manages one reconnecting socket connection to a trade server. ConnectChannel opens it,
 * LoginChannel sends the login and blocks until the reply, a timeout or a cancellation, and the
 * Send* methods push typed request messages through Send. Incoming traffic arrives through the
 * IHandler callbacks: heartbeats are dropped, the login reply wakes the waiting LoginChannel, and
 * everything else goes to DistributeDataService for publishing. When the session drops outside
 * CloseChannel, a give-up timer starts; a reconnect stops it and, for a channel that had logged
 * in, repeats the login on a pool thread, while a timer that fires first closes the channel and
 * raises a reconnect-failed event.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.Framework.Communication;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.PlugInFramework.Core;
using TaskScheduler = GalvaTix.Framework.Core.TaskScheduler;

namespace GalvaTix.DalveVel.DataServices
{
    /// <summary>
    /// 与一台交易服务器之间的一条通道：连接、心跳、登录、断线重连，收到的报文交给框架分发
    /// </summary>
    public abstract class DistributeDataServiceBase : IHandler
    {
        /// <summary>
        /// 带断线重连的连接器
        /// </summary>
        private SocketConnectorProxy connector;

        private string ip;
        private int port;
        private string templateId;
        private string prod;
        private string tradeType;
        private string groupName;

        /// <summary>
        /// 登录应答到达的信号
        /// </summary>
        private AutoResetEvent loginSignal = new AutoResetEvent(false);
        /// <summary>
        /// Written by the receive callback just before loginSignal is set; LoginChannel reads it
        /// after the wait.
        /// </summary>
        private FMTS_ALNOU loginReply;

        /// <summary>
        /// 是否登录成功过(之后断线重连时需重新登录)
        /// </summary>
        private bool isLogined;

        /// <summary>
        /// 主动关闭通道时为true，此时的断开不作为断线处理
        /// </summary>
        private bool isClosing;

        /// <summary>
        /// 重连超过ReconnDelay秒仍未成功时放弃重连
        /// </summary>
        private TaskScheduler reconnectFailedScheduler = new TaskScheduler();

        protected DistributeDataServiceBase(string ip, int port, string templateId, string prod, string tradeType, string groupName)
        {
            this.ip = ip;
            this.port = port;
            this.templateId = templateId;
            this.prod = prod;
            this.tradeType = tradeType;
            this.groupName = groupName;
            State = new ChannelState();

            // The codec is built from the assembly holding the FMTS_ message types, and this
            // instance receives all session callbacks through IHandler.
            connector = new SocketConnectorProxy(new SocketConnector(new XmlCodec(typeof(FMTS_ALNIN).Assembly), this));
            // Both settings are in seconds, defaulting to 10 and 30; Timeout also bounds how long
            // LoginChannel waits for a reply.
            connector.ReconnectPeriod = TimeSpan.FromSeconds(GetSetting("ReconnectInterval", 10));
            connector.Timeout = TimeSpan.FromSeconds(GetSetting("HeartBeatNoMessageInterval", 30));
            connector.Reconnected += OnReconnected;
            // 关闭交易界面时取消：不再重连
            State.CancellationTokenSource.Token.Register(() => connector.IsAutoReconnect = false);
        }

        /// <summary>
        /// 通道状态
        /// </summary>
        public ChannelState State { get; private set; }

        #region 通道
        /// <summary>
        /// 连接服务器，并按HeartBeatInterval(秒)开始发送心跳
        /// </summary>
        public void ConnectChannel()
        {
            // Read on every ConnectChannel call, so a changed HeartBeatInterval setting applies
            // from the next connect.
            connector.HeartBeatInterval = TimeSpan.FromSeconds(GetSetting("HeartBeatInterval", 10));
            connector.Connect(IPAddress.Parse(ip), port);
        }

        /// <summary>
        /// 发送登录请求(FMTS_ALNIN)并等待应答(FMTS_ALNOU)；登录被拒绝、超时或被取消时抛出异常
        /// </summary>
        /// <param name="prod">产品</param>
        /// <param name="tradeType">交易类型</param>
        public void LoginChannel(string prod, string tradeType)
        {
            // Stored so that OnReconnected logs in again with the same product and trade type.
            this.prod = prod;
            this.tradeType = tradeType;
            DataCenter dataCenter = DataCenter.Instance;
            string userId = Convert.ToString(dataCenter.GetData("USERID"));
            FMTS_ALNIN alnin = new FMTS_ALNIN()
            {
                _PUBLIC_LOGIN = new FMTS_PUBLIC_LOGIN()
                {
                    REQID = ReqIDGen.GenReqID(),
                    USERID = userId,
                    BRANCH = Convert.ToString(dataCenter.GetData("BRANCH")),
                    PROD = prod,
                    TRADETYPE = tradeType,
                    VERSION = ConfigFactory.GetConfigManager().GetValue("Version"),
                    LOCALE = Convert.ToString(dataCenter.GetData("SHORTLANGUAGE")),
                    REQTIME = DateTime.Now
                },
                _PRIVATE_LOGIN = new FMTS_PRIVATE_LOGIN()
                {
                    USERID = userId,
                    PASSWORD = EncryptPassword(Convert.ToString(dataCenter.GetData("PASSWORD"))),
                    GROUPNAME = groupName
                }
            };

            // Reset before sending so a signal or reply left over from an earlier attempt cannot
            // satisfy this wait.
            loginSignal.Reset();
            loginReply = null;
            Send(alnin);
            // WaitAny returns 0 when the login reply arrives, 1 when the token is cancelled, or
            // WaitTimeout after connector.Timeout (30 s by default); if both handles are set, the
            // lower index 0 wins.
            int signaled = WaitHandle.WaitAny(new WaitHandle[] { loginSignal, State.CancellationTokenSource.Token.WaitHandle }, connector.Timeout.Value);
            if (signaled == 1)
            {
                throw new OperationCanceledException("Login canceled.");
            }
            if (signaled == WaitHandle.WaitTimeout || loginReply == null)
            {
                throw new TimeoutException("Timeout for logining");
            }
            FMTS_PUBLIC_LOGIN reply = loginReply._PUBLIC_LOGIN;
            // A reply without a public part is treated as a refusal, as is any TS other than "1".
            if (reply == null || reply.TS != "1")
            {
                throw new InvalidOperationException(reply == null ? "Login refused." : string.Format("Login refused: {0} {1}", reply.ERRCODE, reply.ERRMSG));
            }

            // True only for the first successful login of this instance; later logins come from
            // reconnects.
            bool isFirstLogin = !isLogined;
            isLogined = true;
            State.ISCONNECTED = true;
            LogHelper.GetReconnectionLogger().Info(string.Format("通道登录成功：TEMPLATEID={0},IP={1},PORT={2}", templateId, ip, port));
            EventAggregator.Instance.GetEvent<QuoteServerConnectedEvent>().Publish(new QuoteServerConnected() { TEMPLATEID = templateId });
            // 首次登录同样发布，界面据此发送参数请求(FMTS_PARIN)
            EventAggregator.Instance.GetEvent<QuoteServerReConnectedEvent>().Publish(new QuoteServerReConnected() { TEMPLATEID = templateId, IsQuoteFirstLogin = isFirstLogin });
        }

        /// <summary>
        /// 退出登录(FMTS_10003)
        /// </summary>
        public void Logout()
        {
            Send(new FMTS_10003()
            {
                REQID = ReqIDGen.GenReqID(),
                USERID = Convert.ToString(DataCenter.Instance.GetData("USERID")),
                BRANCHID = Convert.ToString(DataCenter.Instance.GetData("BRANCH")),
                REQTIME = DateTime.Now
            });
        }

        /// <summary>
        /// 关闭通道，不再重连
        /// </summary>
        public void CloseChannel()
        {
            isClosing = true;
            State.ISCONNECTED = false;
            // isClosing is set first so that the session close caused by connector.Close() is not
            // handled as a disconnect, and OnReconnectFailed returns early.
            connector.IsAutoReconnect = false;
            // Stops any give-up timer started by OnDisconnected.
            reconnectFailedScheduler.Stop();
            connector.Close();
        }
        #endregion

        #region 请求
        /// <summary>
        /// 参数查询
        /// </summary>
        public void GetParameters(FMTS_PARIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 保价订阅
        /// </summary>
        public void SubscribeQuote(FMTS_SUBIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 行情订阅
        /// </summary>
        public void SubscribeQuote(FMTS_SQTIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 取消保价订阅
        /// </summary>
        public void UnsubscribeQuote(FMTS_CANFI request)
        {
            Send(request);
        }

        /// <summary>
        /// 取消行情订阅
        /// </summary>
        public void UnsubscribeQuote(FMTS_CQTIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 保价成交
        /// </summary>
        public void QuoteTradeSwitch(FMTS_CLIIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 起息日查询
        /// </summary>
        public void SendRequestForVauleTradeDate(FMTS_VALIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 交易校验
        /// </summary>
        public void SendRequestForTradeValid(FMTS_10010 request)
        {
            Send(request);
        }

        /// <summary>
        /// 询价
        /// </summary>
        public void SendRequestForQuote(FMTS_TRDIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 接受或拒绝报价
        /// </summary>
        public void SendAgreementRequest(FMTS_AGRIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 保价下单
        /// </summary>
        public void SendOrderRequest(FMTS_CAGIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 超限报价授权
        /// </summary>
        public void SendAuthRequest(FMTS_AUTIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 询价挂单授权/复核
        /// </summary>
        public void SendInquiryAuthRequest(FMTS_90010 request)
        {
            Send(request);
        }

        /// <summary>
        /// 询价挂单
        /// </summary>
        public void SendRequestForTradeMsg(FMTS_10020 request)
        {
            Send(request);
        }

        /// <summary>
        /// 询价挂单撤销/确认成交
        /// </summary>
        public void SendRequestForCancelMsg(FMTS_10030 request)
        {
            Send(request);
        }

        /// <summary>
        /// 分页查询(报文类型取请求的实际类型)
        /// </summary>
        public void SendRequestForQueryMsg(PagedQueryRequest request)
        {
            Send(request);
        }

        /// <summary>
        /// 可疑挂单状态查询
        /// </summary>
        public void SendFxSuspectedStatusQueryRequest(FMTS_10060 request)
        {
            Send(request);
        }

        /// <summary>
        /// 询价记录查询
        /// </summary>
        public void SendOrderListQuery(FMTS_OQRIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 成交查询
        /// </summary>
        public void SendDealListQuery(FMTS_TQRIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 交易明细查询
        /// </summary>
        public void TradeQuery(FMTS_10019 request)
        {
            Send(request);
        }

        /// <summary>
        /// 商品信息查询
        /// </summary>
        public void SendProdInfo(FMTS_PDQIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 商品询价
        /// </summary>
        public void SendRfqRequest(FMTS_CRFIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 商品成交或拒绝
        /// </summary>
        public void SendDealRequest(FMTS_CODIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 商品挂单
        /// </summary>
        public void SendRfqOrderRequest(FMTS_21001 request)
        {
            Send(request);
        }

        /// <summary>
        /// 商品挂单成交或撤销
        /// </summary>
        public void SendDealOrderRequest(FMTS_21006 request)
        {
            Send(request);
        }

        /// <summary>
        /// 商品挂单列表查询
        /// </summary>
        public void SendOrderListRequest(FMTS_21004 request)
        {
            Send(request);
        }

        /// <summary>
        /// 商品疑单状态查询
        /// </summary>
        public void SendComSuspectedStatusQueryRequest(FMTS_TIQIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 可提前终止成交查询
        /// </summary>
        public void SendTerminationQuery(FMTS_EDQIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 提前终止申请
        /// </summary>
        public void SendTerminationRequest(FMTS_ENDIN request)
        {
            Send(request);
        }

        /// <summary>
        /// 发送报文，操作类型为报文类名去掉"FMTS_"(如FMTS_PARIN为PARIN)
        /// </summary>
        protected bool Send(object message)
        {
            // The operation name passed to the connector is taken from the message's runtime type,
            // so a subclass instance is sent under its own type name.
            bool sent = connector.Send(message, message.GetType().Name.Substring(5));
            // A false result is logged and returned; the public Send* wrappers discard it.
            if (!sent)
            {
                LogHelper.GetCommunicationLogger().Warn(string.Format("通道未连接，{0}未发送：TEMPLATEID={1}", message.GetType().Name, templateId));
            }
            return sent;
        }
        #endregion

        #region 断线重连
        private void OnReconnected(object sender, GenericEventArgs<IoSession> e)
        {
            // A successful reconnect cancels the give-up timer started by OnDisconnected.
            reconnectFailedScheduler.Stop();
            // A channel that never logged in is reconnected but not logged in automatically.
            if (!isLogined)
            {
                return;
            }
            // 在连接线程之外重新登录，登录应答由接收线程送达
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    LoginChannel(prod, tradeType);
                }
                catch (Exception ex)
                {
                    LogHelper.GetReconnectionLogger().Error("重连后登录失败", ex);
                    OnReconnectFailed();
                }
            });
        }

        private void OnReconnectFailed()
        {
            // After CloseChannel has run, isClosing stays true, so a later timer tick or failed
            // login publishes nothing and the failure event is raised at most once.
            if (isClosing)
            {
                return;
            }
            // The channel is closed before the event is published, so handlers of the event see a
            // channel that no longer reconnects.
            CloseChannel();
            EventAggregator.Instance.GetEvent<QuoteServerReConnectedFailedEvent>().Publish(new QuoteServerReConnectedFailed() { TEMPLATEID = templateId });
        }

        private void OnDisconnected()
        {
            State.ISCONNECTED = false;
            LogHelper.GetReconnectionLogger().Info(string.Format("通道断开：TEMPLATEID={0},IP={1},PORT={2}", templateId, ip, port));
            EventAggregator.Instance.GetEvent<QuoteServerDisconnectedEvent>().Publish(new QuoteServerDisconnected() { TEMPLATEID = templateId });
            // ReconnDelay is in seconds, default 60, and is converted to milliseconds (60 becomes
            // 60000); if no reconnect happens within that time, OnReconnectFailed closes the
            // channel.
            reconnectFailedScheduler.Schedule(TimeSpan.FromSeconds(GetSetting("ReconnDelay", 60)).TotalMilliseconds, new Action(OnReconnectFailed));
        }
        #endregion

        #region IHandler
        void IHandler.OnSessionOpened(IoSession session)
        {
        }

        void IHandler.OnSessionClosed(IoSession session)
        {
            // Only an unexpected close counts as a disconnect; closes from CloseChannel are
            // ignored.
            if (!isClosing)
            {
                OnDisconnected();
            }
        }

        void IHandler.OnMessageReceived(IoSession session, object message)
        {
            // Heartbeats and FMTS_00001 only keep the session alive and are not published.
            if (message is KernelHeartBeat || message is FMTS_00001)
            {
                return;
            }
            if (message is FMTS_ALNOU)
            {
                // The reply is stored before the signal is set, so the thread woken in
                // LoginChannel already sees it.
                loginReply = (FMTS_ALNOU)message;
                loginSignal.Set();
                return;
            }
            // Every other message, including replies to the Send* requests, goes through the
            // DistributeDataService registered in DataCenter.
            DataCenter.Instance.GetDataService<DistributeDataService>().PublishData(message);
        }

        void IHandler.OnMessageSent(IoSession session, object message)
        {
        }

        void IHandler.OnExceptionCaught(IoSession session, Exception exception)
        {
            LogHelper.GetCommunicationLogger().Error(string.Format("通道异常：TEMPLATEID={0}", templateId), exception);
        }

        void IDisposable.Dispose()
        {
        }
        #endregion

        /// <summary>
        /// 读取整数配置(秒)，未配置时取默认值
        /// </summary>
        private static int GetSetting(string key, int defaultValue)
        {
            int value;
            // A missing or non-numeric value gives the default; e.g. "15" yields 15 and "abc"
            // yields defaultValue.
            return int.TryParse(ConfigFactory.GetConfigManager().GetValue(key), out value) ? value : defaultValue;
        }

        /// <summary>
        /// 配置CryptographyMethod为MD5时，密码以MD5大写十六进制发送
        /// </summary>
        internal static string EncryptPassword(string password)
        {
            // Any other value, including a missing setting, sends the password unchanged.
            if (ConfigFactory.GetConfigManager().GetValue("CryptographyMethod") != "MD5")
            {
                return password;
            }
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder builder = new StringBuilder();
                // The password is hashed as UTF-8 bytes; MD5 gives 16 bytes, which become 32 hex
                // characters.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(password)))
                {
                    // "X2" pads to two uppercase digits, e.g. byte 10 becomes "0A".
                    builder.Append(b.ToString("X2"));
                }
                return builder.ToString();
            }
        }
    }
}
