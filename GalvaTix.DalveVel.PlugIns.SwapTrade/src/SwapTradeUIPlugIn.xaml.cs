/*
 * Hosts the swap-trading screen as a UI plug-in tied to the shared TradeDataManager. The
 * constructor binds the page and its status bar to a swap view model, gives that view model the
 * alert storyboard and subscribes to tab-close events. The three derived plug-ins run the base
 * constructor first and then rebind the same elements to their own view model, so their
 * assignments are the ones that remain. When a close event carries this instance's full type name,
 * TradeFinalize cancels the quote distribution service's token for the view model's channel, then
 * unsubscribes and clears the view model. Row buttons request a trade confirmation for the deal
 * they are bound to.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.Framework.Core.Events;
using GalvaTix.TerminalFramework.Toolkit.Events;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;

namespace GalvaTix.DalveVel.PlugIns.SwapTrade
{
    /// <summary>
    /// Interaction logic for SwapTradeUIPlugIn.xaml
    /// </summary>
    [UIPlugInAttribute(InitializationMode = InitializationMode.WhenAvailable, DisplayName = "外汇掉期")]
    public partial class SwapTradeUIPlugIn : UIPlugIn
    {
        /// <summary>
        /// 数据管理类
        /// </summary>
        public TradeDataManager dm;

        /// <summary>
        /// Alert animation taken from the page resources, handed to the active view model and
        /// removed when the mouse enters the expander.
        /// </summary>
        protected Storyboard alertStoryboard;

        /// <summary>
        /// 是否第一次被加载
        /// </summary>
        private Boolean FirstLoad = true;

        /// <summary>
        /// 构造
        /// </summary>
        public SwapTradeUIPlugIn()
        {
            InitializeComponent();
            // The data manager is fetched for the current application domain; derived constructors
            // fetch it again and overwrite dm, DataContext and the status bar binding set here.
            dm = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dm.SwapTradeViewModel;

            statusbar.DataContext = dm.SwapTradeViewModel.StatusBarViewModel;

            // The subscription lasts until CloseTradUIPlugIn removes it; because the handler
            // compares type names, each plug-in type reacts only to its own tab's close event.
            EventAggregator.Instance.GetEvent<CloseTabEvent>().Subscribe(TradeFinalize);

            alertStoryboard = this.Resources["AlertStoryboard"] as Storyboard;
            // An exact type test is needed because the base constructor also runs for derived
            // plug-ins; without it, a derived instance would attach its storyboard to
            // SwapTradeViewModel, which is used by the plain swap screen.
            if (this.GetType() == typeof(SwapTradeUIPlugIn))
                dm.SwapTradeViewModel.Storyboard = alertStoryboard;
        }

        private void TradeFinalize(string plugInName)
        {
            // GetType() gives the runtime type, so an RMBSwapTradeUIPlugIn instance matches the
            // RMB plug-in's full name rather than the base class name.
            if (plugInName == this.GetType().FullName)
            {
                var viewModel = this.DataContext as SwapTradeViewModel;
                // The quote channel of the bound view model selects which distribution service
                // gets stopped.
                var service = DataCenter.CreateInstance().GetDataService<DistributeDataService>().GetDistributeService(viewModel.QuoteChannelName);
                // Cancellation happens only when the service has a state with a token source; the
                // cleanup below runs either way.
                if (service.State != null && service.State.CancellationTokenSource != null)
                    service.State.CancellationTokenSource.Cancel();

                // Cleanup comes after the cancel, so the channel is stopped before the view
                // model's data is cleared.
                CloseTradUIPlugIn();
            }
        }

        /// <summary>
        /// 关闭dataManager和Plugin的代码
        /// </summary>
        public void CloseTradUIPlugIn()
        {
            //取消订阅关闭页面事件
            EventAggregator.Instance.GetEvent<CloseTabEvent>().Unsubscribe(TradeFinalize);
            ((SwapTradeViewModel)this.DataContext).Clear();
        }


        private void btnConfig_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 槽交易类型设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void custConfig_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 当鼠标经过时，取消成交的报价闪烁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void expander_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            //取消闪烁
            alertStoryboard.Remove();
        }

        /// <summary>
        /// 订单查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderQueryButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 成交查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DealQueryButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 从查看交易确认单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewButton_Click(object sender, RoutedEventArgs e)
        {
            // Each deal row's button carries that row's DealItem as its data context, so the trade
            // id sent with the confirmation request is the one for the clicked row.
            var item = (sender as Button).DataContext as DealItem;
            TransactionConfirmationHandler.DoRequest(item.TradeId);
        }
    }

    /// <summary>
    /// 贵金属掉期
    /// </summary>
    public class NobelMetalSwapTradeUIPlugIn : SwapTradeUIPlugIn
    {
        /// <summary>
        /// 构造
        /// </summary>
        public NobelMetalSwapTradeUIPlugIn()
            : base()
        {
            // Runs after the whole base constructor, so these assignments replace the
            // SwapTradeViewModel bindings with the precious-metal view model, while the
            // close-event subscription made by the base stays in place.
            dm = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dm.NobelMetalSwapTradeViewModel;

            statusbar.DataContext = dm.NobelMetalSwapTradeViewModel.StatusBarViewModel;
            dm.NobelMetalSwapTradeViewModel.Storyboard = alertStoryboard;
        }
    }

    /// <summary>
    /// 离岸人民币掉期
    /// </summary>
    public class OffShoreRMBSwapTradeUIPlugIn : SwapTradeUIPlugIn
    {
        /// <summary>
        /// 构造
        /// </summary>
        public OffShoreRMBSwapTradeUIPlugIn()
            : base()
        {
            // As in the other derived plug-ins, this replaces the base bindings with the offshore
            // RMB view model.
            dm = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dm.OffShoreRMBSwapTradeViewModel;

            statusbar.DataContext = dm.OffShoreRMBSwapTradeViewModel.StatusBarViewModel;
            dm.OffShoreRMBSwapTradeViewModel.Storyboard = alertStoryboard;
        }
    }

    /// <summary>
    /// 人民币掉期
    /// </summary>
    public class RMBSwapTradeUIPlugIn : SwapTradeUIPlugIn
    {
        /// <summary>
        /// 构造
        /// </summary>
        public RMBSwapTradeUIPlugIn()
            : base()
        {
            // Replaces the base bindings with the RMB view model, which also receives the alert
            // storyboard.
            dm = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dm.RMBSwapTradeViewModel;

            statusbar.DataContext = dm.RMBSwapTradeViewModel.StatusBarViewModel;
            dm.RMBSwapTradeViewModel.Storyboard = alertStoryboard;
        }
    }

}
