/*
 * Holds the state of a swap quote card that has several items: near and far dates, two tenor lists
 * with their selections, the dealt currency and the subscribe controls. The parameterless
 * constructor sets defaults and registers UnSubscribeInfo for UnsubscribeEvent. The constructor
 * that takes the parent then sets ParentViewModel and calls Initiate, which copies the parent's
 * tenor list into a near-leg collection and a far-leg collection. Subscribe runs NotEmptyValiadate
 * first, and only then calls SubscribeQuote on each item that Foreach yields. Unsubscribing and
 * DeleteQuote go through the same Foreach, and DeleteQuote also removes this card and its items
 * from the parent's collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Event;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade
{
    public class SwapFIQuoteCardMultiItemViewModel : FIQuoteCardMultiItemViewModelBase
    {
        /// <summary>
        /// Defaults are today for the start and tomorrow for the end; the MinStartDate and
        /// MinEndDate properties wrap these fields and raise change notification.
        /// </summary>
        public DateTime minStartDate;
        public DateTime minEndDate;

        /// <summary>
        /// The constructor fills these with the culture-dependent ToShortDateString, while the
        /// NearTenor and FarTenor setters store the yyyy/MM/dd form.
        /// </summary>
        public string nearTenor;
        public string farTenor;

        /// <summary>
        /// Both default to "2"; NotEmptyValiadate applies its extra near-leg and far-leg tenor
        /// checks only when the matching value is "1".
        /// </summary>
        private string tenorType;
        private string tenorType2;

        private string tenor2;

        /// <summary>
        /// Selection and list for the far leg, kept alongside the base class's TenorCollection and
        /// SelectedTenor for the near leg.
        /// </summary>
        private ComboxItem selectedTenor2;
        private ObservableCollection<ComboxItem> tenorCollection2;

        private ICommand unsubscribeCommand;

        private Visibility unsubscribeVisible;

        private string toggleButtonName;

        //交易货币的列表
        private ObservableCollection<string> dealCurrencyList;

        public SwapFIQuoteCardMultiItemViewModel()
        {
            unsubscribeCommand = null;

            minStartDate = DateTime.Now;
            minEndDate = DateTime.Now.AddDays(1);

            nearTenor = DateTime.Now.ToShortDateString();
            farTenor = DateTime.Now.AddDays(1).ToShortDateString();

            tenorType = "2";
            tenorType2 = "2";

            tenorCollection2 = new ObservableCollection<ComboxItem>();
            unsubscribeVisible = Visibility.Collapsed;

            toggleButtonName = "Subscribe";
            dealCurrencyList = new ObservableCollection<string>();
            UnSubscribeCommand = new BasicCommand<object>(UnSubscribe);
            ChangeCurrencyCommand = new BasicCommand<object>(ChangeCurrency);

            BorderBuyTitleVisibility =  Visibility.Collapsed;
            BorderSellTitleVisibility = Visibility.Collapsed;
            LockBorderVisibility = Visibility.Collapsed;
            FullLockVisibility = Visibility.Visible;

            // Every instance subscribes to the same global event, so UnSubscribeInfo has to filter
            // by request id before acting.
            EventAggregator.Instance.GetEvent<UnsubscribeEvent>().Subscribe(UnSubscribeInfo);
        }

        /// <summary>
        /// ParentViewModel must be set before Initiate, because InitTenorList copies
        /// ParentViewModel.TenorCollection.
        /// </summary>
        public SwapFIQuoteCardMultiItemViewModel(SwapTradeViewModel parentViewModel)
            : this()
        {
            ParentViewModel = parentViewModel;
            Initiate();
        }

        public ICommand UnSubscribeCommand
        {
            get
            {
                return unsubscribeCommand;
            }
            set
            {
                if (value != unsubscribeCommand)
                {
                    unsubscribeCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("UnSubscribeCommand"));
                }
            }
        }

        public DateTime MinStartDate
        {
            get
            {
                return minStartDate;
            }
            set
            {
                if (value != minStartDate)
                {
                    minStartDate = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MinStartDate"));
                }
            }
        }

        public DateTime MinEndDate
        {
            get
            {
                return minEndDate;
            }
            set
            {
                if (value != minEndDate)
                {
                    minEndDate = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MinEndDate"));
                }
            }
        }

        public string NearTenor
        {
            get { return nearTenor; }
            set
            {
                if (value != nearTenor)
                {
                    // A non-empty value is parsed with DateTime.Parse and reformatted as
                    // yyyy/MM/dd, and an unparsable string makes the setter throw. Values that
                    // fail NotNullAndEmpty are stored unchanged. Because the comparison uses the
                    // raw input, the same date in another format is reformatted and still raises
                    // PropertyChanged.
                    if (value.NotNullAndEmpty())
                    {
                        nearTenor = DateTime.Parse(value).ToString("yyyy/MM/dd");
                    }
                    else
                    {
                        nearTenor = value;
                    }
                    OnPropertyChanged(new PropertyChangedEventArgs("NearTenor"));
                }
            }
        }

        public string FarTenor
        {
            get { return farTenor; }
            set
            {
                if (value != farTenor)
                {
                    // Same parsing and reformatting as NearTenor, applied to the far date.
                    if (value.NotNullAndEmpty())
                    {
                        farTenor = DateTime.Parse(value).ToString("yyyy/MM/dd");
                    }
                    else
                    {
                        farTenor = value;
                    }
                    OnPropertyChanged(new PropertyChangedEventArgs("FarTenor"));
                }
            }
        }

        public string TenorType
        {
            get { return tenorType; }
            set
            {
                if (value != tenorType)
                {
                    tenorType = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TenorType"));
                }
            }
        }

        public string TenorType2
        {
            get { return tenorType2; }
            set
            {
                if (value != tenorType2)
                {
                    tenorType2 = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TenorType2"));
                }
            }
        }

        public string Tenor2
        {
            get { return tenor2; }
            set
            {
                if (value != tenor2)
                {
                    tenor2 = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Tenor2"));
                }
            }
        }

        public ComboxItem SelectedTenor2
        {
            get
            {
                return selectedTenor2;
            }
            set
            {
                if (value != selectedTenor2)
                {
                    selectedTenor2 = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SelectedTenor2"));
                }
            }
        }

        public ObservableCollection<ComboxItem> TenorCollection2
        {
            get
            {
                return tenorCollection2;
            }
            set
            {
                if (value != tenorCollection2)
                {
                    tenorCollection2 = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TenorCollection2"));
                    // Setting the list also selects its first entry, so an assigned collection
                    // must contain at least one item.
                    SelectedTenor2 = tenorCollection2[0];
                }
            }
        }

        public Visibility UnsubscribeVisible
        {
            get { return unsubscribeVisible; }
            set
            {
                if (value != unsubscribeVisible)
                {
                    unsubscribeVisible = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("UnsubscribeVisible"));
                }
            }
        }

        public string ToggleButtonName
        {
            get { return toggleButtonName; }
            set
            {
                if (value != toggleButtonName)
                {
                    toggleButtonName = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ToggleButtonName"));
                }
            }

        }

        private void ChangeCurrency(object param)
        {
            if (CurrencyPair.NotNullAndEmpty())
            {
                // Removes the current Currency and the dot from the pair to get the other side.
                // For example, CurrencyPair "USD.CAD" with Currency "USD" gives "CAD", and running
                // it again with "CAD" gives "USD", so each call toggles the currency.
                Currency = CurrencyPair.Replace(Currency, "").Replace(".", "");
            }
        }

        //交易货币的列表
        public ObservableCollection<string> DealCurrencyList
        {
            get { return dealCurrencyList; }
            set
            {
                if (value != dealCurrencyList)
                {
                    dealCurrencyList = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("DealCurrencyList"));
                }
            }
        }

        public override void DeleteQuote(object param)
        {
            if (IsTradeMode)
            {
                // In trade mode each item releases its risk control before the quotes are
                // unsubscribed.
                this.Foreach(item => item.ReleaseRiskControl());
            }
            // Quotes are unsubscribed before the card and its single items leave the parent's
            // collections.
            UnSubscribe("");
            ParentViewModel.FiQuoteCardMultiItemViewModelCollection.Remove(this);
            this.Foreach(s =>
                {
                    ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Remove(s);
                });
            // The status bar counts single items, not multi-item cards, so the count is read after
            // those items have been removed.
            ParentViewModel.StatusBarViewModel.CardAmount = ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count;
        }

        public void Initiate()
        {
            InitProductList();
            InitTenorList();
        }

        public int Validate()
        {
            // Returns the handler's code; NotEmptyValiadate shows a message for 1, 2 and 3 and
            // treats any other value as passing this step.
            return SwapValidateHandler<SwapFIQuoteCardMultiItemViewModel>.Validate(this);
        }

        protected override void InitTenorList()
        {
            // Both lists are new copies, so removing entries here leaves the parent's
            // TenorCollection unchanged. Assigning TenorCollection2 also selects its first entry.
            TenorCollection = new ObservableCollection<ComboxItem>(ParentViewModel.TenorCollection);
            TenorCollection2 = new ObservableCollection<ComboxItem>(ParentViewModel.TenorCollection);

            //加拿大元、俄罗斯卢布需要移除TOD期限
            if ("USD.CAD" == CurrencyPair || "USD.RUB" == CurrencyPair)
            {
                // For these two pairs the entry with showKey "902" is removed from both legs. If
                // no such entry exists, FirstOrDefault yields null and Remove changes nothing.
                TenorCollection.Remove(TenorCollection.Where(s => s.showKey == "902").FirstOrDefault());
                TenorCollection2.Remove(TenorCollection2.Where(s => s.showKey == "902").FirstOrDefault());
            }
        }

        public override void Subscribe(object obj)
        {
            if (NotEmptyValiadate())
            {
                // Items subscribe only after every validation check passes; ShowUnsubscribe then
                // shows the unsubscribe control and disables subscribing.
                this.Foreach(viewModel =>
                                 {
                                     viewModel.SubscribeQuote();
                                 });
                ShowUnsubscribe();
            }
        }

        protected virtual bool NotEmptyValiadate()
        {
            double amount;
            // The checks run in order, and the first one that fails shows a single dialog and
            // returns false.
            if (String.IsNullOrEmpty(Volumn))
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请输入交易金额");
                return false;
            }
            else if (!double.TryParse(Volumn.Replace(",", ""), out amount) || amount <= 0)
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "交易金额不能为0");
                return false;
            }
            else if (CurrencyPair == null)
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请选择交易币种对");
                return false;
            }
            else if (!IsClickTradeCurrencyPair())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "目前不支持该币种对订阅");
                return false;
            }
            else
            {
                // Here the handler's codes 1, 2 and 3 mean a missing near tenor, a missing far
                // tenor, and a near date that is not earlier than the far date.
                int validate = SwapValidateHandler<SwapFIQuoteCardMultiItemViewModel>.Validate(this);
                if (validate == 1)
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "请选择近端期限");
                    return false;
                }
                else if (validate == 2)
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "请选择远端期限");
                    return false;
                }
                else if (validate == 3)
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "近端日期必须小于远端日期");
                    return false;
                }

                else if (tenorType == "1" && (SelectedTenor.showKey == "900" || SelectedTenor.showKey == "902"))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "点击成交掉期交易近端起息日必须大于等于SPOT起息日");
                    return false;
                }
                else if (tenorType2 == "1" && (SelectedTenor2.showKey == "900" || SelectedTenor2.showKey == "902" || SelectedTenor2.showKey == "0"))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "点击成交掉期交易远端起息日必须大于SPOT起息日");
                    return false;
                }
                else
                    return true;
            }
        }

        private void ShowUnsubscribe()
        {
            UnsubscribeVisible = Visibility.Visible;
            SubscribeEnabled = false;
        }

        public void UnSubscribeInfo(String reqId)
        {
            // Only items whose QuoteReqID matches the id carried by the event unsubscribe; other
            // items and other cards are left alone.
            this.Foreach(viewModel =>
                             {
                                 if (viewModel.QuoteReqID == reqId)
                                 {
                                     LogHelper.GetSystemLogger().Info("倒计时结束，取消订阅");
                                     viewModel.UnsubcribeQuote();
                                 }
                             });
        }

        /// <summary>
        /// The parameter is ignored, and every item is unsubscribed without any request-id check.
        /// </summary>
        public override void UnSubscribe(object param)
        {
            this.Foreach(viewModel =>
                             {
                                 viewModel.UnsubcribeQuote();
                             });
        }
    }
}
