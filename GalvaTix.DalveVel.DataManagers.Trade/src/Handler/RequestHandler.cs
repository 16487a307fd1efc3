/*
 * Sends a GET request to one configured URL on a timer and logs the response body. StartTimer
 * creates a thread-pool timer that fires at once and then every 30 seconds, and each tick calls
 * DoRequest. StopTimer disposes that timer, so it must follow StartTimer, because timer is null
 * before then.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using GalvaTix.DalveVel.Infrastructure.Log;
using System.Configuration;
using GalvaTix.PlugInFramework.Core;
namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class RequestHandler
    {
        /// <summary>
        /// The URL is built once, when the class is first used, from the BaseUrl app setting and
        /// the USERID in DataCenter. USERID must therefore be stored before then, and later changes
        /// to it are not picked up.
        /// </summary>
        private static string url = ConfigurationManager.AppSettings["BaseUrl"] + "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=sessionkeep.flowc&flowActionName=keepsession&userId=" + DataCenter.Instance.GetData("USERID");

        private System.Threading.Timer timer = null;

        public RequestHandler()
        {
        }
        public void StartTimer()
        {
            // A dueTime of 0 sends the first request immediately, and the period is 1000 * 30 =
            // 30000 ms.
            timer = new System.Threading.Timer(new System.Threading.TimerCallback(TimerCallback), null, 0, 1000 * 30);
        }

        /// <summary>
        /// 停止请求
        /// </summary>
        public void StopTimer()
        {
            timer.Dispose();
        }

        private void TimerCallback(Object o)
        {
            DoRequest();
        }
        /// <summary>
        /// 执行请求
        /// </summary>
        public  void DoRequest()
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
            request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";
            request.CookieContainer = new CookieContainer();
            response = request.GetResponse() as HttpWebResponse;


                using(Stream stream = response.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                    {

                        string readerObj = streamReader.ReadToEnd();
                        LogHelper.GetSystemLogger().Info(readerObj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at info level with only the stack trace. Nothing is
                // rethrown, so the timer keeps firing.
                LogHelper.GetSystemLogger().Info(ex.StackTrace);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
        }
    }
}
