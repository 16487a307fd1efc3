/*
 * Opens a browser window that logs on by posting the escaped user and password fields to the
 * site's logon.jsp page, and runs a RequestHandler timer from construction until the window
 * closes.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;

namespace GalvaTix.DalveVel.PlugIns.Helper
{
    /// <summary>
    /// WebBrowserWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WebBrowserWindow : Window
    {
        private RequestHandler handler = null;
        public WebBrowserWindow(string url, string userid, string password)
        {
            InitializeComponent();
            this.Closed += WebBrowserWindow_Closed;
            if (!url.Contains("http://") && !url.Contains("https://"))
                url = "http://" + url;
            // The credentials go in the body of a form POST, not in the URL.
            string form = "user=" + Uri.EscapeDataString(userid ?? string.Empty)
                + "&password=" + Uri.EscapeDataString(password ?? string.Empty);

            this.WebBrowser1.Navigate(new Uri(url + "logon.jsp", UriKind.Absolute), null, Encoding.UTF8.GetBytes(form),
                "Content-Type: application/x-www-form-urlencoded\r\n");

            handler = new RequestHandler();
            handler.StartTimer();
        }

        private void WebBrowserWindow_Closed(object sender, EventArgs e)
        {
            // Stops the timer started in the constructor.
            handler.StopTimer();
        }

    }
}
