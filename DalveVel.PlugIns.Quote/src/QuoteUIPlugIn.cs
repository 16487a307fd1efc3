/*
 * Shows the quote card, binding the view to the trade data manager's quote card view model and the
 * status bar to that model's status bar view model. A close-tab event naming this type runs the
 * teardown: unsubscribe, cancel the quote channel's distribution token, clear the model and drop
 * the data context. Dispose does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.PlugInFramework.Core;
using System.ComponentModel;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows.Controls.Primitives;
using GalvaTix.Framework.Core.Events;
using System.Reflection;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.Trade.Quote;
using System.Windows.Media.Animation;
using GalvaTix.TerminalFramework.Toolkit.Events;

namespace DalveVel.PlugIns.Quote
{
	/// <summary>
	/// Interaction logic for QuoteUIPlugIn.xaml
	/// </summary>
    [UIPlugIn(InitializationMode = InitializationMode.UsingCustomUIInOperateCanvas, DisplayName = "外汇交易")]
    public partial class QuoteUIPlugIn : UIPlugIn, IDisposable
    {
        public QuoteUIPlugIn()
        {
            this.InitializeComponent();

            TradeDataManager tradeDataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            this.DataContext = tradeDataManager.QuoteCardViewModel;

            EventAggregator.Instance.GetEvent<CloseTabEvent>().Subscribe(TradeFinalize);
            this.statusbar.DataContext = tradeDataManager.QuoteCardViewModel.StatusBarViewModel;
        }

        private void TradeFinalize(string plugInName)
        {
            // The match is on the type's full name, so every live instance of this plug-in reacts
            // to the same close event.
            if (plugInName == this.GetType().FullName)
            {
                CloseTradUIPlugIn();
            }
        }

        public void CloseTradUIPlugIn()
        {
            // Unsubscribing first stops repeated close events from reaching this instance.
            EventAggregator.Instance.GetEvent<CloseTabEvent>().Unsubscribe(TradeFinalize);
            QuoteCardViewModel quoteCardViewModel = this.DataContext as QuoteCardViewModel;

            if (quoteCardViewModel.NotNull())
            {
                DistributeDataServiceBase distributeDataService = DataCenter.CreateInstance().
                       GetDataService<DistributeDataService>().GetDistributeService(quoteCardViewModel.QuoteChannelName);

                // Only the state's token source is cancelled, and this step is skipped when the
                // state or its token source is null.
                if (distributeDataService.State.NotNull() && distributeDataService.State.CancellationTokenSource.NotNull()
                    )
                    distributeDataService.State.CancellationTokenSource.Cancel();

                quoteCardViewModel.Clear();
                // With DataContext now null, a second call finds no view model and does nothing.
                this.DataContext = null;
            }
        }


        public void Dispose()
        {
        }
    }
}
