// Stand-in for the trading server's web side (not part of the product): login, password change,
// session keep-alive, deal confirmation, update check and update download, on 127.0.0.1 only.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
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
        /// Path of the update package (the client's UpdateSoftIp setting).
        /// </summary>
        public const string UpdatePath = "/update/DalveVel.zip";

        /// <summary>
        /// Version the update check reports.
        /// </summary>
        public const string Version = "1.0.0.0";

        private readonly Tables tables;
        private readonly int socketPort;
        private readonly Action<string> loggedIn;
        private readonly HttpListener listener = new HttpListener();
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
                Send(context, "application/zip", UpdatePackage());
                return;
            }
            if (request.Url.AbsolutePath != ServletPath)
            {
                context.Response.StatusCode = 404;
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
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
                    Send(context, "text/plain", "OK " + request.QueryString["userId"]);
                    break;
                case "updatecheck.flowc":
                    Send(context, "text/xml", "<UPDATEINFO><TS>1</TS><VERSION>" + Version + "</VERSION></UPDATEINFO>");
                    break;
                case "dealconfirmation.flowc":
                case "comdealconfirmation.flowc":
                case "comterminalconfirmation.flowc":
                    string tradeId = request.QueryString["tradeId"] ?? request.QueryString["APPLYID"];
                    // A tab-separated sheet, which spreadsheet programs open as .xls.
                    Send(context, "application/vnd.ms-excel", "交易证实书\r\n交易编号\t" + tradeId + "\r\n日期\t" + Tables.Today() + "\r\n");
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
        /// The setup.zip made by DalveVel.Package in the server's working folder; without one, a zip holding
        /// the version the update check reports.
        /// </summary>
        private static byte[] UpdatePackage()
        {
            if (File.Exists("setup.zip"))
            {
                return File.ReadAllBytes("setup.zip");
            }
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry("version.txt").Open()))
                    {
                        writer.Write(Version);
                    }
                }
                return stream.ToArray();
            }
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
