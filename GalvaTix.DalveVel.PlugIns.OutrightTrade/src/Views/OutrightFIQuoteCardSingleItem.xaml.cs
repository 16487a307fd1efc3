/*
 * Code-behind for one quote card whose DataContext is a ForwardFIQuoteCardSingleItemViewModel.
 * Double-clicking the Sell or Buy side places an order through the view model, and the direction
 * code depends on whether the card is in its base currency. Two waiting storyboards are looked up
 * in the control's resources at construction.
 */
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace GalvaTix.DalveVel.PlugIns.OutrightTrade.Views
{
    public partial class OutrightFIQuoteCardSingleItem : UserControl
    {
        #region 故事板
        Storyboard QuoteSb;
        Storyboard TradeSb;
        #endregion
        public OutrightFIQuoteCardSingleItem()
        {
            // Any exception from InitializeComponent or from the lookups is swallowed, so a
            // failure leaves QuoteSb, TradeSb or named elements unset without notice.
            try
            {
                InitializeComponent();
                QuoteSb = this.Resources["SubscribeWaiting"] as Storyboard;
                TradeSb = this.Resources["TradeWaiting"] as Storyboard;
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// 点击双边报价的Sell部分 触发价格双击  右边卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sell_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var deal = this.DataContext as ForwardFIQuoteCardSingleItemViewModel;
            // Sell sends '1' for a base-currency card and '0' otherwise, and Buy below uses the
            // opposite mapping, so the same side orders the other direction when the card is not
            // in base currency.
            if (deal.IsBaseCCY())
                deal.Order("1");
            else
                deal.Order("0");
        }

        /// <summary>
        /// 点击双边报价的Buy部分 触发价格双击  右边卡片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Buy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var deal = this.DataContext as ForwardFIQuoteCardSingleItemViewModel;
            if (deal.IsBaseCCY())
                deal.Order("0");
            else
                deal.Order("1");
        }

        private void borderWaitingQuote_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void borderWaitingTrade_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
