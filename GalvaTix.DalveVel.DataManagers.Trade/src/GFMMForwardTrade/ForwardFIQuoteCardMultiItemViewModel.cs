/*
 * Backs one forward quote card that groups several quote items. It holds the card's input state,
 * checks the amount and currency pair before subscribing, and passes subscribe, unsubscribe and
 * delete actions to each item through Foreach. The constructor that takes a ForwardTradeViewModel
 * sets ParentViewModel before Initiate copies the parent's tenor list, and DeleteQuote relies on
 * that same parent. A successful subscription shows the unsubscribe control and disables
 * subscribing. The card also listens for UnsubscribeEvent and cancels only the item whose request
 * ID matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.ComponentModel;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Utility;
using System.Windows;
using GalvaTix.DalveVel.Infrastructure.Event;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade
{
    public class ForwardFIQuoteCardMultiItemViewModel : FIQuoteCardMultiItemViewModelBase
    {
        
        /// <summary>
        /// Writing this public field directly skips the change notification that the MinStartDate
        /// setter raises. It starts at the time the object is created.
        /// </summary>
        public DateTime minStartDate = DateTime.Now;
      
        public DateTime MinStartDate
        {
            get { return minStartDate; }
            set
            {
                if (value != minStartDate)
                {
                    minStartDate = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("MinStartDate"));
                }
            }
        }
        private string language = "zh-CN";
        public string Language
        {
            get { return language; }
            set
            {
                if (value != language)
                {
                    language = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Language"));
                }
            }
        }

        private ICommand subscribeCommand = null;
        public ICommand SubscribeCommand
        {
            get { return subscribeCommand; }
            set
            {
                if (value != this.subscribeCommand)
                {
                    subscribeCommand = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("SubscribeCommand"));
                }
            }
        }

        private ICommand unsubscribeCommand = null;
        public ICommand UnSubscribeCommand
        {
            get { return unsubscribeCommand; }
            set
            {
                if (value != this.unsubscribeCommand)
                {
                    unsubscribeCommand = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("UnSubscribeCommand"));
                }
            }
        }

        private Visibility unsubscribeVisible = Visibility.Collapsed;
        public Visibility UnsubscribeVisible
        {
            get { return unsubscribeVisible; }
            set
            {
                if (value != this.unsubscribeVisible)
                {
                    unsubscribeVisible = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("UnsubscribeVisible"));
                }
            }
        }

        private string toggleButtonName = "Subscribe";
        public string ToggleButtonName
        {
            get { return toggleButtonName; }
            set
            {
                if (value != toggleButtonName)
                {
                    toggleButtonName = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("ToggleButtonName"));
                }
            }
        }

        /// <summary>
        /// Starts as today's date in yyyy/MM/dd form. ForwardFrqViewModel copies this string and
        /// parses it with DateTime.Parse, so it has to stay a parseable date.
        /// </summary>
        private string nearTenor = DateTime.Now.ToString("yyyy/MM/dd");
        public string NearTenor
        {
            get { return nearTenor; }
            set
            {
                if (value != nearTenor)
                {
                    nearTenor = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("NearTenor"));
                }
            }
        }

        public ForwardFIQuoteCardMultiItemViewModel()
        {
            // The commands are created in the parameterless constructor, which the parent-aware
            // constructor chains to, so every card gets them whichever constructor is used.
            this.SelectProductNameCommand = new BasicCommand<object>(SelectProductName);

            // CanSubscribe always returns true, so the command's enabled state never blocks
            // subscribing. The real checks run inside Subscribe through NotEmptyValiadate.
            this.SubscribeCommand = new BasicCommand<object>(Subscribe, (obj) => CanSubscribe());
            this.UnSubscribeCommand = new BasicCommand<object>(UnSubscribe);
            this.ChangeCurrencyCommand = new BasicCommand<object>(ChangeCurrency);
            this.BorderBuyTitleVisibility = System.Windows.Visibility.Collapsed;
            this.BorderSellTitleVisibility = System.Windows.Visibility.Collapsed;
            this.LockBorderVisibility = Visibility.Collapsed;
            this.FullLockVisibility = Visibility.Visible;
            // Registers with the application-wide aggregator, so an UnsubscribeEvent raised
            // elsewhere reaches this card's UnSubscribeInfo.
            GalvaTix.Framework.Core.Events.EventAggregator.Instance.GetEvent<UnsubscribeEvent>().Subscribe(UnSubscribeInfo);
        }

        private bool CanSubscribe()
        {
            return true;
        }

        public ForwardFIQuoteCardMultiItemViewModel(ForwardTradeViewModel parentViewModel)
            : this()
        {
            // ParentViewModel has to be set before Initiate, because InitTenorList reads
            // ParentViewModel.TenorCollection.
            this.ParentViewModel = parentViewModel;
            Initiate();
        }

        /// <summary>
        /// Defaults to "2". ForwardFrqViewModel sends the NearTenor date as the value date when
        /// this is "2", and the selected tenor key when it is "1".
        /// </summary>
        private string tenorType = "2";
        public string TenorType
        {
            get { return tenorType; }
            set
            {
                if (value != tenorType)
                {
                    tenorType = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("TenorType"));
                }
            }
        }
        private void SelectProductName(object product)
        {
        }


        /// <summary>
        /// Checks run in order and stop at the first failure with its own notice: amount present,
        /// amount above zero after removing commas, pair chosen, pair supported. A non-numeric
        /// amount shows the same notice as a missing amount.
        /// </summary>
        protected override bool NotEmptyValiadate()
        {
            bool isTrue = true;
            double volumnValue;

            // TryParse runs on the text with commas removed, so "1,000" is read as 1000. The
            // parsed value is only checked in the else branch.
            if (string.IsNullOrEmpty(this.Volumn) || !double.TryParse(this.Volumn.Replace(",", ""), out volumnValue))
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请输入交易金额");
                return false;
            }
            else
            {
                if (volumnValue <= 0)
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "交易金额不能为0");
                    return false;
                }
            }
            if (this.CurrencyPair == null)
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请选择交易币种对");
                return false;
            }

            // Runs only after a pair has been chosen, so IsClickTradeCurrencyPair never sees a
            // null CurrencyPair here.
            if (!IsClickTradeCurrencyPair())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "目前不支持该币种对订阅");
                return false;
            }
            return isTrue;
        }

        void Subscribe(object obj)
        {
            // If any check fails, nothing is subscribed and the button state stays as it was.
            if (NotEmptyValiadate())
            {
                this.Foreach(viewModel =>
                {
                    viewModel.SubscribeQuote();
                });
                // Runs once, after every item has been asked to subscribe.
                ShowUnsubscribe();
            }
        }

        void ShowUnsubscribe()
        {
            this.UnsubscribeVisible = Visibility.Visible;
            this.SubscribeEnabled = false;
        }

        public override void DeleteQuote(object param)
        {

            // In trade mode, each item releases its risk control before its subscription is
            // dropped.
            if (IsTradeMode)//释放敞口
                this.Foreach(item => item.ReleaseRiskControl());

            // Subscriptions are cancelled before the card and its items are removed from the
            // parent's collections.
            UnSubscribe(string.Empty);
            ParentViewModel.FiQuoteCardMultiItemViewModelCollection.Remove(this);
            this.Foreach(s =>
            {
                ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Remove(s);
            });
            // The count is taken from the single-item collection after removal, the same
            // collection that Add compares against MaxSubNum.
            ParentViewModel.StatusBarViewModel.CardAmount = ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count;
        }
        /// <summary>
        /// Every card receives each UnsubscribeEvent, so the request-ID match leaves other cards'
        /// items subscribed. Items with a different QuoteReqID are left alone.
        /// </summary>
        public new void UnSubscribeInfo(string reqId)
        {
            this.Foreach(qs => { 
                if(qs.QuoteReqID == reqId)
                {
                   // Logs a countdown-ended notice for each matching item before unsubscribing it.
                   string metadata = "倒计时结束，取消订阅";
                   LogHelper.GetSystemLogger().Info(metadata);
                   qs.UnsubcribeQuote();
                }
            }
            );
        }
        /// <summary>
        /// Cancels every item whatever param holds; DeleteQuote passes an empty string.
        /// UnsubscribeVisible and SubscribeEnabled are not reset here.
        /// </summary>
        public override void UnSubscribe(object param)
        {
            this.Foreach(viewModel =>
            {
                viewModel.UnsubcribeQuote();
            });
        }

        public void Initiate()
        {
            // The product list is built first, then the tenor list is copied from the parent.
            InitProductList();
			InitTenorList();
        }
		protected override void InitTenorList()
		{
            // Builds a new collection from the parent's items. Adding or removing entries on this
            // card does not change the parent's list, but the ComboxItem objects are shared.
            TenorCollection = new ObservableCollection<ComboxItem>(ParentViewModel.TenorCollection);
		}
    }
}
