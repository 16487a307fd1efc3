/*
 * Code-behind for the forward quote card; every handler casts DataContext to
 * ForwardFIQuoteCardMultiItemViewModel. The tenor checkbox switches the view model's TenorType
 * between "1" and "2". The add button checks the logged-in user's GROUPNAME in DataCenter and the
 * selected currency pair, then opens a request window bound to a new ForwardFrqViewModel built
 * from the card.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.PlugIns.OutrightTrade.Views
{
    /// <summary>
    /// ForwardFIQuoteCardMultiItem.xaml 的交互逻辑：远期报价卡片，发起远期询价
    /// </summary>
    public partial class ForwardFIQuoteCardMultiItem : UserControl
    {
        public ForwardFIQuoteCardMultiItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 标准期限："1" 按所选期限，"2" 按所选日期
        /// </summary>
        private void standardTenorCb_Checked(object sender, RoutedEventArgs e)
        {
            (DataContext as ForwardFIQuoteCardMultiItemViewModel).TenorType = "1";
        }

        private void standardTenorCb_Unchecked(object sender, RoutedEventArgs e)
        {
            (DataContext as ForwardFIQuoteCardMultiItemViewModel).TenorType = "2";
        }

        /// <summary>
        /// 发起远期询价：requires the user's group and a pair, as the spot and swap cards do; each
        /// click opens a new request window registered with the card.
        /// </summary>
        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            string groupName = (string)DataCenter.Instance.GetData("GROUPNAME");
            // GROUPNAME is written at login from the reply's private part. If it is null or empty,
            // no request window opens.
            if (groupName.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "当前用户未分配用户组，无法发起交易，请联系系统管理员添加用户组");
                return;
            }
            var vm = DataContext as ForwardFIQuoteCardMultiItemViewModel;
            if (vm.CurrencyPair.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择交易币种对");
                return;
            }
            // The window is linked to its view model and added to the card's collection before
            // GetValuedate runs. It opens modeless, so several requests can be open at once.
            ForwardFrqWindow forwardFrqWindow = new ForwardFrqWindow();
            ForwardFrqViewModel forwardFrqViewModel = new ForwardFrqViewModel(vm);
            forwardFrqViewModel.panelWindow = forwardFrqWindow;
            vm.FxFrqViewModelCollection.Add(forwardFrqViewModel);
            forwardFrqWindow.DataContext = forwardFrqViewModel;
            forwardFrqViewModel.GetValuedate();
            forwardFrqWindow.Show();
        }
    }
}
