/*
 * Code-behind for a window that checks and submits a pending order bound to a
 * ComForwardOrderViewModel, and that opens an authorisation dialog for its own trade when an
 * AuthEvent arrives. The constructor subscribes StartAuth, and the Closed handler unsubscribes it.
 * Both the Closed handler and the close button remove the view model from the parent
 * TradeViewModelBase's ComForwardWinCollection. Every handler reads DataContext, so it must hold a
 * ComForwardOrderViewModel whose ParentViewModel is a TradeViewModelBase before any of them runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Security.RightsManagement;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows.Controls.Primitives;
using GalvaTix.DalveVel.DataManagers.Trade;
using MahApps.Metro.Controls;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;


namespace LorroNo.PlugIns.OutrightTrade
{
    /// <summary>
    /// InquiryOrderWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InquiryOrderWindow : MetroWindow
    {

        /// <summary>
        /// 挂单是否授权的窗口
        /// </summary>
        private ComForwardOrderAuth authWindow =  null;//授权窗口


        /// <summary>
        /// 构造方法
        /// </summary>
        public InquiryOrderWindow()
        {
            InitializeComponent();
            // Closed is raised only when the window is really closed, not when it is hidden, so
            // the cleanup in the handler runs at the end of the window's life.
            this.Closed += InquiryOrderWindow_Closed;
            // Every instance subscribes, so one published AuthEvent reaches all open order
            // windows, and StartAuth picks the right one by trade id.
            EventAggregator.Instance.GetEvent<AuthEvent>().Subscribe(StartAuth);
        }

        /// <summary>
        /// 窗体关闭方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InquiryOrderWindow_Closed(object sender, EventArgs e)
        {
            ComForwardOrderViewModel orderWindow = DataContext as ComForwardOrderViewModel;
            (orderWindow.ParentViewModel as TradeViewModelBase).ComForwardWinCollection.Remove(orderWindow);
            // Undoes the constructor's subscription so a closed window no longer reacts to
            // authorisation events.
            EventAggregator.Instance.GetEvent<AuthEvent>().Unsubscribe(StartAuth);
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_Click(object sender, RoutedEventArgs e)
        {
            // Hide keeps the window object and does not raise Closed, so the AuthEvent
            // subscription stays in place. The view model is still removed from the parent
            // collection, as it is on close.
            this.Hide();
            ComForwardOrderViewModel orderWindow = DataContext as ComForwardOrderViewModel;
            (orderWindow.ParentViewModel as TradeViewModelBase).ComForwardWinCollection.Remove(orderWindow);
        }

        /// <summary>
        /// 询价方发送挂单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rfqOrderButton_Click(object sender, RoutedEventArgs e)
        {
            ComForwardOrderViewModel orderWindow = DataContext as ComForwardOrderViewModel;
            // The checks run in this fixed order and stop at the first gap with a single alert.
            // For example, if SetCCY and PriceDate are both empty, only the settlement currency
            // message appears, and the pricing date message comes only after SetCCY is filled in.
            if (orderWindow.SelectedProduct.IsNull())
            {
                // The alert title is read from the application resource keyed Tip, and the message
                // text is given inline.
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "请选择产品名称");
                return;
            }

            if (orderWindow.SetCCY.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "结算币种不能为空");
                return;
            }

            if (orderWindow.PriceDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "定价日不能为空");
                return;
            }

            if (orderWindow.SetDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "结算日不能为空");
                return;
            }

            if (orderWindow.TradeNum.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "交易数量(手)不能为空");
                return;
            }

            if (orderWindow.DealtAmt.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "交易数量不能为空");
                return;
            }

            if (orderWindow.Price.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "挂单价格不能为空");
                return;
            }

            if (orderWindow.QuoteUnit.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "报价单位不能为空");
                return;
            }

            if (orderWindow.TradeRatio.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "交易单位与报价单位比例不能为空");
                return;
            }

            if (orderWindow.ComCode.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "商品名称不能为空");
                return;
            }

            if (orderWindow.ComType.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "商品类型不能为空");
                return;
            }

            if (orderWindow.QuoteCCY.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "报价币种不能为空");
                return;
            }
            if (orderWindow.QuoteUnit.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "报价币种单位不能为空");
                return;
            }
            if (orderWindow.DealSum.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "交易金额不能为空");
                return;
            }
            if (orderWindow.OrderLimitDate.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "挂单截止日期不能为空");
                return;
            }

            if (orderWindow.OrderLimitTime.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "挂单截止时间不能为空");
                return;
            }
        }
        /// <summary>
        /// 开启授权框
        /// </summary>
        /// <param name="auth"></param>
        private void StartAuth(object auth)
        {
            TradeViewModelArgs tradeView = auth as TradeViewModelArgs;
            ComForwardOrderViewModel orderWindow = DataContext as ComForwardOrderViewModel;
            // Only the window whose view model TradeID equals the event's TradeId reacts. For
            // example, with windows open for trades 1 and 2, an event for trade 2 opens one
            // dialog, owned by trade 2's window.
            if (orderWindow.TradeID == tradeView.TradeId)
            {
                // A new ComForwardOrderAuth is built for each matching event and replaces the
                // earlier reference. ShowDialog is modal, so StartAuth returns only after that
                // dialog closes.
                authWindow = new ComForwardOrderAuth(tradeView);
                authWindow.ShowDialog();
            }
        }
    }
}
