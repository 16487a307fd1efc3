/*
 * Shows the quote configuration panel, bound to the trade data manager's quote configuration view
 * model. When that model allows a subscribe click, the click plays a hiding storyboard taken from
 * the control's resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Quote;
using GalvaTix.DalveVel.DataManagers.Trade;


namespace DalveVel.PlugIns.Quote
{
    public partial class QuoteConfigUC : UserControl
    {
        public QuoteConfigUC()
        {
            InitializeComponent();
            TradeDataManager tradeDataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // The click handler reads this view model back from DataContext, so changing what is
            // assigned here changes what it checks.
            this.DataContext = tradeDataManager.QuoteCardViewModel.QuoteConfigViewModel;
        }

        private void Subscribe_Click(object sender, RoutedEventArgs e)
        {
            QuoteConfigViewModel quoteConfigViewModel = this.DataContext as QuoteConfigViewModel;

            // When subscribing isn't allowed, the click does nothing and the panel stays visible.
            if (!quoteConfigViewModel.CanSubscribe) return;

            Storyboard storyboard = this.Resources["HiddenViewStoryboard"] as Storyboard;

            // The storyboard's animation names no target, so it hides this panel.
            storyboard.Begin(this);
        }

    }
}
