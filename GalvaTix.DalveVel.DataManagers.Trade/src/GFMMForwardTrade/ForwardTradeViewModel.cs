/*
 * Hosts the forward trade screen. It reads its tenors from its own configuration file and, when
 * asked to add a card, creates a linked pair of a multi-item quote card and a single-item card, up
 * to a configured maximum.
 */
using System.Collections.ObjectModel;
using System.Windows;

using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Utility;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.TerminalFramework.Core;
using GalvaTix.DalveVel.DataManagers.StatusBar;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using log4net;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade
{
    public class ForwardTradeViewModel : TradeViewModel
    {
        public ObservableCollection<ComRfqItemBase> ComRfqItemCollection = new ObservableCollection<ComRfqItemBase>();

        public ForwardTradeViewModel()
            : base()
        {
            // Assigned after the base constructor has run, so it only affects later reads of
            // tenorConfigPath.
            tenorConfigPath = "ForwardTenorConfig.xml";
        }

        protected override void Add(object param)
        {
            // MaxSubNum is read on every Add, and a non-integer value makes int.Parse throw.
            int maxOpenNumber = int.Parse(GalvaTix.Framework.Core.ConfigFactory.GetConfigManager().GetValue("MaxSubNum").ToString());

            // The limit is checked against the single-item collection. With MaxSubNum 5 and four
            // cards open, a fifth is added; with five open, the alert is shown instead.
            if (FIQuoteCardSingleItemViewModelCollection.Count < maxOpenNumber)
            {
                // The constructor runs Initiate, which copies this screen's tenor list, before the
                // initializer sets QuoteChannelName.
                ForwardFIQuoteCardMultiItemViewModel forwardFIQuoteCardMultiItemViewModel = new ForwardFIQuoteCardMultiItemViewModel(this) { QuoteChannelName = this.QuoteChannelName };
                FiQuoteCardMultiItemViewModelCollection.Add(forwardFIQuoteCardMultiItemViewModel);

                var forwardFIQuoteCardSingleItemViewModel = new ForwardFIQuoteCardSingleItemViewModel();
                // The single-item card is initialized from the multi-item card only after that
                // card is fully set up.
                forwardFIQuoteCardSingleItemViewModel.InitiateFIQuoteCard(forwardFIQuoteCardMultiItemViewModel);

                FIQuoteCardSingleItemViewModelCollection.Add(forwardFIQuoteCardSingleItemViewModel);

                StatusBarViewModel.CardAmount = FIQuoteCardSingleItemViewModelCollection.Count;
            }
            else
            {
                AlertWindow.ShowDialog("提示", string.Format("已打开{0}个报价窗口，超过最大限制，不允许继续订阅！", maxOpenNumber));
            }
        }
    }
}
