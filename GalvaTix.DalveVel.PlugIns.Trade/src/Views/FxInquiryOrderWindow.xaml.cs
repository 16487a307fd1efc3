/*
 * Hosts a topmost WPF dialog, draggable by its header, for entering an FX inquiry order bound to
 * an FxInquiryOrderViewModel. Radio buttons carry the trade directions: choseBorS sets them from
 * direction codes, and confirmButton_Click reads them back into the view model as "0" for buy and
 * "1" otherwise before validating. Validation follows the order type. Key "3" checks two legs,
 * each with its own type, direction and price, while any other key checks one direction and one
 * price; OrderType_SelectionChanged shows the matching panel. Each window subscribes to the shared
 * AuthEvent and opens an authorization dialog when the event's trade id equals its view model's.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using GalvaTix.TerminalFramework.Toolkit;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.CommonControl;

namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    /// <summary>
    /// FxInquiryOrderWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FxInquiryOrderWindow : Window
    {
        /// <summary>
        /// Holds the most recent authorization dialog opened by StartAuth; each matching event
        /// replaces it.
        /// </summary>
        private ExcessInquiryAuth authWindow = null;

        /// <summary>
        /// Leaves DataContext unset. confirmButton_Click, OrderType_SelectionChanged and StartAuth
        /// cast DataContext to FxInquiryOrderViewModel and use it directly, so a view model must be
        /// assigned before they run.
        /// </summary>
        public FxInquiryOrderWindow()
        {

            InitializeComponent();
            bdrHeader.MouseLeftButtonDown += (s, e) =>       //标题栏的鼠标左键按下
            {
                // Only a single click starts DragMove, so a double-click on the header does not
                // drag the window.
                if (e.ClickCount == 1)
                    this.DragMove();            //用户可以拖动窗口
            };
            this.Topmost = true;
            // Removing StartAuth before adding it keeps this window's handler from being
            // registered twice with the shared aggregator.
            EventAggregator.Instance.GetEvent<AuthEvent>().Unsubscribe(StartAuth);
            EventAggregator.Instance.GetEvent<AuthEvent>().Subscribe(StartAuth);
        }
        /// <summary>
        /// Does the same setup as the parameterless constructor, but first sets the given view
        /// model as DataContext.
        /// </summary>
        public FxInquiryOrderWindow(FxInquiryOrderViewModel fxInquiryOrderViewModel)
        {
            InitializeComponent();
            this.DataContext = fxInquiryOrderViewModel;

            bdrHeader.MouseLeftButtonDown += (s, e) =>       //标题栏的鼠标左键按下
            {
                if (e.ClickCount == 1)
                    this.DragMove();            //用户可以拖动窗口
            };
            this.Topmost = true;
            EventAggregator.Instance.GetEvent<AuthEvent>().Unsubscribe(StartAuth);
            EventAggregator.Instance.GetEvent<AuthEvent>().Subscribe(StartAuth);
        }
        /// <summary>
        /// bors1 sets both the single-order radio and the leg-1 radio, and bors2 sets only the
        /// leg-2 radio. "0" selects buy and any other non-null text, for example "1", selects sell.
        /// A null argument leaves its group as it was.
        /// </summary>
        public void choseBorS(string bors1, string bors2)
        {
            if (bors1.NotNull())
            {
                if (bors1 == "0")
                {
                    this.radSellSettlementSpeedBuy.IsChecked = true;
                    this.radSellSettlementSpeedBuy1.IsChecked = true;
                }
                else
                {
                    this.radSellSettlementSpeedSell.IsChecked = true;
                    this.radSellSettlementSpeedSell1.IsChecked = true;
                }
            }
            if (bors2.NotNull())
            {
                if (bors2 == "0")
                {
                    this.radSellSettlementSpeedBuy2.IsChecked = true;
                }
                else
                {
                    this.radSellSettlementSpeedSell2.IsChecked = true;
                
                }
            }
        }
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Hide keeps the window and its entered values, so the same instance can be shown
            // again.
            this.Hide();
        }
        private void CloseWindowButton_Click(object sender, RoutedEventArgs e)
        {
            // An empty TradeId box closes the window for good. When a trade id is shown, the
            // window is only hidden, so it can be reused.
            if (this.TradeId.Text == "")
            {
                this.Close();
            }
            else
            {
                this.Hide();
            }
        }
        private void confirmButton_Click(object sender, RoutedEventArgs e)
        {
            FxInquiryOrderViewModel fxInquiryOrderViewModel = this.DataContext as FxInquiryOrderViewModel;
            // A cleared date picker nulls any earlier OrderValidTime, so the deadline check below
            // rejects the order.
            if (this.termTime.Value.IsNull())
            {
                fxInquiryOrderViewModel.OrderValidTime = null;
            }
            // An unchecked buy radio maps to "1", so all three directions are set before
            // validation, including those on the hidden panel.
            if (this.radSellSettlementSpeedBuy.IsChecked == true)
            {
                fxInquiryOrderViewModel.OrderTradeDirection = "0";
            }
            else
            {
                fxInquiryOrderViewModel.OrderTradeDirection = "1";
            }
            if (this.radSellSettlementSpeedBuy1.IsChecked == true)
            {
                fxInquiryOrderViewModel.OrderTradeDirection1 = "0";
            }
            else
            {
                fxInquiryOrderViewModel.OrderTradeDirection1 = "1";
            }
            if (this.radSellSettlementSpeedBuy2.IsChecked == true)
            {
                fxInquiryOrderViewModel.OrderTradeDirection2 = "0";
            }
            else
            {
                fxInquiryOrderViewModel.OrderTradeDirection2 = "1";
            }

            //非空验证
            if (fxInquiryOrderViewModel.DealCurrency.IsNullOrEmpty())
            {
                // Checks run in a fixed order and stop at the first failure, showing one alert
                // whose title comes from the "Tip" application resource.
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请选择交易币种");
                return;
            }
            if (fxInquiryOrderViewModel.Volumn.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入金额");
                return;
            }
            if (fxInquiryOrderViewModel.OrderType.IsNull())
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入挂单类型");
                return;
            }
            if (fxInquiryOrderViewModel.OrderValidTime.IsNull())
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入挂单截止时间");
                return;
            }
            // This is a text comparison, so only exactly "0" is rejected here and "0.00" passes.
            // The prices below are compared as parsed decimals instead.
            if ("0" == fxInquiryOrderViewModel.Volumn)
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "金额不能为0");
                return;
            }
            // showKey "3" selects the two-leg order shown in the OCO panel. Each leg needs its own
            // type, its own direction and a non-zero price.
            if (fxInquiryOrderViewModel.OrderType.showKey == "3")
            {
                if (fxInquiryOrderViewModel.OrderType1.IsNull())
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入指令1类型");
                    return;
                }
                if (fxInquiryOrderViewModel.OrderTradeDirection1.IsNullOrEmpty())
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入指令1买卖方向");
                    return;
                }
                // Text that decimal.TryParse cannot read in the current culture, for example
                // "1.2.3", counts as a missing price, here and for Price2 and Price below.
                decimal price1;
                if (fxInquiryOrderViewModel.Price1.IsNullOrEmpty() || !decimal.TryParse(fxInquiryOrderViewModel.Price1, out price1))
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入指令1价格");
                    return;
                }
                // The comparison uses the parsed value, so "0", "0.0" and "0.000" all count as
                // zero here.
                if (0 == price1)
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "指令1价格不能为0");
                    return;
                }
                if (fxInquiryOrderViewModel.OrderType2.IsNull())
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入指令2类型");
                    return;
                }
                if (fxInquiryOrderViewModel.OrderTradeDirection2.IsNullOrEmpty())
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入指令2买卖方向");
                    return;
                }
                decimal price2;
                if (fxInquiryOrderViewModel.Price2.IsNullOrEmpty() || !decimal.TryParse(fxInquiryOrderViewModel.Price2, out price2))
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入指令2价格");
                    return;
                }
                if (0 == price2)
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "指令2价格不能为0");
                    return;
                }
            }
            else
            {
                // Any other order type uses the single direction and price from the single-order
                // panel.
                if (fxInquiryOrderViewModel.OrderTradeDirection.IsNullOrEmpty())
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入买卖方向");
                    return;
                }
                decimal price;
                if (fxInquiryOrderViewModel.Price.IsNullOrEmpty() || !decimal.TryParse(fxInquiryOrderViewModel.Price, out price))
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入价格");
                    return;
                }
                if (0 == price)
                {
                    AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "价格不能为0");
                    return;
                }
            }

        }
        /// <summary>
        /// This keeps exactly one of the single-order and OCO panels visible, matching the
        /// validation branch in confirmButton_Click.
        /// </summary>
        public void OrderType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FxInquiryOrderViewModel fxInquiryOrderViewModel = this.DataContext as FxInquiryOrderViewModel;
            // A cleared selection leaves the view model's order type null; the panels then stay as
            // they are.
            if (fxInquiryOrderViewModel.OrderType != null)
            {
                if (fxInquiryOrderViewModel.OrderType.showKey == "3")
                {
                    fxInquiryOrderViewModel.SingleOrderVisibility = Visibility.Collapsed;
                    fxInquiryOrderViewModel.OCOorderVisibility = Visibility.Visible;
                }
                else if (fxInquiryOrderViewModel.OrderType.showKey != "3")
                {
                    fxInquiryOrderViewModel.SingleOrderVisibility = Visibility.Visible;
                    fxInquiryOrderViewModel.OCOorderVisibility = Visibility.Collapsed;
                }

            }
        }
        /// <summary>
        /// Runs for every AuthEvent published through the shared aggregator, in each window that
        /// subscribed. The payload is cast to TradeViewModelArgs, and only the window whose view
        /// model has the same TradeId reacts.
        /// </summary>
        void StartAuth(object auth)
        {
            TradeViewModelArgs authTrade = auth as TradeViewModelArgs;
            FxInquiryOrderViewModel fxInquiryOrderViewModel = this.DataContext as FxInquiryOrderViewModel;
            if (fxInquiryOrderViewModel.TradeId == authTrade.TradeId)
            {
                authWindow = new ExcessInquiryAuth(authTrade);
                // ShowDialog is modal, so this handler does not return until the authorization
                // dialog is closed.
                authWindow.ShowDialog();
            }
        }
    }
}
