/*
 * Code-behind for a WPF control that hosts the commodity forward trade tabs, with handlers that
 * mostly read the ComForwardTradeViewModel from DataContext and hand the work to it. Buttons open
 * modeless RFQ and inquiry-order windows, a modal termination window, or request deal and
 * termination receipts by ID. Double-clicks reopen the view model's current RFQ, order or
 * termination window, or build and register a new order view model. Other handlers clear tab
 * flashing, reset sorting on two order grids and toggle row details. Every view-model handler
 * needs DataContext to already be a ComForwardTradeViewModel, since the 'as' cast gives null
 * otherwise.
 */
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using LorroNo.PlugIns.OutrightTrade.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace LorroNo.PlugIns.OutrightTrade
{
    /// <summary>
    /// Interaction logic for ComOutrightTradeInsideTemplate.xaml
    /// </summary>
    public partial class ComOutrightTradeInsideTemplate
    {
        public ComOutrightTradeInsideTemplate()
        {
            InitializeComponent();
        }

        public void BindingDatagrid(ComForwardTradeViewModel dataContext)
        {
            // Stores this control's CTradeResultGrid in the view model's DataGrid property so
            // view-model code can reach the grid control directly.
            dataContext.DataGrid = this.CTradeResultGrid;
        }

        /// <summary>
        /// 询价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RfqButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as ComForwardTradeViewModel;
            // CanOpenRfqWindow limits both RFQ and inquiry-order windows; when it refuses, an
            // alert titled with the "Tip" resource says too many commodity inquiry windows are
            // open.
            if (viewModel.CanOpenRfqWindow())
            {
                FrqWindow window = new FrqWindow();
                // The window is bound before Show, and Show is modeless, so several windows can be
                // open at once, which is why the count is checked first.
                viewModel.RfqBindData(window);
                window.Show();
            }
            else
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "商品询价窗口打开过多，请先关闭其他询价窗口后再试");
            }           
        }
        /// <summary>
        /// 询价挂单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderButton_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as ComForwardTradeViewModel;
            if (viewModel.CanOpenRfqWindow())
            {
                InquiryOrderWindow window = new InquiryOrderWindow();
                // Same limit and pattern as the RFQ button, but the view model binds the window
                // for placing an inquiry order.
                viewModel.OrderBindData(window);
                window.Show();
            }
            else
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "商品询价挂单窗口打开过多，请先关闭其他询价窗口后再试");
            }
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rfqItemGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // CurrentItem is null when the grid has no current item, and such double-clicks are
            // ignored; the view model then acts on its own selection, not on objItem.
            object objItem = (sender as DataGrid).CurrentItem;

            if (objItem != null)
            {

                var viewModel = this.DataContext as ComForwardTradeViewModel;

                viewModel.ShowRfqWindow();
            }
        }
       
        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rfqOrderItemGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            object objItem = (sender as DataGrid).CurrentItem;

            if (objItem != null)
            {

                // An order item that already carries a view model reopens its window; otherwise a
                // new ComForwardOrderViewModel is built from the parent's lists, product and quote
                // data.
                var viewModel = this.DataContext as ComForwardTradeViewModel; if (viewModel.SelectedRfqOrderItem.ComRfqViewModel != null)
                {
                    viewModel.ShowRfqOrderWindow();
                }
                else
                {
                    //设置orderidViewModel的初始值
                    var orderidViewModel = new ComForwardOrderViewModel(viewModel.TargetList, viewModel.TotalProductList, viewModel.Product, viewModel.QuoteDs, viewModel);
                    // The 'as' cast yields null if the selected item is not a
                    // ComForwardRfqOrderItem.
                    orderidViewModel.SetWindowValue(viewModel.SelectedRfqOrderItem as ComForwardRfqOrderItem);
                    //创建清单询价挂单窗口，将viewModel绑定到窗口，添加到清单项的属性中
                    var window = new InquiryOrderWindow();
                    window.DataContext = orderidViewModel;
                    orderidViewModel.RfqWindow = window;
                    // Window and view model reference each other, and caching the view model on
                    // the item sends the next double-click on this row down the first branch.
                    viewModel.SelectedRfqOrderItem.ComRfqViewModel = orderidViewModel;
                    window.Show();
                    //保存到datamanger中
                    var dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                    // Indexer assignment replaces any existing entry for the same TradeID instead
                    // of throwing on a duplicate key.
                    dataManager.TradeidToComForwardOrderViewModel[orderidViewModel.TradeID] = orderidViewModel;
                }
            }
        }

        /// <summary>
        /// 终止按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Terminate_Click(object sender, RoutedEventArgs e)
        {
            TerminationWindow terminateWindow = new TerminationWindow();
            var viewModel = this.DataContext as ComForwardTradeViewModel;
            viewModel.TerminationBindData(terminateWindow);
            // ShowDialog is modal and blocks until the termination window closes, unlike the RFQ
            // and order windows.
            terminateWindow.ShowDialog();
        }

        /// <summary>
        /// 双击终止行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void terminationItemGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            object objItem = (sender as DataGrid).CurrentItem;

            if (objItem != null)
            {

                var viewModel = this.DataContext as ComForwardTradeViewModel;

                // Opens the termination window for the view model's current termination selection.
                viewModel.ShowTerminationindow();
            }
        }
        /// <summary>
        /// 成交回执
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewButton_Click(object sender, RoutedEventArgs e)
        {
            var comDealItem = (sender as Button).DataContext as ComDealItem;
            // The button's DataContext is the row's ComDealItem; its TradeId goes to the static
            // receipt request.
            ComTransactionConfirmationHandler.DoRequest(comDealItem.TradeId);
        }
        /// <summary>
        /// 终止回执
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewTerminationButton_Click(object sender, RoutedEventArgs e)
        {
            var comDealItem = (sender as Button).DataContext as ComForwardRfqTerminationItem;
            // The termination row's APPLYSEQ, not a trade ID, identifies the receipt to request.
            ComTerminationTransactionConfirmationHandler.DoRequest(comDealItem.APPLYSEQ);
        }
        /// <summary>
        /// tab闪烁切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comTrade_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so selection changes in grids or lists
            // inside the tabs also arrive here; only the TabControl's own changes continue.
            if (!(e.Source is TabControl))
            {
                return;
            }
            TabControl tb = sender as TabControl;
            if (tb != null)
            {
                var viewModel = this.DataContext as ComForwardTradeViewModel;
                if (viewModel.OrderFlash)
                {
                    // Only selecting the tab at index 2 (the third tab) clears the flash flag;
                    // selecting any other tab leaves it set.
                    if (tb.SelectedIndex == 2)
                    {
                        viewModel.OrderFlash = false;
                    }
                }

            }
        }
        /// <summary>
        /// 重置排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MetroButton_Click(object sender, RoutedEventArgs e)
        {
            // Ignores Click events raised by anything other than a MetroButton.
            if (!(e.Source is MetroUiToolkit.MetroButton))
            {
                return;
            }

            // Clearing the view's sort descriptions restores source order, but column header
            // arrows keep their state, so each column's SortDirection is cleared too.
            CollectionViewSource.GetDefaultView(this.rfqOrderItemGrid.ItemsSource).SortDescriptions.Clear();

            for (int i = 0; i < this.rfqOrderItemGrid.Columns.Count; i++)
            {
                this.rfqOrderItemGrid.Columns[i].SortDirection = null;
            }
            // Marks the routed Click as handled so it stops bubbling past this handler.
            e.Handled = true;
        }
        /// <summary>
        /// 重置历史明细排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MetroButton_ClickAll(object sender, RoutedEventArgs e)
        {
            if (!(e.Source is MetroUiToolkit.MetroButton))
            {
                return;
            }

            // Same reset as above, applied to the history grid's view and columns.
            CollectionViewSource.GetDefaultView(this.rfqOrderItemHisGrid.ItemsSource).SortDescriptions.Clear();

            for (int i = 0; i < this.rfqOrderItemHisGrid.Columns.Count; i++)
            {
                this.rfqOrderItemHisGrid.Columns[i].SortDirection = null;
            }
            e.Handled = true;
        }

        private void RowDoubleClick(object sender, RoutedEventArgs e)
        {
            DataGridRow row = (DataGridRow)sender;
            // Collapsed becomes Visible; Visible or Hidden becomes Collapsed, so a hidden row also
            // ends up collapsed.
            if (row.DetailsVisibility == Visibility.Collapsed)
            {
                row.DetailsVisibility = Visibility.Visible;
            }
            else
            {
                row.DetailsVisibility = Visibility.Collapsed;
            }

        }

    }
}
