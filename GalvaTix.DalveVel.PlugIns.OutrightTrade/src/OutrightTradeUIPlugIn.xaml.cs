/*
 * Hosts the forward trade panel and binds it to one view model taken from the shared
 * TradeDataManager. The base constructor binds the forward view model and subscribes to tab-close
 * events. Each subclass constructor runs after it and rebinds the panel and status bar to its own
 * view model. When a close event names this instance's runtime type, the panel cancels the quote
 * channel's distribution work, unsubscribes and clears the bound view model.
 */
namespace GalvaTix.DalveVel.PlugIns.OutrightTrade
{
    using GalvaTix.DalveVel.DataManagers.Trade;
    using GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.Handler;
    using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
    using GalvaTix.DalveVel.DataServices;
    using GalvaTix.PlugInFramework.Core;
    using GalvaTix.TerminalFramework.Toolkit.Events;
    using System;


    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using GalvaTix.Framework.Core.Events;

  /// <summary>
  /// OutrightTradeUIPlugIn.xaml 的交互逻辑
  /// </summary>
    [UIPlugIn(InitializationMode = InitializationMode.WhenAvailable, DisplayName = "外汇远期")]
    public partial class OutrightTradeUIPlugIn : UIPlugIn
    {

        /// <summary>
        /// 数据管理
        /// </summary>
        public TradeDataManager dataManager;

        /// <summary>
        /// 警告框动画
        /// </summary>
        private Storyboard alertStoryboard;
        /// <summary>
        /// Runs before any subclass constructor, so the subscription below is always made, even
        /// when a subclass later replaces the DataContext.
        /// </summary>
        public OutrightTradeUIPlugIn()
        {
            // The named parts of the panel, such as statusbar, are only created here, so this must
            // come before the DataContext assignments.
            InitializeComponent();
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.ForwardTradeViewModel;
            this.statusbar.DataContext = dataManager.ForwardTradeViewModel.StatusBarViewModel;

            // One handler per instance; TradeFinalize filters events by type name, so each derived
            // panel only reacts to its own tab.
            GalvaTix.Framework.Core.Events.EventAggregator.Instance.GetEvent<CloseTabEvent>().Subscribe(this.TradeFinalize);

        }

        private  bool FirstLoad = true;

        /// <summary>
        /// 关闭插件
        /// </summary>
        /// <param name="plugInName"></param>
        private void TradeFinalize(string plugInName)
        {

            // GetType() gives the runtime type, so a RMBOutrightTradeUIPlugIn matches its own full
            // name, not the base class name.
            if (plugInName == GetType().FullName)
            {
                var viewModel = this.DataContext as ForwardTradeViewModel;
                // The quote channel comes from the bound view model, so the service found is the
                // one feeding this panel's quotes.
                var distributeService = GalvaTix.PlugInFramework.Core.DataCenter.CreateInstance().GetDataService<DistributeDataService>().GetDistributeService(viewModel.QuoteChannelName);
                // Cancelling is skipped when the service has no state or no token source, and
                // closing goes on either way.
                if (distributeService.State.NotNull() && distributeService.State.CancellationTokenSource.NotNull())
                    distributeService.State.CancellationTokenSource.Cancel();
                this.CloseTradUIPlugIn();
            }
        }
        public void CloseTradUIPlugIn()
        {
            // Unsubscribing first means no later close event reaches this instance once its view
            // model has been cleared.
            GalvaTix.Framework.Core.Events.EventAggregator.Instance.GetEvent<CloseTabEvent>().Unsubscribe(this.TradeFinalize);
            (this.DataContext as ForwardTradeViewModel).Clear();
        }

        /// <summary>
        /// 报价频道配置
        /// </summary>
        private void btnConfig_Click(object sender, RoutedEventArgs e)
        {

        }

        private void custConfig_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 外汇远期配置
        /// </summary>
        private void configButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void OrderQueryButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void DealQueryButton_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Each row's button inherits the row's DealItem as its DataContext, which identifies the
        /// trade whose confirmation is requested.
        /// </summary>
        private void viewButton_Click(object sender, RoutedEventArgs e)
        {
            var item = (sender as Button).DataContext as DealItem;
            TransactionConfirmationHandler.DoRequest(item.TradeId);
        }
    }

    /// <summary>
    /// 离岸交易-贵金属远期
    /// </summary>
    public class NobelMetalOutrightTradeUIPlugIn : OutrightTradeUIPlugIn
    {
        /// <summary>
        /// Replaces the forward view model set by the base constructor with the precious metal one.
        /// </summary>
        public NobelMetalOutrightTradeUIPlugIn()
        {
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.NobelMetalForwardTradeViewModel;
            this.statusbar.DataContext = dataManager.NobelMetalForwardTradeViewModel.StatusBarViewModel;
        }
    }

    /// <summary>
    /// 离岸交易-离岸人名币远期
    /// </summary>
    public class OffShoreRMBOutrightTradeUIPlugIn : OutrightTradeUIPlugIn
    {
        /// <summary>
        /// Rebinds the panel and status bar to the offshore RMB forward view model.
        /// </summary>
        public OffShoreRMBOutrightTradeUIPlugIn()
        {
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.OffShoreRMBForwardTradeViewModel;
            this.statusbar.DataContext = dataManager.OffShoreRMBForwardTradeViewModel.StatusBarViewModel;
        }
    }
    /// <summary>
    /// 交易模块-法人账户-人名币远期
    /// </summary>
    public class RMBOutrightTradeUIPlugIn : OutrightTradeUIPlugIn
    {
        /// <summary>
        /// Rebinds the panel and status bar to the RMB forward view model.
        /// </summary>
        public RMBOutrightTradeUIPlugIn()
        {
              
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.RMBForwardTradeViewModel;
            this.statusbar.DataContext = dataManager.RMBForwardTradeViewModel.StatusBarViewModel;
        }
    }
}
