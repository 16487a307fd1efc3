/*
 * Downloads a trade confirmation spreadsheet for one id. The user picks a target .xls path in a
 * save dialog, then a WebClient fetches the server export asynchronously, and a shared completion
 * handler reports success or failure in an alert. The three classes follow the same flow and
 * differ only in the servlet action, the query parameter name and the default file name. The
 * derived classes hide DoRequest with new rather than override it, so the class named in the call
 * decides which export is fetched.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.DataManagers.Trade;
using Microsoft.Win32;
using System.Net;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.Framework.Core;
using System.Windows;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows.Threading;

namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    /// <summary>
    /// 交易证实书
    /// </summary>
    public class TransactionConfirmationHandler
    {
        public static void DoRequest(string tradeId)
        {
            // BaseUrl comes from the framework config manager, and it must end with a slash
            // because the servlet path is appended directly.
            string baseUrl = ConfigFactory.GetConfigManager().GetValue("BaseUrl");
            
           string url = baseUrl + "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=dealconfirmation.flowc&flowActionName=exportexcel&tradeId=" + tradeId;
           Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
           // The dialog proposes the confirmation prefix plus the trade id as the file name and
           // limits the filter to .xls.
           saveFileDialog1.FileName = "交易证实书" + tradeId;
           saveFileDialog1.DefaultExt = ".xls";
           saveFileDialog1.Filter = "Excel (.xls)|*.xls";
           bool? result = saveFileDialog1.ShowDialog();
           // Only a true dialog result proceeds. Cancel gives false, and then nothing is
           // downloaded.
           if (result.GetValueOrDefault()&&result!=null)
            { 
                // An empty name shows an error alert and stops before any download starts.
                if (string.IsNullOrEmpty(saveFileDialog1.FileName))
                {
                    GalvaTix.TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog("错误提示", "文件名异常，需要输入文件名");
                    return;
                }                
                WebClient wc = new WebClient();
                wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(wc_DownloadFileCompleted);
                // DownloadFileAsync returns at once. The file is written in the background, and
                // the completion handler runs when the download ends or fails.
                wc.DownloadFileAsync(new Uri(url), saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Shared by all three classes. The alert is queued on the dispatcher of the thread that
        /// raises the event. An error produces a failure alert and an exception log entry instead
        /// of the completion alert.
        /// </summary>
        public static void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    if (e.Error.NotNull())
                    {
                        // The title is read from the Tip application resource, which must hold a
                        // string for the cast to succeed.
                        GalvaTix.TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "下载失败，该文件可能被其他程序占用");
                        LogHelper.GetExceptionLogger().Error(e.Error);
                        return;
                    }
                    GalvaTix.TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "交易证实书下载完成");     
                }));
        }
    }


    public class ComTransactionConfirmationHandler : TransactionConfirmationHandler
    {
        public static new void DoRequest(string tradeId)
        {
            string baseUrl = ConfigFactory.GetConfigManager().GetValue("BaseUrl");

            string url = baseUrl + "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=comdealconfirmation.flowc&flowActionName=comexportexcel&tradeId=" + tradeId;
            Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog1.FileName = "交易证实书" + tradeId;
            saveFileDialog1.DefaultExt = ".xls";
            saveFileDialog1.Filter = "Excel (.xls)|*.xls";
            bool? result = saveFileDialog1.ShowDialog();
            if (result.GetValueOrDefault() && result != null)
            {
                if (string.IsNullOrEmpty(saveFileDialog1.FileName))
                {
                    GalvaTix.TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog("错误提示", "文件名异常，需要输入文件名");
                    return;
                }
                WebClient wc = new WebClient();
                wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(TransactionConfirmationHandler.wc_DownloadFileCompleted);
                wc.DownloadFileAsync(new Uri(url), saveFileDialog1.FileName);
            }
        }
    }

    public class ComTerminationTransactionConfirmationHandler : TransactionConfirmationHandler
    {
        public static new void DoRequest(string tradeId)
        {
            string baseUrl = ConfigFactory.GetConfigManager().GetValue("BaseUrl");
            // This export is keyed by APPLYID instead of tradeId, and the default file name uses
            // the early-termination prefix.
            string url = baseUrl + "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=comterminalconfirmation.flowc&flowActionName=comterexportexcel&APPLYID=" + tradeId;
            Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog1.FileName = "提前终止交易证实书" + tradeId;
            saveFileDialog1.DefaultExt = ".xls";
            saveFileDialog1.Filter = "Excel (.xls)|*.xls";
            bool? result = saveFileDialog1.ShowDialog();
            if (result.GetValueOrDefault() && result != null)
            {
                if (string.IsNullOrEmpty(saveFileDialog1.FileName))
                {
                    GalvaTix.TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog("错误提示", "文件名异常，需要输入文件名");
                    return;
                }
                WebClient wc = new WebClient();
                wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(TransactionConfirmationHandler.wc_DownloadFileCompleted);
                wc.DownloadFileAsync(new Uri(url), saveFileDialog1.FileName);
            }
        }
    }
}
