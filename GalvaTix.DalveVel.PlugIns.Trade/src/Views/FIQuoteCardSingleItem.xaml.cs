/*
 * Code-behind for one quote card item: mouse events on its buy and sell buttons go to the
 * FIQuoteCardSingleItemViewModel found in DataContext. Double-clicks place an order through Order,
 * and hovering toggles buy or sell title borders on the view model's ParentViewModel. Each of
 * these handlers first checks IsBaseCCY, which swaps the order code and the title that each button
 * maps to. The constructor reads two storyboards from the control's resources, so
 * InitializeComponent must run before those lookups.
 */
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows.Media.Animation;
using System.Windows.Input;

namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    /// <summary>
    /// FIQuoteCardSingleItem.xaml 的交互逻辑
    /// </summary>
    public partial class FIQuoteCardSingleItem : UserControl
    {
        #region 构造函数
        // 构造函数
        public FIQuoteCardSingleItem()
        {
            // 基于界面配置的初始化
            InitializeComponent();

            // 获取报价成功和成交成功的动画
            QuoteSb = this.Resources["QuoteStoryBoardWaiting"] as Storyboard;
            // The as casts leave QuoteSb or TradeSb null, rather than throwing, when a resource
            // key is missing or holds something other than a Storyboard.
            TradeSb = this.Resources["TradeStoryBoardWaiting"] as Storyboard;
        }
        #endregion

        #region Event Handler
        // 对非本位币进行双击下单
        private void btnSell_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // 判断是否为本位币
            FIQuoteCardSingleItemViewModel handler = DataContext as FIQuoteCardSingleItemViewModel;
            // The button handlers assume DataContext is an FIQuoteCardSingleItemViewModel, since
            // the as cast gives null otherwise. The sell button sends "1" for a base currency and
            // "0" otherwise, while the buy button sends the reverse, so the two buttons on one
            // card never send the same code.
            if (handler.IsBaseCCY())
            {
                handler.Order("1");
            }
            else
            {
                handler.Order("0");
            }
        }

        // 对本位币进行双击下单
        private void btnBuy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // 判断是否为本位币
            FIQuoteCardSingleItemViewModel handler = DataContext as FIQuoteCardSingleItemViewModel;

            if (handler.IsBaseCCY())
            {
                handler.Order("0");
            }
            else
            {
                handler.Order("1");
            }
        }

        // 交易反馈信息
        private void responseInfoButton_Click(object sender, RoutedEventArgs e)
        {
            // The border is hidden by setting the view model property, not the element, so the
            // change goes through the view model.
            FIQuoteCardSingleItemViewModel handler = DataContext as FIQuoteCardSingleItemViewModel;
            handler.ResponseInfoBorderVisibility = Visibility.Collapsed;
            // Marking the event handled stops the click from bubbling further up to the containers
            // of this card.
            e.Handled = true;
        }


        // 鼠标移入买入按钮时显示标题
        private void btnBuy_MouseEnter(object sender, MouseEventArgs e)
        {
            FIQuoteCardSingleItemViewModel handler = DataContext as FIQuoteCardSingleItemViewModel;
            // Hovering follows the same swap as ordering: over the buy button the buy title shows
            // for a base currency, and the sell title shows otherwise.
            if (handler.IsBaseCCY())
            {
                handler.ParentViewModel.BorderBuyTitleVisibility = Visibility.Visible;
            }
            else
            {
                handler.ParentViewModel.BorderSellTitleVisibility = Visibility.Visible;
            }
        }

        // 鼠标移出买入按钮时隐藏标题
        private void btnBuy_MouseLeave(object sender, MouseEventArgs e)
        {
            FIQuoteCardSingleItemViewModel handler = DataContext as FIQuoteCardSingleItemViewModel;
            // Both titles are collapsed, whichever one MouseEnter showed, so no title stays
            // visible after the pointer leaves.
            handler.ParentViewModel.BorderSellTitleVisibility = Visibility.Collapsed;
            handler.ParentViewModel.BorderBuyTitleVisibility = Visibility.Collapsed;
        }

        // 鼠标移入卖出按钮时显示标题
        private void btnSell_MouseEnter(object sender, MouseEventArgs e)
        {
            // 判断是否为本位币
            FIQuoteCardSingleItemViewModel handler = DataContext as FIQuoteCardSingleItemViewModel;
            // Mirror of btnBuy_MouseEnter: over the sell button the sell title shows for a base
            // currency and the buy title otherwise.
            if (handler.IsBaseCCY())
            {
                handler.ParentViewModel.BorderSellTitleVisibility = Visibility.Visible;
            }
            else
            {
                handler.ParentViewModel.BorderBuyTitleVisibility = Visibility.Visible;
            }
        }

        // 鼠标移出卖出按钮时隐藏标题
        private void btnSell_MouseLeave(object sender, MouseEventArgs e)
        {
            FIQuoteCardSingleItemViewModel handler = DataContext as FIQuoteCardSingleItemViewModel;
            handler.ParentViewModel.BorderSellTitleVisibility = Visibility.Collapsed;
            handler.ParentViewModel.BorderBuyTitleVisibility = Visibility.Collapsed;
        }

        #region 动画验证

        // 报价等待层可见性变化
        private void borderWaitingQuote_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        // 成交等待层可见性变化
        private void borderWaitingTrade_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        #endregion

        #region Private Member

        // 当前窗口下的报价成功动画板
        private Storyboard QuoteSb;

        // 当前窗口下的成交成功动画板
        private Storyboard TradeSb;


        // 交易量
        private double preVolumn = 0;

        #endregion
    }
}
