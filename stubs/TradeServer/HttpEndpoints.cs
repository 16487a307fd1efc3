// Stand-in for the trading server's web side (not part of the product): login, password change,
// session keep-alive, deal confirmation, update check and update download, and the trade-parameter
// page, on 127.0.0.1 only.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Core;

namespace TradeServer
{
    internal class HttpEndpoints
    {
        /// <summary>
        /// The servlet every request of the client goes to (relative to BaseUrl), with an action.
        /// </summary>
        public const string ServletPath = "/servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet";

        /// <summary>
        /// Path of the update package (the client's UpdateSoftIP setting).
        /// </summary>
        public const string UpdatePath = "/update/DalveVel.zip";

        /// <summary>
        /// Path of the trade-parameter page (relative to BaseUrl, 011 WebBrowserWindow).
        /// </summary>
        public const string LogonPath = "/logon.jsp";

        private readonly Tables tables;
        private readonly int socketPort;
        private readonly Action<string> loggedIn;
        private readonly HttpListener listener = new HttpListener();
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> loggedInUsers = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();
        private Thread thread;

        /// <param name="loggedIn">told the user id of each successful log-in</param>
        public HttpEndpoints(Tables tables, int port, int socketPort, Action<string> loggedIn)
        {
            this.tables = tables;
            this.socketPort = socketPort;
            this.loggedIn = loggedIn;
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>
        /// Answers requests until the listener is stopped.
        /// </summary>
        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    StandInServer.Log("HTTP {0}: {1}", context.Request.Url, ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            StandInServer.Log("HTTP {0} {1}", request.HttpMethod, request.Url.PathAndQuery);
            if (request.Url.AbsolutePath == UpdatePath)
            {
                // The setup.zip made by DalveVel.Package in the server's working folder; without one, 404.
                if (File.Exists("setup.zip"))
                {
                    Send(context, "application/zip", File.ReadAllBytes("setup.zip"));
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            if (request.Url.AbsolutePath == LogonPath)
            {
                // The client posts the credentials as a form (011 WebBrowserWindow).
                System.Collections.Specialized.NameValueCollection form = System.Web.HttpUtility.ParseQueryString(body);
                Send(context, "text/html", TradeParameterPage(tables.CheckUser(form["user"], form["password"])));
                return;
            }
            if (request.Url.AbsolutePath != ServletPath)
            {
                context.Response.StatusCode = 404;
                return;
            }
            switch (request.QueryString["action"])
            {
                case "login.flowc":
                    Send(context, "text/xml", XmlSerializerHelper.Serialize(Login(XmlSerializerHelper.DeserializeXmlString<FMTS_AGLIN>(body))));
                    break;
                case "changepassword.flowc":
                    Send(context, "text/xml", XmlSerializerHelper.Serialize(ChangePassword(XmlSerializerHelper.DeserializeXmlString<FMTS_PSDIN>(body))));
                    break;
                case "sessionkeep.flowc":
                    string userId = request.QueryString["userId"] ?? "";
                    if (loggedInUsers.ContainsKey(userId))
                    {
                        Send(context, "text/plain", "OK " + userId);
                    }
                    else
                    {
                        context.Response.StatusCode = 403;
                    }
                    break;
                case "updatecheck.flowc":
                    string version = PackageVersion();
                    if (version == null)
                    {
                        context.Response.StatusCode = 404;
                        break;
                    }
                    Send(context, "text/xml", "<UPDATEINFO><TS>1</TS><VERSION>" + version + "</VERSION></UPDATEINFO>");
                    break;
                case "dealconfirmation.flowc":
                    Confirmation(context, RecordKind.Deal, request.QueryString["tradeId"]);
                    break;
                case "comdealconfirmation.flowc":
                    Confirmation(context, RecordKind.ComDeal, request.QueryString["tradeId"]);
                    break;
                case "comterminalconfirmation.flowc":
                    Confirmation(context, RecordKind.Termination, request.QueryString["APPLYID"]);
                    break;
                default:
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        private FMTS_AGLOU Login(FMTS_AGLIN aglin)
        {
            FMTS_PRIVATE_LOGIN request = aglin._PRIVATE_LOGIN ?? new FMTS_PRIVATE_LOGIN();
            FMTS_AGLOU aglou = Wire.Reply<FMTS_AGLOU>(aglin);
            User user = tables.CheckUser(request.USERID, request.PASSWORD);
            if (user == null)
            {
                return Wire.Fail(aglou, "LOGIN-001", "用户名或密码错误");
            }
            aglou._PUBLIC_LOGIN.BRANCH = user.Branch;
            aglou._PRIVATE_LOGIN = Tables.LoginPrivate(user, null, socketPort);
            loggedIn(user.UserId);
            loggedInUsers[user.UserId] = true;
            return aglou;
        }

        private FMTS_PSDOU ChangePassword(FMTS_PSDIN psdin)
        {
            FMTS_PSDOU psdou = Wire.Reply<FMTS_PSDOU>(psdin);
            if (!tables.ChangePassword(psdin.PRIVATE.USERID, psdin.PRIVATE.OLDPASSWORD, psdin.PRIVATE.NEWPASSWORD))
            {
                return Wire.Fail(psdou, "PWD-001", "原密码错误");
            }
            return psdou;
        }

        /// <summary>
        /// The confirmation of a deal or termination of this run, as a tab-separated sheet, which
        /// spreadsheet programs open as .xls; 404 for an unknown id.
        /// </summary>
        private void Confirmation(HttpListenerContext context, RecordKind kind, string tradeId)
        {
            Record deal = tables.Find(kind, r => r.TradeId == tradeId);
            if (deal == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            if (kind == RecordKind.Termination)
            {
                Send(context, "application/vnd.ms-excel", string.Format("提前终止交易证实书\r\n终止编号\t{0}\r\n终止日期\t{1}\r\n终止生效日\t{2}\r\n商品\t{3}\r\n终止笔数\t{4}\r\n清算损益\t{5}\r\n币种\t{6}\r\n",
                    deal.TradeId, deal.TradeDate, deal.ValueDate, deal.Pair, deal.Amount, deal.Rate, deal.Ccy));
                return;
            }
            // The client's direction "0" is buy.
            Send(context, "application/vnd.ms-excel", string.Format("交易证实书\r\n交易编号\t{0}\r\n交易日期\t{1}\r\n起息日\t{2}\r\n{3}\t{4}\r\n期限\t{5}\r\n买卖方向\t{6}\r\n币种\t{7}\r\n{8}\t{9}\r\n成交价格\t{10}\r\n",
                deal.TradeId, deal.TradeDate, deal.ValueDate, kind == RecordKind.Deal ? "货币对" : "商品", deal.Pair, deal.Tenor, deal.Direction == "0" ? "买入" : "卖出",
                deal.Ccy, kind == RecordKind.Deal ? "交易金额" : "交易数量", deal.Amount, deal.Rate)
                + (deal.Rate2 == null ? "" : string.Format("远端起息日\t{0}\r\n远端期限\t{1}\r\n远端买卖方向\t{2}\r\n远端成交价格\t{3}\r\n", deal.ValueDate2, deal.Tenor2, deal.Direction2 == "0" ? "买入" : "卖出", deal.Rate2)));
        }

        /// <summary>
        /// The trade-parameter page of a user: who they are and, for each product, what the parameters
        /// reply holds; an error page for a wrong user or password.
        /// </summary>
        private static string TradeParameterPage(User user)
        {
            if (user == null)
            {
                return "<html><head><title>交易参数</title></head><body><p>用户名或密码错误</p></body></html>";
            }
            StringBuilder page = new StringBuilder("<html><head><title>交易参数</title></head><body>");
            page.AppendFormat("<h3>{0} {1} {2} {3}</h3>", user.UserId, user.NameZh, user.BranchZh, user.GroupName);
            page.Append("<table border=\"1\"><tr><th>产品</th><th>品种</th><th>交易方式</th><th>报价单位</th><th>交易对手</th><th>期限</th></tr>");
            foreach (string prod in Tables.Products.SelectMany(p => p.Prods).Concat(Tables.CommodityProds).Distinct().OrderBy(p => p))
            {
                foreach (PRODUCTNAME product in StandInServer.ParametersOf(prod).PRODUCTNAMES)
                {
                    page.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>",
                        prod, product.NAME, product.TRADE_MODE, product.QuoteUnit, product.TARGET, string.Join(" ", product.TENORS.Select(t => t.NAME)));
                }
            }
            return page.Append("</table></body></html>").ToString();
        }

        /// <summary>
        /// The Version appSetting of DalveVel.exe.config in the served setup.zip; null when there is none.
        /// </summary>
        private static string PackageVersion()
        {
            if (File.Exists("setup.zip"))
            {
                using (ZipArchive zip = ZipFile.OpenRead("setup.zip"))
                {
                    ZipArchiveEntry config = zip.GetEntry("DalveVel.exe.config");
                    if (config != null)
                    {
                        using (Stream stream = config.Open())
                        {
                            XElement version = XDocument.Load(stream).Root.Elements("appSettings").Elements("add").FirstOrDefault(add => (string)add.Attribute("key") == "Version");
                            if (version != null)
                            {
                                return (string)version.Attribute("value");
                            }
                        }
                    }
                }
            }
            return null;
        }

        private static void Send(HttpListenerContext context, string contentType, string text)
        {
            Send(context, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Send(HttpListenerContext context, string contentType, byte[] content)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = content.Length;
            context.Response.OutputStream.Write(content, 0, content.Length);
        }
    }
}
