/*
 * Code-behind for a quote card bound to an FIQuoteCardMultiItemViewModel that opens two kinds of
 * modeless trade windows: a spot request window and an inquiry order window. Both handlers first
 * require a user group name from DataCenter and a selected currency pair. Each then gives the card
 * a fresh request id and creates a child view model linked to the card. It adds that view model to
 * FxFrqViewModelCollection, calls Initiate, and wires the window and view model to each other
 * before showing the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using System.Windows.Threading;

namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    public partial class FIQuoteCardMultiItem
    {
        /// <summary>
        /// FIQuoteCardMultiItem的构造函数
        /// </summary>
        public FIQuoteCardMultiItem()
        {
            this.InitializeComponent();
            
            // Looked up after InitializeComponent because the storyboard is a resource declared in
            // the XAML, and the cast yields null if the key is absent.
            QuoteSb = Resources["QuoteStoryBoardWaiting"] as Storyboard;
        }

        private void txtPosition_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        double preVolumn = 0;
        Storyboard QuoteSb;

        /// <summary>
        /// 发起即期请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            string guId = (string)DataCenter.Instance.GetData("GROUPNAME");
            if (guId.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "当前用户未分配用户组，无法发起交易，请联系系统管理员添加用户组");
                return;
            }
            var quoteCard = this.DataContext as FIQuoteCardMultiItemViewModel;
            if (quoteCard.CurrencyPair.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择交易币种对");
                return;
            }
            // The window subscribes to AuthEvent when built, so it is created only once a pair is
            // chosen.
            FxFrqWindow frw = new FxFrqWindow();
            // The id is stored on the card before Initiate receives the card.
            quoteCard.ValueDateReqId = ReqIDGen.GenReqID();
            FxFrqViewModel fvm = new FxFrqViewModel();
            fvm.ParentViewModel = quoteCard;
            quoteCard.FxFrqViewModelCollection.Add(fvm);
            fvm.Initiate(quoteCard);
            fvm.panelWindow = frw;           
            frw.DataContext = fvm;
            
            // Show is modeless, so the card stays usable and several request windows can be open
            // at once, each kept in FxFrqViewModelCollection.
            frw.Show();
        }
        
        /// <summary>
        /// 发起询价请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addInquiryOrderButton_Click(object sender, RoutedEventArgs e)
        {
            string guId = (string)DataCenter.Instance.GetData("GROUPNAME");
            if (guId.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "当前用户未分配用户组，无法发起交易，请联系系统管理员添加用户组");
                return;
            }

            var quoteCard = this.DataContext as FIQuoteCardMultiItemViewModel;
            if (quoteCard.CurrencyPair.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择交易币种对");
                return;
            }
            quoteCard.ValidReqId = ReqIDGen.GenReqID();
            // The constructor receives the card's own parent view model, but ParentViewModel on
            // the new view model is then set to the card itself.
            FxInquiryOrderViewModel fivm = new FxInquiryOrderViewModel(quoteCard.ParentViewModel);
            fivm.ParentViewModel = quoteCard;
            quoteCard.FxFrqViewModelCollection.Add(fivm);
            fivm.Initiate(quoteCard);

            FxInquiryOrderWindow fiw = new FxInquiryOrderWindow(fivm);
            fivm.panelWindow = fiw;

            // Detail entry is enabled before the window is shown.
            fivm.DetailEnabled = true;           

            fiw.Show();
        }
    }
}
