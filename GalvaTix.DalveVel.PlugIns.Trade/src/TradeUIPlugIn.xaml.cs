/*
 * Spot trading views share one TradeDataManager. The base class binds to its foreign-exchange spot
 * view model, and three subclasses rebind the same view and status bar to the precious-metal,
 * offshore RMB and RMB view models. Every instance subscribes to CloseTabEvent; on its own tab's
 * close it cancels the quote channel's token, unsubscribes and clears the view model. Buttons open
 * the decimal settings dialog and request a trade confirmation.
 */
namespace GalvaTix.DalveVel.PlugIns.Trade
{
    using GalvaTix.DalveVel.DataManagers.Trade;
    using GalvaTix.DalveVel.DataManagers.Trade.Handler;
    using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
    using GalvaTix.DalveVel.DataServices;
    using GalvaTix.DalveVel.PlugIns.Trade.Views;
    using GalvaTix.Framework.Core.Events;
    using GalvaTix.PlugInFramework.Core;
    using GalvaTix.TerminalFramework.Toolkit.Events;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// TradeUIPlugIn.xaml 的交互逻辑：外汇即期
    /// </summary>
    [UIPlugIn(InitializationMode = InitializationMode.WhenAvailable, DisplayName = "外汇即期")]
    public partial class TradeUIPlugIn : UIPlugIn
    {
        /// <summary>
        /// 数据管理
        /// </summary>
        public TradeDataManager dataManager;

        public TradeUIPlugIn()
        {
            InitializeComponent();
            // The plain foreign-currency spot view model; subclass constructors run after this and
            // replace DataContext and the status bar with their own.
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.FxTradeViewModel;
            this.statusbar.DataContext = dataManager.FxTradeViewModel.StatusBarViewModel;

            // The subscription is made in the base constructor, so subclasses inherit it.
            // TradeFinalize compares the runtime type's full name, so each subclass reacts only to
            // its own tab.
            EventAggregator.Instance.GetEvent<CloseTabEvent>().Subscribe(this.TradeFinalize);
        }

        /// <summary>
        /// 关闭插件：only the close of this runtime type's own tab stops its quote channel and
        /// clears its view model.
        /// </summary>
        private void TradeFinalize(string plugInName)
        {
            if (plugInName == GetType().FullName)
            {
                var viewModel = this.DataContext as TradeViewModel;
                // The channel is found by the bound view model's QuoteChannelName, so DataContext
                // must be a TradeViewModel when the tab closes.
                var distributeService = DataCenter.CreateInstance().GetDataService<DistributeDataService>().GetDistributeService(viewModel.QuoteChannelName);
                // If the state or its token source is missing, cancellation is skipped, but the
                // view model is still cleared below.
                if (distributeService.State.NotNull() && distributeService.State.CancellationTokenSource.NotNull())
                    distributeService.State.CancellationTokenSource.Cancel();
                this.CloseTradUIPlugIn();
            }
        }

        /// <summary>
        /// The unsubscribe comes first, so later close events no longer reach this instance.
        /// </summary>
        public void CloseTradUIPlugIn()
        {
            EventAggregator.Instance.GetEvent<CloseTabEvent>().Unsubscribe(this.TradeFinalize);
            (this.DataContext as TradeViewModel).Clear();
        }

        /// <summary>
        /// 小数位配置：the current settings are kept first, so cancel can restore them.
        /// </summary>
        private void configButton_Click(object sender, RoutedEventArgs e)
        {
            var decimalConfigViewModel = (this.DataContext as TradeViewModel).DecimalConfigViewModel;
            decimalConfigViewModel.SavePreList();
            DecimalConfigWindow window = new DecimalConfigWindow();
            window.DataContext = decimalConfigViewModel;
            // This is modal: the view stays blocked until the dialog closes.
            window.ShowDialog();
        }

        /// <summary>
        /// 查看交易证实书
        /// </summary>
        private void viewButton_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the button inside a deal row, so its DataContext is that row's
            // DealItem.
            var item = (sender as Button).DataContext as DealItem;
            TransactionConfirmationHandler.DoRequest(item.TradeId);
        }
    }

    /// <summary>
    /// 贵金属即期
    /// </summary>
    public class NobelMetalTradeUIPlugIn : TradeUIPlugIn
    {
        public NobelMetalTradeUIPlugIn()
        {
            // The base constructor has already bound the spot view model and subscribed to tab
            // close; this only rebinds the view and status bar.
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.NobelMetalTradeViewModel;
            this.statusbar.DataContext = dataManager.NobelMetalTradeViewModel.StatusBarViewModel;
        }
    }

    /// <summary>
    /// 离岸人民币即期
    /// </summary>
    public class OffShoreRMBTradeUIPlugIn : TradeUIPlugIn
    {
        public OffShoreRMBTradeUIPlugIn()
        {
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.OffShoreRMBTradeViewModel;
            this.statusbar.DataContext = dataManager.OffShoreRMBTradeViewModel.StatusBarViewModel;
        }
    }

    /// <summary>
    /// 人民币即期（结售汇）
    /// </summary>
    public class RMBTradeUIPlugIn : TradeUIPlugIn
    {
        public RMBTradeUIPlugIn()
        {
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.RMBTradeViewModel;
            this.statusbar.DataContext = dataManager.RMBTradeViewModel.StatusBarViewModel;
        }
    }
}
