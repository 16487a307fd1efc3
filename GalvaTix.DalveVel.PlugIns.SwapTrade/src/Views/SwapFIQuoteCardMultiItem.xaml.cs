/*
 * Code-behind for a swap quote card that maps the near-leg and far-leg tenor checkboxes onto the
 * view model's tenor-type codes and, on the add button, opens a linked child window. The add path
 * first checks the user's group, then the view model's Validate result. Only when both pass does
 * it build a SwapFrqWindow with its own view model, register that view model in the card's
 * FxFrqViewModelCollection and show the window without blocking.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using CustomWindow = GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using Galvatix.DalveVel.PlugIns.SwapTrade.Views;

namespace GalvaTix.DalveVel.PlugIns.SwapTrade.Views
{
    /// <summary>
    /// SwapFIQuoteCardMultiItem.xaml 的交互逻辑
    /// </summary>
    public partial class SwapFIQuoteCardMultiItem : UserControl
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public SwapFIQuoteCardMultiItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 近端、远端标准期限："1" 按所选期限，"2" 按所选日期
        /// </summary>
        private void standardTenorCb_Checked(object sender, RoutedEventArgs e)
        {
            (DataContext as SwapFIQuoteCardMultiItemViewModel).TenorType = "1";
        }

        private void standardTenorCb_Unchecked(object sender, RoutedEventArgs e)
        {
            (DataContext as SwapFIQuoteCardMultiItemViewModel).TenorType = "2";
        }

        /// <summary>
        /// Far-leg counterpart of the handlers above: it writes TenorType2 and leaves the near
        /// leg's TenorType untouched.
        /// </summary>
        private void farStandardTenorCb_Checked(object sender, RoutedEventArgs e)
        {
            (DataContext as SwapFIQuoteCardMultiItemViewModel).TenorType2 = "1";
        }

        private void farStandardTenorCb_Unchecked(object sender, RoutedEventArgs e)
        {
            (DataContext as SwapFIQuoteCardMultiItemViewModel).TenorType2 = "2";
        }

        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            string newsState = (string)DataCenter.Instance.GetData("GROUPNAME");
            // A missing or empty GROUPNAME entry blocks trading before any leg validation runs.
            if (newsState.IsNullOrEmpty())
            {
                CustomWindow.AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "当前用户未分配用户组，无法发起交易，请联系系统管理员添加用户组");
                return;
            }
            SwapFIQuoteCardMultiItemViewModel vm = DataContext as SwapFIQuoteCardMultiItemViewModel;
            // Validate returns 1, 2 or 3 for the failures handled below; any other value falls
            // through and opens the window.
            int messageState = vm.Validate();
            if (messageState == 1)//近端期限为空
            {
                CustomWindow.AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择近端期限");
                return;
            }
            else if (messageState == 2)//远端期限为空
            {
                CustomWindow.AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择远端期限");
                return;
            }
            else if (messageState == 3)//近端日期必须小于远端日期
            {
                CustomWindow.AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "近端日期必须小于远端日期");
                return;
            }
            SwapFrqWindow swapFrqWindow = new SwapFrqWindow();
            SwapFrqViewModel swapFrqViewModel = new SwapFrqViewModel(vm);
            // The child view model keeps its own window and the card's collection keeps the view
            // model, so each successful click adds one more entry.
            swapFrqViewModel.panelWindow = swapFrqWindow;
            vm.FxFrqViewModelCollection.Add(swapFrqViewModel);
            swapFrqWindow.DataContext = swapFrqViewModel;
            // Value dates are requested after the DataContext is set and before the window is
            // shown.
            swapFrqViewModel.GetValuedate();
            swapFrqWindow.Show();
        }
    }
}
