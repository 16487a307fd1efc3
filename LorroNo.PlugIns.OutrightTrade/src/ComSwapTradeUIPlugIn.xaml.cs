/*
 * Code-behind of the commodity swap tab. The constructor takes TradeDataManager from the data
 * center, binds the tab and its status bar to the swap view model, and subscribes to
 * CloseTabEvent. The RFQ button opens a new FrqWindow bound by the view model, and double-clicking
 * the grid calls ShowRfqWindow. When the close event names this plug-in, the tab cancels its quote
 * channel, unsubscribes and clears the view model.
 */
namespace LorroNo.PlugIns.OutrightTrade
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using GalvaTix.DalveVel.DataManagers.Trade;
    using GalvaTix.DalveVel.DataManagers.Trade.ComSwapTrade;
    using GalvaTix.DalveVel.DataServices;
    using GalvaTix.Framework.Core.Events;
    using GalvaTix.PlugInFramework.Core;
    using GalvaTix.TerminalFramework.Toolkit.Events;
    using LorroNo.PlugIns.OutrightTrade.Views;

    /// <summary>
    /// 商品掉期插件：询价按钮与询价列表，数据为TradeDataManager.ComSwapTradeViewModel；询价窗口与商品远期共用FrqWindow
    /// </summary>
    [UIPlugIn(InitializationMode = InitializationMode.WhenAvailable, DisplayName = "商品掉期")]
    public partial class ComSwapTradeUIPlugIn : UIPlugIn
    {
        /// <summary>
        /// 数据管理
        /// </summary>
        public TradeDataManager dataManager;

        public ComSwapTradeUIPlugIn()
        {
            InitializeComponent();
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.ComSwapTradeViewModel;
            this.statusbar.DataContext = dataManager.ComSwapTradeViewModel.StatusBarViewModel;

            // Removed again when this tab closes.
            EventAggregator.Instance.GetEvent<CloseTabEvent>().Subscribe(this.TradeFinalize);
        }

        /// <summary>
        /// 询价：窗口的ViewModel为ComSwapRfqViewModel
        /// </summary>
        private void RfqButton_Click(object sender, RoutedEventArgs e)
        {
            FrqWindow window = new FrqWindow();
            // Each click makes a new window, and the view model binds it before Show, so it opens
            // with its data in place.
            dataManager.ComSwapTradeViewModel.RfqBindData(window);
            window.Show();
        }

        /// <summary>
        /// 双击询价行，重新打开它的询价窗口
        /// </summary>
        private void rfqItemGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Nothing opens while the grid has no current item.
            if ((sender as DataGrid).CurrentItem != null)
            {
                dataManager.ComSwapTradeViewModel.ShowRfqWindow();
            }
        }

        /// <summary>
        /// 关闭插件
        /// </summary>
        /// <param name="plugInName">关闭的插件类型全名</param>
        private void TradeFinalize(string plugInName)
        {
            // CloseTabEvent is shared by every tab and carries the closing plug-in's full type
            // name. Any other name leaves this tab running.
            if (plugInName == GetType().FullName)
            {
                var viewModel = this.DataContext as ComSwapTradeViewModel;
                // The quote feed is cancelled before the view model is cleared, so no quote
                // arrives into a cleared model. A missing service, state or token source skips the
                // cancel.
                var distributeService = DataCenter.CreateInstance().GetDataService<DistributeDataService>().GetDistributeService(viewModel.QuoteChannelName);
                if (distributeService.NotNull() && distributeService.State.NotNull() && distributeService.State.CancellationTokenSource.NotNull())
                    distributeService.State.CancellationTokenSource.Cancel();
                // Unsubscribing stops a later close event from clearing the view model a second
                // time.
                EventAggregator.Instance.GetEvent<CloseTabEvent>().Unsubscribe(this.TradeFinalize);
                viewModel.Clear();
            }
        }
    }
}
