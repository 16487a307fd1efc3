/*
 * Manages the swap quote card list. AddCommand adds a paired SwapFIQuoteCardMultiItemViewModel and
 * SwapFIQuoteCardSingleItemViewModel until the MaxSubNum config limit is reached, and it updates
 * the status bar card count. The constructor points tenorConfigPath at SwapTenorConfig.xml. The
 * export override passes DealItemCollection to ExportExcelHandler on a BackgroundWorker.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade
{
    public class SwapTradeViewModel : TradeViewModel
    {
        private ICommand addCommand = null;
        public ICommand AddCommand
        {
            get { return addCommand; }
            set
            {
                if (value != addCommand)
                {
                    addCommand = value;
                    OnPropertyChanged("AddCommand");
                }
            }
        }

        public SwapTradeViewModel()
        {
            AddCommand = new BasicCommand<object>(Add);
            tenorConfigPath = "SwapTenorConfig.xml";
        }
        /// <summary>
        /// MaxSubNum is read on every call, and int.Parse throws if it is not an integer. Example:
        /// with MaxSubNum 5 and five single cards open, the alert appears and nothing is added.
        /// </summary>
        private void Add(object param)
        {
            int maxSub = int.Parse(ConfigFactory.GetConfigManager().GetValue("MaxSubNum").ToString());
            if (this.FIQuoteCardSingleItemViewModelCollection.Count < maxSub)
            {
                SwapFIQuoteCardMultiItemViewModel multiVM = new SwapFIQuoteCardMultiItemViewModel(this)
                {
                    QuoteChannelName = this.QuoteChannelName
                };
                FiQuoteCardMultiItemViewModelCollection.Add(multiVM);

                SwapFIQuoteCardSingleItemViewModel singleVM = new SwapFIQuoteCardSingleItemViewModel();
                // The single card is initialised from the multi card just created, and each one
                // goes into its own collection, so both lists grow by one together.
                singleVM.InitiateFIQuoteCard(multiVM);
                FIQuoteCardSingleItemViewModelCollection.Add(singleVM);
                StatusBarViewModel.CardAmount = FIQuoteCardSingleItemViewModelCollection.Count;
            }
            else
            {
                AlertWindow.ShowDialog("提示", string.Format("已打开{0}个报价窗口，超过最大限制，不允许继续订阅！", maxSub));
            }
        }

        public override void ExportBackWroker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The export result becomes the BackgroundWorker's Result, which its completion
            // handler can read; e.Argument must be non-null because ToString is called on it.
            e.Result = ExportExcelHandler.ExportExcel(e.Argument.ToString(), this.DealItemCollection, 3);
        }
    }
}
