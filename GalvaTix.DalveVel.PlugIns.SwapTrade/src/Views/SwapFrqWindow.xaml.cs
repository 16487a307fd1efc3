/*
 * Drives a topmost swap request window that can be dragged by its header and is bound to a
 * SwapFrqViewModel. Confirming maps the radio selection onto opposite direction codes for the two
 * legs. The close button either closes the window or only hides it, depending on whether a trade
 * id is shown. The window also listens for authorization events and, for events whose trade id
 * matches its view model, opens an ExcessQuoteAuth dialog modally, opening no new one while the
 * previous dialog reports it is still open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.CommonControl;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.PlugIns.Trade;
using GalvaTix.Framework.Core.Events;
using GalvaTix.PlugInFramework.Core;
namespace Galvatix.DalveVel.PlugIns.SwapTrade.Views
{
	/// <summary>
	/// Interaction logic for SwapFrqWindow.xaml
	/// </summary>
	public partial class SwapFrqWindow : Window
	{
        /// <summary>
        /// The last authorization dialog this window opened; it stays null until the first matching
        /// auth event arrives.
        /// </summary>
        ExcessQuoteAuth authWindow = null;
        
#region constructure
        /// <summary>
        /// 构造
        /// </summary>
		public SwapFrqWindow()
		{
			// Required to initialize variables
			InitializeComponent();
			
            //按住标题栏拖动窗口
            this.bdrHeader.MouseLeftButtonDown += (s, e) =>
                    {
                // Only single presses start DragMove, so a double click on the header does not
                // begin a drag.
                if (e.ClickCount == 1)
                    this.DragMove();
            };

            this.Topmost = true;

            // Every SwapFrqWindow instance receives each AuthEvent; StartAuth filters by trade id.
            EventAggregator.Instance.GetEvent<AuthEvent>().Subscribe(StartAuth);
		}
#endregion

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
            this.Close();
		}

        private void CloseWindowButton_Click(object sender, RoutedEventArgs e)
        {
            // An empty trade id box means no trade is attached, so the window can be closed
            // outright.
            if (TradeId.Text == "")
            {
                this.Close();
            }
            else
            {
                //业务员可能关闭了窗口，但可以点击交易按钮，并且直接回应成交，那么转发器应该将此笔报价转发/覆盖到报价/交易窗口。
                this.Hide();
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void ntbBuyFaceValue_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void confirmButton_Click(object sender, RoutedEventArgs e)
        {
            var value = (this.DataContext as SwapFrqViewModel);

            // Checked gives TradeDirection "0" and TradeDirection2 "1"; unchecked or null gives
            // "1" and "0", so the two legs always get opposite codes.
            if (radSellSettlementSpeedBuy.IsChecked == true && radSellSettlementSpeedBuy.IsChecked.Value)
            {
                value.TradeDirection = "0";
                value.TradeDirection2 = "1";
            }
            else
            {
                value.TradeDirection = "1";
                value.TradeDirection2 = "0";
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {

        }

        

        private void BuySubmit_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BuyReject_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 执行授权
        /// </summary>
        /// <param name="auth"></param>
        private void StartAuth(object auth)
        {
            TradeViewModelArgs authItem = auth as TradeViewModelArgs;
            
            SwapFrqViewModel viewModel = (this.DataContext as SwapFrqViewModel);
            // Only the window whose view model holds the event's trade id reacts; other windows
            // ignore the event.
            if (viewModel.TradeId == authItem.TradeId)
            {
                // The first matching event creates the dialog and shows it modally; ShowDialog
                // blocks until the dialog closes.
                if (authWindow == null)
                {
                    authWindow = new ExcessQuoteAuth(authItem);
                    authWindow.ShowDialog();
                }
                else
                {
                    // A new dialog replaces the old one only when IsOpened is false, so a dialog
                    // that is still open is not duplicated.
                    if (!authWindow.IsOpened)
                    {
                        authWindow = new ExcessQuoteAuth(authItem);
                        authWindow.ShowDialog();
                    }
                }
            }
        }
	}
}
