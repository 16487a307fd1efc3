namespace LorroNo.PlugIns.OutrightTrade
{
    using System;
    using GalvaTix.DalveVel.DataManagers.Trade;
    using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
    using GalvaTix.DalveVel.DataServices;
    using GalvaTix.Framework.Core.Events;
    using GalvaTix.PlugInFramework.Core;
    using GalvaTix.TerminalFramework.Toolkit.Events;

    /// <summary>
    /// 商品远期插件：承载ComOutrightTradeInsideTemplate，数据为TradeDataManager.ComForwardTradeViewModel
    /// </summary>
    [UIPlugIn(InitializationMode = InitializationMode.WhenAvailable, DisplayName = "商品远期")]
    public partial class ComOutrightTradeUIPlugIn : UIPlugIn
    {
        /// <summary>
        /// 数据管理
        /// </summary>
        public TradeDataManager dataManager;

        public ComOutrightTradeUIPlugIn()
        {
            InitializeComponent();
            // The inside template inherits this DataContext; it also hands the deal grid to the
            // view model.
            dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = dataManager.ComForwardTradeViewModel;
            this.statusbar.DataContext = dataManager.ComForwardTradeViewModel.StatusBarViewModel;
            this.insideTemplate.BindingDatagrid(dataManager.ComForwardTradeViewModel);

            // Removed again when this tab closes.
            EventAggregator.Instance.GetEvent<CloseTabEvent>().Subscribe(this.TradeFinalize);
        }

        /// <summary>
        /// 关闭插件
        /// </summary>
        /// <param name="plugInName">关闭的插件类型全名</param>
        private void TradeFinalize(string plugInName)
        {
            // The event is shared by every tab; only this plug-in's own name closes it.
            if (plugInName == GetType().FullName)
            {
                var viewModel = this.DataContext as ComForwardTradeViewModel;
                // Stop the quote feed before clearing the view model, so no message arrives into
                // a cleared view model.
                var distributeService = DataCenter.CreateInstance().GetDataService<DistributeDataService>().GetDistributeService(viewModel.QuoteChannelName);
                if (distributeService.NotNull() && distributeService.State.NotNull() && distributeService.State.CancellationTokenSource.NotNull())
                    distributeService.State.CancellationTokenSource.Cancel();
                EventAggregator.Instance.GetEvent<CloseTabEvent>().Unsubscribe(this.TradeFinalize);
                viewModel.Clear();
            }
        }
    }
}
