/*
 * Queues tip messages into a single TipWindow and shows it. The window is created in the
 * constructor, so it belongs to the thread that builds the service. Each Show overload wraps the
 * matching AddMsg call in a delegate, and ShowMsg runs that delegate and then ShowWindow on the
 * window's Dispatcher.
 */
using System;
using System.Windows.Threading;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Infrastructure.Interfaces;

namespace GalvaTix.DalveVel.CommonControl
{
    /// <summary>
    /// 提示服务：把提示消息加入右下角的提示窗口并显示
    /// The host creates it on the UI thread and registers it; callers on any thread reach the window
    /// through its Dispatcher.
    /// </summary>
    public class ShowTipService : KeepAliveMarshalByRefObject, IShowTipService
    {
        private readonly TipWindow tipWindow;

        public ShowTipService()
        {
            tipWindow = new TipWindow();
        }

        public void Show(string title, string tipInfo)
        {
            ShowMsg(() => tipWindow.AddMsg(title, tipInfo));
        }

        public void Show(string title, string tipInfo, bool important)
        {
            ShowMsg(() => tipWindow.AddMsg(title, tipInfo, important));
        }

        public void Show(string title, string tipInfo, bool important, string clipboard)
        {
            ShowMsg(() => tipWindow.AddMsg(title, tipInfo, important, clipboard));
        }

        private void ShowMsg(Action addMsg)
        {
            // BeginInvoke returns at once, so a caller on any thread never waits for the UI
            // thread. Adding the message and showing the window share one queued action, so they
            // always run in that order.
            tipWindow.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                addMsg();
                tipWindow.ShowWindow();
            }));
        }
    }
}
