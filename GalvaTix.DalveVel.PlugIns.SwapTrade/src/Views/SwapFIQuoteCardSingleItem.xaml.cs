/*
 * Code-behind for a swap quote card: double-clicking a price side calls the view model's Order
 * with a "1" or "0" code. The code is inverted when IsBaseCCY() is false, so the same side sends
 * opposite codes for base and non-base trading currencies.
 */
using GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalvaTix.DalveVel.PlugIns.SwapTrade.Views
{
    /// <summary>
    /// SwapFIQuoteCardSingleItem.xaml 的交互逻辑：掉期报价的近端、远端买卖价与倒计时，双击一边点击成交
    /// </summary>
    public partial class SwapFIQuoteCardSingleItem : UserControl
    {
        public SwapFIQuoteCardSingleItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 双击近端买价/远端卖价一边：近端卖出、远端买入基础货币（基础货币为交易币种时为"1"，否则为"0"），
        /// 与远期单卡相同
        /// </summary>
        private void Sell_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var deal = this.DataContext as SwapFIQuoteCardSingleItemViewModel;
            // For example, with a base trading currency Sell sends "1" and Buy sends "0";
            // otherwise Sell sends "0" and Buy sends "1".
            deal.Order(deal.IsBaseCCY() ? "1" : "0");
        }

        /// <summary>
        /// 双击近端卖价/远端买价一边：近端买入、远端卖出基础货币
        /// </summary>
        private void Buy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var deal = this.DataContext as SwapFIQuoteCardSingleItemViewModel;
            deal.Order(deal.IsBaseCCY() ? "0" : "1");
        }
    }
}
