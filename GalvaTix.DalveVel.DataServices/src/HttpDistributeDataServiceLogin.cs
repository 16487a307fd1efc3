/*
 * Handles login and password change by posting XML over HTTP to the configured BaseUrl plus the
 * servlet path, and passes each deserialized reply to a callback. Login moves the one
 * AglouAckEvent subscription to the new callback and builds a FMTS_AGLIN with a generated request
 * id and the encrypted password. On a reply with TS "1" it stores the session fields in
 * DataCenter, then publishes the reply. Transport or deserialization failures become a reply of
 * the expected type with TS "0" and the exception message, so the callback still gets a reply
 * object.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.DataServices
{
    /// <summary>
    /// 经HTTP(配置BaseUrl)与服务器交互的数据服务：应用登录与修改密码。
    /// 登录在插件创建之前进行，启动程序须先把它登记为登录服务(ILoginService)
    /// </summary>
    public class HttpDistributeDataServiceLogin : IDataService, ILoginService
    {
        /// <summary>
        /// 服务端请求地址(相对BaseUrl)，后接action参数
        /// </summary>
        public const string ServletUrl = "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=";

        /// <summary>
        /// 当前等待登录应答的回调
        /// </summary>
        private Action<FMTS_AGLOU> loginCallback;

        public string ID { get; set; }

        public PlugInInfo Info { get; set; }

        /// <summary>
        /// 登录应答回调的订阅
        /// </summary>
        public SubscriptionToken Token { get; set; }

        /// <summary>
        /// Empty because the service holds no connection: each request creates and disposes its own
        /// WebClient.
        /// </summary>
        public void Init()
        {
        }

        public void PublishData(object message)
        {
            DataCenter.Instance.PublishData(message);
        }

        /// <summary>
        /// 应用登录(FMTS_AGLIN→FMTS_AGLOU)。成功时写入DataCenter的用户数据，应答经AglouAckEvent交给回调
        /// </summary>
        public void Login(string userId, string password, Action<FMTS_AGLOU> callback)
        {
            AglouAckEvent ackEvent = EventAggregator.Instance.GetEvent<AglouAckEvent>();
            // Only the previous login callback is removed, so repeated Login calls leave one
            // subscriber, and an earlier callback does not receive later replies.
            if (loginCallback != null)
            {
                ackEvent.Unsubscribe(loginCallback);
            }
            loginCallback = callback;
            Token = ackEvent.Subscribe(callback);

            FMTS_AGLIN aglin = new FMTS_AGLIN()
            {
                _PUBLIC_LOGIN = new FMTS_PUBLIC_LOGIN()
                {
                    REQID = ReqIDGen.GenReqID(),
                    USERID = userId,
                    VERSION = ConfigFactory.GetConfigManager().GetValue("Version"),
                    REQTIME = DateTime.Now
                },
                _PRIVATE_LOGIN = new FMTS_PRIVATE_LOGIN()
                {
                    USERID = userId,
                    PASSWORD = DistributeDataServiceBase.EncryptPassword(password)
                }
            };
            // The failure reply copies the request's REQID and user with TS "0", so subscribers
            // can handle it the same way as a server-side rejection.
            Post("login.flowc&flowActionName=login", aglin,
                error => new FMTS_AGLOU() { _PUBLIC_LOGIN = new FMTS_PUBLIC_LOGIN() { REQID = aglin._PUBLIC_LOGIN.REQID, USERID = userId, TS = "0", ERRMSG = error.Message } },
                (FMTS_AGLOU aglou) =>
                {
                    // TS "1" marks success. A null _PUBLIC_LOGIN or any other TS skips the session
                    // data, but the reply is still published.
                    if (aglou._PUBLIC_LOGIN != null && aglou._PUBLIC_LOGIN.TS == "1")
                    {
                        SetLoginData(userId, password, aglou);
                    }
                    // Publishing comes after SetLoginData, so subscribers can already read the
                    // stored user fields.
                    ackEvent.Publish(aglou);
                });
        }

        /// <summary>
        /// 修改密码(FMTS_PSDIN→FMTS_PSDOU)
        /// </summary>
        public void SendChangePassword(FMTS_PSDIN req, Action<FMTS_PSDOU> callback)
        {
            // The reply goes straight to the callback, not through an event. req.PUBLIC is read
            // only if the request fails.
            Post("changepassword.flowc&flowActionName=changepassword", req,
                error => new FMTS_PSDOU() { REQID = req.PUBLIC.REQID, TS = "0", ERRMSG = error.Message },
                callback);
        }

        /// <summary>
        /// 写入登录用户的会话数据
        /// </summary>
        private void SetLoginData(string userId, string password, FMTS_AGLOU aglou)
        {
            FMTS_PUBLIC_LOGIN publicLogin = aglou._PUBLIC_LOGIN;
            // A missing private part is replaced by an empty one, so the lookups below yield null
            // and the fallbacks apply.
            FMTS_PRIVATE_LOGIN privateLogin = aglou._PRIVATE_LOGIN ?? new FMTS_PRIVATE_LOGIN();
            // 语言目录名(如zh-CN)；报文中的LOCALE形如ZH_CN
            string language = ConfigFactory.GetConfigManager().GetValue("DefaultLang") ?? "zh-CN";
            // For example, "zh-CN" becomes "ZH_CN". Each LOCALE is upper-cased before comparing,
            // so the server's casing does not matter.
            string locale = language.Replace('-', '_').ToUpper();
            USERNLS user = privateLogin.USERNLSGROUP == null ? null : privateLogin.USERNLSGROUP.FirstOrDefault(u => u.LOCALE.ToUpper() == locale);
            // A branch entry must match both the public BRANCH code and the locale. The first
            // match wins.
            BRANCHNLS branch = privateLogin.BRANCHNLSGROUP == null ? null : privateLogin.BRANCHNLSGROUP.FirstOrDefault(b => b.BRANCHID == publicLogin.BRANCH && b.LOCALE.ToUpper() == locale);

            DataCenter dataCenter = DataCenter.Instance;
            dataCenter.SetData("LoginUserID", userId);
            dataCenter.SetData("USERID", publicLogin.USERID);
            dataCenter.SetData("BRANCH", publicLogin.BRANCH);
            // Without a localized entry, the branch code is shown as the name. Likewise, USERNAME
            // falls back to the login id.
            dataCenter.SetData("BRANCHNAME", branch == null ? publicLogin.BRANCH : branch.BRANCHNAME);
            dataCenter.SetData("USERNAME", user == null ? userId : user.NAME);
            // This stores the password as typed, not the encrypted form sent in the request.
            dataCenter.SetData("PASSWORD", password);
            dataCenter.SetData("GROUPNAME", privateLogin.GROUPNAME);
            dataCenter.SetData("CURRENTLANGUAGE", language);
            dataCenter.SetData("SHORTLANGUAGE", locale);
            dataCenter.SetData("BRANCHNLSGROUP", privateLogin.BRANCHNLSGROUP);
            dataCenter.SetData("USERNLSGROUP", privateLogin.USERNLSGROUP);
        }

        /// <summary>
        /// 以XML POST请求，应答在发起线程的同步上下文(界面线程)中交给回调；请求失败时回调收到failed生成的应答
        /// </summary>
        private void Post<TReply>(string action, object request, Func<Exception, TReply> failed, Action<TReply> callback)
        {
            // ServletUrl has no leading slash, so BaseUrl needs a trailing one for the
            // concatenation to form a valid path.
            string url = ConfigFactory.GetConfigManager().GetValue("BaseUrl") + ServletUrl + action;
            string xml = XmlSerializerHelper.Serialize(request);
            // Only the logged copy is masked: the lazy match replaces everything between
            // "PASSWORD>" and the next "</". For example, <PASSWORD>abc</PASSWORD> is logged as
            // <PASSWORD>***</PASSWORD>, while the xml that is sent is unchanged.
            LogHelper.GetHttpLogger().Debug(string.Format("HTTP请求 {0}:{1}", url, Regex.Replace(xml, "PASSWORD>.*?</", "PASSWORD>***</")));

            WebClient client = new WebClient() { Encoding = Encoding.UTF8 };
            client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
            // The handler is attached before the upload starts, so the completion cannot be
            // missed.
            client.UploadStringCompleted += (sender, e) =>
            {
                TReply reply;
                try
                {
                    // 请求失败时读取Result会抛出异常
                    LogHelper.GetHttpLogger().Debug(string.Format("HTTP应答 {0}:{1}", url, e.Result));
                    reply = XmlSerializerHelper.DeserializeXmlString<TReply>(e.Result);
                }
                catch (Exception ex)
                {
                    // When the request itself failed, reading Result throws a wrapper, so e.Error
                    // gives the real cause. ex covers deserialization failures, where e.Error is
                    // null.
                    Exception error = e.Error ?? ex;
                    LogHelper.GetHttpLogger().Error(url, error);
                    reply = failed(error);
                }
                // The client is disposed before the callback runs, so a throwing callback cannot
                // leave it open.
                client.Dispose();
                callback(reply);
            };
            // This returns at once. The completion handler runs later, on the calling thread's
            // synchronization context.
            client.UploadStringAsync(new Uri(url), "POST", xml);
        }
    }
}
