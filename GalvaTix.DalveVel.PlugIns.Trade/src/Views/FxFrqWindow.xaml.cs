/*
 * Code-behind for a topmost, header-dragged window bound to an FxFrqViewModel. It checks the
 * entered deal fields before setting a trade direction, re-queries value dates when the tenor
 * changes, and opens an ExcessQuoteAuth window when an AuthEvent arrives for its own trade. The
 * window subscribes to AuthEvent in its constructor, and once a trade ID is shown the close button
 * only hides it, so the instance stays alive. The authWindow field holds the last auth window, and
 * further events for the trade are ignored while that window is open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Core.Events;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    /// <summary>
    /// FxFrqWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FxFrqWindow : Window
    {
        #region 构造函数
        // 构造函数
        public FxFrqWindow()
        {
            // 界面初始化
            InitializeComponent();

            // 拖动框体事件
            bdrHeader.MouseLeftButtonDown += (s, e) => { if (e.ClickCount == 1) this.DragMove(); };

            // 在最前端显示
            this.Topmost = true;

            // 订阅登录验证方法
            EventAggregator.Instance.GetEvent<AuthEvent>().Subscribe(StartAuth);
        }
        #endregion

        #region Event Handler
        // 取消
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // 关闭窗口
            this.Close();
        }

        // 关闭外汇远期窗口
        private void CloseWindowButton_Click(object sender, RoutedEventArgs e)
        {
            // Once TradeId shows a value the window is hidden rather than closed, so the same
            // instance and its view model remain for that trade.
            if (TradeId.Text == "")//没有正式报价
            {
                this.Close();
            }
            else
            {
                this.Hide();
            }
        }

        // 确定
        private void confirmButton_Click(object sender, RoutedEventArgs e)
        {

            FxFrqViewModel handler = this.DataContext as FxFrqViewModel;

            // 判断金额信息
            if (handler.DealCurrency.IsNullOrEmpty())
            {
                // The checks run in a fixed order and stop at the first failure, showing one
                // alert; TradeDirection is set only when every check passes.
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择交易币种");
            }
            else if (handler.Volumn.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请输入金额");
            }
            // 判断交易时间
            else if (handler.ValueDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "无起息日信息");
            }
            else if (handler.TradeDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "无交易日信息");
            }
            else if ("0" == handler.Volumn)
            {
                // The zero check is an exact string comparison, so "0" is rejected here but a
                // value such as "0.00" reaches the direction step.
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "金额不能为0");
            }


            // 判断买卖方向
            else if (radSellSettlementSpeedBuy.IsChecked == true)
            {
                // IsChecked is a nullable bool, so only true picks "0"; unchecked or indeterminate
                // gives "1".
                handler.TradeDirection = "0";
            }
            else
            {
                handler.TradeDirection = "1";
            }

        }

        // 切换期限：按新期限重新查询起息日（打开窗口时的首次选中已随询价按钮查询过）
        private void cbTenor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FxFrqViewModel handler = this.DataContext as FxFrqViewModel;
            if (e.RemovedItems.Count > 0 && handler != null && handler.SelectedTenor != null)
            {
                handler.TenorSelectChangedCommand.Execute(null);
            }
        }
        #endregion


        #region private 
        // 启动授权窗口
        private void StartAuth(object auth)
        {
            TradeViewModelArgs args = auth as TradeViewModelArgs;
            FxFrqViewModel handler = this.DataContext as FxFrqViewModel;
            // Every FxFrqWindow instance subscribes to the same aggregator, so this TradeId match
            // skips events meant for other windows' trades.
            if (handler.TradeId == args.TradeId)
            {
                // While an earlier auth window is still open neither branch runs, so a repeated
                // event for the same trade is dropped.
                if (authWindow.IsNull())
                {
                    // The first event builds the auth window with its arguments.
                    authWindow = new ExcessQuoteAuth(args);
                    authWindow.ShowDialog();
                }
                else if (!authWindow.IsOpened)
                {
                    // A refused window is closed and cannot be shown again, so a new one is built
                    // with this event's arguments.
                    authWindow = new ExcessQuoteAuth(args);
                    authWindow.ShowDialog();
                }
            }

        }

        #endregion

        #region privat field
        // 授权窗口
        private ExcessQuoteAuth authWindow = null;
        #endregion
    }
}
