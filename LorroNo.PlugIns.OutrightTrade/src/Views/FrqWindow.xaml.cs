/*
 * Code-behind for a quote window bound to a ComRfqViewModelBase. Its quote button checks the view
 * model's fields in a fixed order and alerts on the first missing one, and the window listens for
 * AuthEvent to show an ExcessQuoteAuth dialog for its own trade. The constructor subscribes
 * StartAuth, and the close button hides the window and removes the view model from the parent
 * TradeViewModelBase's ComForwardWinCollection. The authorisation dialog is created on the first
 * matching event and then reused, with its IsOpened flag deciding whether it is shown again.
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

namespace LorroNo.PlugIns.OutrightTrade.Views
{
    /// <summary>
    /// FrqWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FrqWindow : MetroWindow
    {
        /// <summary>
        /// 二次授权的窗体
        /// </summary>
        ExcessQuoteAuth authWindow ;

        /// <summary>
        /// 构造方法
        /// </summary>
        public FrqWindow()
        {
            InitializeComponent();
          // Each instance subscribes, so one AuthEvent reaches every open FrqWindow, and StartAuth
          // decides by trade id which one responds.
          EventAggregator.Instance.GetEvent<AuthEvent>().Subscribe(StartAuth);
        }

        /// <summary>
        /// 报价按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rfqButton_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must be a ComRfqViewModelBase before the button is pressed, and the
            // close button and StartAuth use the same cast.
            ComRfqViewModelBase rfqViewModel = DataContext as ComRfqViewModelBase;

            // Compared with the order window, this list adds TradeDate, Cal and SelectedDayRule
            // and has no amount or deadline checks. The first gap stops the method with one alert:
            // for example, an empty TradeDate with SetCCY filled gives only the trade date
            // message.
            if (rfqViewModel.SelectedProduct.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "请选择产品名称");
                return;
            }

            if (rfqViewModel.SetCCY.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "结算币种不能为空");
                return;
            }

            if (rfqViewModel.TradeDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "交易日不能为空");
                return;
            }

            if (rfqViewModel.PriceDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "定价日不能为空");
                return;
            }

            if (rfqViewModel.SetDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "结算日不能为空");
                return;
            }

            if (rfqViewModel.TradeNum.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "交易数量(手)不能为空");
                return;
            }

            if (rfqViewModel.QuoteUnit.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "报价单位不能为空");
                return;
            }

            if (rfqViewModel.Cal.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "金融台历不能为空");
                return;
            }

            if (rfqViewModel.TradeRatio.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "交易单位与报价单位比例不能为空");
                return;
            }

            if (rfqViewModel.SelectedDayRule.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "工作日调整规则不能为空");
                return;
            }

            if (rfqViewModel.ComCode.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "商品名称不能为空");
                return;
            }

            if (rfqViewModel.ComType.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "商品类型不能为空");
                return;
            }

            if (rfqViewModel.QuoteCCY.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "报价币种不能为空");
                return;
            }
            if (rfqViewModel.QuoteUnit.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "报价币种单位不能为空");
                return;
            }
        }

        private void close_Click(object sender, RoutedEventArgs e)
        {
            // Hide keeps this window and its AuthEvent subscription, so the window can be shown
            // again later, and only the view model's entry in the parent's collection is dropped.
            this.Hide();
            ComRfqViewModelBase rfqViewModel = DataContext as ComRfqViewModelBase;
            (rfqViewModel.ParentViewModel as TradeViewModelBase).ComForwardWinCollection.Remove(rfqViewModel);
        }

        /// <summary>
        /// 开启授权框
        /// </summary>
        /// <param name="auth"></param>
        private void StartAuth(object auth)
        {
            TradeViewModelArgs tradeView = auth as TradeViewModelArgs;
            ComRfqViewModelBase orderWindow = DataContext as ComRfqViewModelBase;
            // Matching on TradeID means only the window for the event's trade responds.
            if (orderWindow.TradeID == tradeView.TradeId)
            {
                // The first matching event builds the dialog from that event's args and shows it
                // modally. Later events reuse the same instance, which keeps the args it was built
                // with.
                if (authWindow.IsNull())
                {
                    authWindow = new ExcessQuoteAuth(tradeView);
                    authWindow.ShowDialog();
                }
                else if (!authWindow.IsOpened)
                {
                    // Marked open again while it shows, so a later event does not show it twice.
                    authWindow.IsOpened = true;
                    authWindow.ShowDialog();

                }
            }
        }
    }
}
