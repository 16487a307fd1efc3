/*
 * Acts as a WPF view model for one quote card that is itself an observable collection of
 * single-item quote view models. Card-level values such as currency pair, currency, volume and
 * quote channel are handed down to the child items when they change. Setting CurrencyPair splits
 * the pair into its two sides, sets the base currency and two image paths, and then calls the
 * InitTenorList hook so subclasses can rebuild tenors. The constructor binds commands to virtual
 * methods that subclasses override. ParentViewModel must be assigned before InitProductList,
 * validation or Remove, because they all read its dictionaries and collections.
 */
using System;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManager.Base;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Practices.MVVM;
using System.Collections.Generic;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows;
using System.Windows.Documents;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataServices;
using System.Windows.Controls;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base

{
    /// <summary>
    /// Deriving from ObservableCollection gives the card its CollectionChanged and PropertyChanged
    /// events, so the property setters below raise their notifications through the collection's own
    /// protected OnPropertyChanged.
    /// </summary>
    public class FIQuoteCardMultiItemViewModelBase : ObservableCollection<FIQuoteCardSingleItemViewModelBase>

    {
        /// <summary>
        /// Six commands are bound here to the virtual handlers. SelectProductNameCommand,
        /// CheckConterPartyCommand and ChangeCurrencyCommand are not created here and stay null
        /// unless something assigns them.
        /// </summary>
        public FIQuoteCardMultiItemViewModelBase()
        {
            DeleteQuoteCommand = new BasicCommand<object>(DeleteQuote);
            ConfirmCommand = new BasicCommand<object>(Confirm);
            SubscribeCommand = new BasicCommand<object>(Subscribe);
            UnsubscribeCommand = new BasicCommand<object>(UnSubscribe);
            TradeModeCommand = new BasicCommand<object>(TradeModeSwitch);
            InquiryOrderConfirmCommand = new BasicCommand<object>(InquiryOrderConfirm);
            // subscribeEnabled already starts as true, so this assignment fails the change check
            // and raises no event.
            this.SubscribeEnabled = true;
        }

        #region 属性

        private string tradeDate;
        public string TRADEDATE
        {
            get { return tradeDate; }
            set
            {
                // Like the other notifying setters, this one raises PropertyChanged only when the
                // new value differs, so assigning the same string again notifies nothing.
                if (value != tradeDate)
                {
                    tradeDate = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TRADEDATE"));
                }
            }
        }

        private ObservableCollection<string> productList = new ObservableCollection<string>();
        public ObservableCollection<string> ProductList
        {
            get { return productList; }
            set
            {
                if (value != productList)
                {
                    productList = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ProductList"));
                }
            }
        }

        private bool isSwitchEnable = false;
        public bool IsSwitchEnable
        {
            get { return isSwitchEnable; }
            set
            {
                if (value != isSwitchEnable)
                {
                    isSwitchEnable = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsSwitchEnable"));
                }
            }
        }

        private bool isTradeMode = false;
        public bool IsTradeMode
        {
            get { return isTradeMode; }
            set
            {
                if (value != isTradeMode)
                {
                    isTradeMode = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsTradeMode"));
                }
            }
        }

        private ICommand tradeModeCommand = null;

        public ICommand TradeModeCommand
        {
            get { return tradeModeCommand; }
            set
            {
                if (value != tradeModeCommand)
                {
                    tradeModeCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TradeModeCommand"));
                }
            }
        }

        private Visibility subscribeVisibility = Visibility.Visible;

        public Visibility SubscribeVisibility
        {
            get { return subscribeVisibility; }
            set
            {
                if (value != subscribeVisibility)
                {
                    subscribeVisibility = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SubscribeVisibility"));
                }
            }
        }
        private bool subscribeEnabled = true;

        public bool SubscribeEnabled
        {
            get { return subscribeEnabled; }
            set
            {
                if (value != subscribeEnabled)
                {
                    subscribeEnabled = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SubscribeEnabled"));
                }
            }
        }

        private bool unsubscribeEnabled = false;
        
        public bool UnsubscribeEnabled
        {
            get { return unsubscribeEnabled; }
            set
            {
                if (value != unsubscribeEnabled)
                {
                    unsubscribeEnabled = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("UnsubscribeEnabled"));
                }
            }
        }

        private bool canSubscribed = false;
        public bool CanSubscribed
        {
            get { return canSubscribed; }
            set
            {
                if (value != canSubscribed)
                {
                    canSubscribed = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CanSubscribed"));
                }
            }
        }

        private string valueDateReqId;
        public string ValueDateReqId
        {
            get { return valueDateReqId; }
            set
            {
                if (value != valueDateReqId)
                {
                    valueDateReqId = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ValueDateReqId"));
                }
            }
        }

        private string validReqId;
        public string ValidReqId
        {
            get { return validReqId; }
            set
            {
                if (value != validReqId)
                {
                    validReqId = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ValidReqId"));
                }
            }
        }

        private ComboxItem tenor;
        public ComboxItem Tenor
        {
            get { return tenor; }
            set
            {
                if (value != tenor)
                {
                    tenor = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Tenor"));
                }
            }
        }

        private ComboxItem selectedTenor;
        public ComboxItem SelectedTenor
        {
            get { return selectedTenor; }
            set
            {
                if (value != selectedTenor)
                {
                    selectedTenor = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SelectedTenor"));
                }
            }
        }

        /// <summary>
        /// The backing collection starts empty rather than null, so bindings can read it before any
        /// tenors are loaded.
        /// </summary>
        private ObservableCollection<ComboxItem> tenorCollection = new ObservableCollection<ComboxItem>();
        public ObservableCollection<ComboxItem> TenorCollection
        {
            get { return tenorCollection; }
            set
            {
                // Replacing the collection also selects its first entry, so the new value must be
                // non-null and hold at least one item, because it is indexed at once.
                if (value != tenorCollection)
                {
                    tenorCollection = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("TenorCollection"));
                    // SelectedTenor is set after the collection change is raised, so a bound list
                    // already holds the new items when its selection changes.
                    SelectedTenor = tenorCollection[0];
                }
            }
        }

        private string currencyPair;
        /// <summary>
        /// The pair must be a non-null string of the form "BASE.QUOTE", because both sides of the
        /// split on '.' are read.
        /// </summary>
        public string CurrencyPair
        {
            get { return currencyPair; }
            set
            {
                if (value != currencyPair)
                {
                    currencyPair = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CurrencyPair"));
                    // Each child card receives the new pair before the base currency and image
                    // paths are recomputed.
                    this.Foreach<FIQuoteCardSingleItemViewModelBase>(s=>
                        s.CurrencyPair = currencyPair
                        );
                    // Example: "USD.CNY" splits into "USD" and "CNY", so Currency becomes "USD",
                    // BidImgPath ends in "Images\USD.png" and AskImgPath ends in "Images\CNY.png",
                    // all under the application base directory.
                    List<string> strList = new List<string>();
                    strList.Add(currencyPair.Split('.')[0]);
                    strList.Add(currencyPair.Split('.')[1]);
                    // Setting Currency here also pushes the base side down to the children through
                    // the Currency setter.
                    Currency = strList[0];
                    string bidImgName=strList[0];
                    string askImgName=strList[1];
                    BidImgPath =AppDomain.CurrentDomain.BaseDirectory + "Images\\" + bidImgName + ".png";
                    AskImgPath =AppDomain.CurrentDomain.BaseDirectory + "Images\\" + askImgName + ".png";
                    // InitTenorList runs last so that an override sees the updated pair, currency
                    // and image paths.
                    InitTenorList();
                }
            }
        }

        private string currency;
        public string Currency
        {
            get { return currency; }
            set
            {
                // The value is copied into a local so the lambda below captures the new currency,
                // not the backing field.
                string str = value;
                if (str != currency)
                {
                    currency = str;
                    // Children are updated before the card raises its own change event.
                    this.Foreach<FIQuoteCardSingleItemViewModelBase>(s =>
                        s.Currency = str
                    );
                    OnPropertyChanged(new PropertyChangedEventArgs("Currency"));
                }
            }
        }

        private string valueDate;
        public string ValueDate
        {
            get { return valueDate; }
            set
            {
                if (value != valueDate)
                {
                    valueDate = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ValueDate"));
                }
            }
        }

        /// <summary>
        /// QuoteReqID, DepthMarketQuoteGrid, PreTradeMode, ParentViewModel and QuoteDs are plain
        /// holders that raise no change notification, so bindings will not refresh when they
        /// change.
        /// </summary>
        private string quoteReqID;
        public string QuoteReqID
        {
            get { return quoteReqID; }
            set { quoteReqID = value; }
        }

        /// <summary>
        /// Keeps a reference to a DataGrid control inside the view model.
        /// </summary>
        private DataGrid depthMarketQuoteGrid;
        public DataGrid DepthMarketQuoteGrid
        {
            get { return depthMarketQuoteGrid; }
            set { depthMarketQuoteGrid = value; }
        }

        private ObservableCollection<FxFrqViewModelBase> fxFrqViewModelCollection = new ObservableCollection<FxFrqViewModelBase>();
        public ObservableCollection<FxFrqViewModelBase> FxFrqViewModelCollection
        {
            get { return fxFrqViewModelCollection; }
            set
            {
                // Unlike the other setters, this one rejects only null and does not compare with
                // the current collection, so assigning the same instance again still raises the
                // notification.
                if (value != null)
                {
                    fxFrqViewModelCollection = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("FxFrqViewModelCollection"));
                }
            }
        }

        private string preTradeMode;
        public string PreTradeMode
        {
            get { return preTradeMode; }
            set { preTradeMode = value; }
        }

        private string volumn;
        public string Volumn
        {
            get { return volumn; }
            set
            {
                // Same pattern as Currency: the new volume is captured locally, pushed into every
                // child's Volumn, and then notified.
                string str = value;
                if (str != volumn)
                {
                    volumn = str;
                    this.Foreach<FIQuoteCardSingleItemViewModelBase>(s =>
                        {
                            s.Volumn = str;
                        }
                    );
                    OnPropertyChanged(new PropertyChangedEventArgs("Volumn"));
                    
                }
            }
        }
        
        /// <summary>
        /// No initializer, so this starts as the enum default, Visibility.Visible. The IsLocked
        /// setter changes it only when IsLocked actually changes.
        /// </summary>
        private Visibility lockBorderVisibility;
        public Visibility LockBorderVisibility
        {
            get { return lockBorderVisibility; }
            set
            {
                if (value != lockBorderVisibility)
                {
                    lockBorderVisibility = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("LockBorderVisibility"));
                }
            }
        }

        private bool isLocked = false;
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                // The setter compares against the property getter, which returns the same field.
                // LockBorderVisibility follows IsLocked: true shows the border, false collapses
                // it.
                if (value != IsLocked)
                {
                    isLocked = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsLocked"));
                    if (value)
                    {
                        LockBorderVisibility = Visibility.Visible;
                    }
                    else
                    {
                        LockBorderVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private ICommand _deleteQuoteCommand = null;
        public ICommand DeleteQuoteCommand
        {
            get { return _deleteQuoteCommand; }
            set
            {
                if (value != _deleteQuoteCommand)
                {
                    _deleteQuoteCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("DeleteQuoteCommand"));
                }
            }
        }
        private ICommand selectProductNameCommand = null;
        public ICommand SelectProductNameCommand
        {
            get { return selectProductNameCommand; }
            set
            {
                if (value != selectProductNameCommand)
                {
                    selectProductNameCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SelectProductNameCommand"));
                }
            }
        }

        private ICommand _checkConterPartyCommand = null;
        public ICommand CheckConterPartyCommand
        {
            get { return _checkConterPartyCommand; }
            set
            {
                if (value != _checkConterPartyCommand)
                {
                    _checkConterPartyCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CheckConterPartyCommand"));
                }
            }
        }

        private ICommand _changeCurrencyCommand = null;
        public ICommand ChangeCurrencyCommand
        {
            get { return _changeCurrencyCommand; }
            set
            {
                if (value != _changeCurrencyCommand)
                {
                    _changeCurrencyCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ChangeCurrencyCommand"));
                }
            }
        }

        /// <summary>
        /// Swaps Currency to the other side of the pair. Example: with CurrencyPair "USD.CNY" and
        /// Currency "USD", removing "USD" gives ".CNY", removing the dot gives "CNY", and calling
        /// it again goes back to "USD".
        /// </summary>
        protected void ChangeCurrency(object param)
        {
            if (CurrencyPair.NotNull())
            {
                // Currency must already hold one side of the pair, which the CurrencyPair setter
                // provides.
                Currency = CurrencyPair.Replace(Currency, "").Replace(".", "");
            }
        }

        private ICommand subscribeCommand = null;
        public ICommand SubscribeCommand
        {
            get { return subscribeCommand; }
            set
            {
                if (value != subscribeCommand)
                {
                    subscribeCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SubscribeCommand"));
                }
            }
        }

        private ICommand unSubscribeCommand = null;
        public ICommand UnsubscribeCommand
        {
            get { return unSubscribeCommand; }
            set
            {
                if (value != unSubscribeCommand)
                {
                    unSubscribeCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("UnsubscribeCommand"));
                }
            }
        }

        private Visibility fullLockVisibility = Visibility.Visible;
        public Visibility FullLockVisibility
        {
            get { return fullLockVisibility; }
            set
            {
                if (value != fullLockVisibility)
                {
                    fullLockVisibility = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("FullLockVisibility"));
                }
            }
        }

        private Visibility borderSellTitleVisibility = Visibility.Visible;
        public Visibility BorderSellTitleVisibility
        {
            get { return borderSellTitleVisibility; }
            set
            {
                if (value != borderSellTitleVisibility)
                {
                    borderSellTitleVisibility = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("BorderSellTitleVisibility"));
                }
            }
        }

        private Visibility borderBuyTitleVisibility = Visibility.Visible;
        public Visibility BorderBuyTitleVisibility
        {
            get { return borderBuyTitleVisibility; }
            set
            {
                if (value != borderBuyTitleVisibility)
                {
                    borderBuyTitleVisibility = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("BorderBuyTitleVisibility"));
                }
            }
        }

        private bool isVolumnEnable = true;
        public bool IsVolumnEnable
        {
            get { return isVolumnEnable; }
            set
            {
                if (value != IsVolumnEnable)
                {
                    isVolumnEnable = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsVolumnEnable"));
                }
            }
        }

        /// <summary>
        /// The backing field is public, so code that writes it directly skips the Unit change
        /// notification.
        /// </summary>
        public string unit;
        public string Unit
        {
            get { return unit; }
            set
            {
                if (value != unit)
                {
                    unit = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Unit"));
                }
            }
        }

        private int depthMarketIndex;
        public int DepthMarketIndex
        {
            get { return depthMarketIndex; }
            set
            {
                if (value != depthMarketIndex)
                {
                    depthMarketIndex = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("DepthMarketIndex"));
                }
            }
        }
        /// <summary>
        /// MaxSubNum and WarnSubNum are plain public fields with no notification.
        /// </summary>
        public int MaxSubNum;

        public int WarnSubNum;

        private string quoteChannelName;
        /// <summary>
        /// The new channel name is copied to every child, but the card raises no PropertyChanged
        /// for it.
        /// </summary>
        public string QuoteChannelName
        {
            get { return quoteChannelName; }
            set
            {
                if (value != quoteChannelName)
                {
                    quoteChannelName = value;
                    this.Foreach<FIQuoteCardSingleItemViewModelBase>(s =>
                    {
                        s.QuoteChannelName = quoteChannelName;
                    }
                    );
                }
            }
        }

        /// <summary>
        /// ParentViewModel supplies the currency pair configuration, the dictionary used to check
        /// whether a pair is supported, and the collections and status bar that Remove updates.
        /// </summary>
        private TradeViewModelBase parentViewModel;
        public TradeViewModelBase ParentViewModel
        {
            get { return parentViewModel; }
            set { parentViewModel = value; }
        }

        private string bidImgPath;
        public string BidImgPath
        {
            get { return bidImgPath; }
            set
            {
                if (value != bidImgPath)
                {
                    bidImgPath = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("BidImgPath"));
                }
            }
        }

        private string askImgPath;
        public string AskImgPath
        {
            get { return askImgPath; }
            set
            {
                if (value != askImgPath)
                {
                    askImgPath = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("AskImgPath"));
                }
            }
        }

        /// <summary>
        /// Protected so subclasses can hold the quote data service, for example one obtained
        /// through initDataService.
        /// </summary>
        protected DistributeDataServiceBase quoteDs;
        public DistributeDataServiceBase QuoteDs
        {
            get { return quoteDs; }
            set { quoteDs = value; }
        }

        private bool isProductListEnable = true;
        public bool IsProductListEnable
        {
            get { return isProductListEnable; }
            set
            {
                if (value != isProductListEnable)
                {
                    isProductListEnable = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsProductListEnable"));
                }
            }
        }

        #endregion
        #region 方法

        /// <summary>
        /// Adds through the base collection, so CollectionChanged fires for the new child.
        /// </summary>
        public void AddExt(FIQuoteCardSingleItemViewModelBase viewModel)
        {
            base.Add(viewModel);
        }

        /// <summary>
        /// Fills ProductList with the CCYPAIRNAME of each entry in the parent's
        /// CurrencyPairConfigDic, in the dictionary's enumeration order, and selects the first
        /// name.
        /// </summary>
        public void InitProductList()
        {
            // The list is cleared first so that calling this again does not leave duplicate names
            // behind.
            ProductList.Clear();
            foreach (KeyValuePair<string, CCYPAIR> item in ParentViewModel.CurrencyPairConfigDic)
            {
                ProductList.Add(item.Value.CCYPAIRNAME);
            }
            // An empty configuration leaves CurrencyPair as it was. If the first name equals the
            // current pair, the setter's change check skips the split and the tenor rebuild.
            if (ProductList.Count > 0)
            {
                CurrencyPair = ProductList[0];
            }
        }

        /// <summary>
        /// 报价方确认报价
        /// </summary>
        /// <param name="param"></param>
        public virtual void Confirm(object param)
        {
        }

        /// <summary>
        /// 询价方确认报价
        /// </summary>
        /// <param name="param"></param>
        public virtual void InquiryOrderConfirm(object param)
        {

        }

        /// <summary>
        /// Subscribe and UnSubscribe are empty hooks behind SubscribeCommand and
        /// UnsubscribeCommand, and subclasses supply the behaviour.
        /// </summary>
        public virtual void Subscribe(object param)
        {
        }
        public virtual void UnSubscribe(object param)
        {
        }

        /// <summary>
        /// Reads IsTradeMode as it currently stands and passes it to each child. It does not toggle
        /// the flag itself, so the flag must already be set, for example through a binding, before
        /// the command runs.
        /// </summary>
        public void TradeModeSwitch(object param)
        {
            this.Foreach(item =>
            {
                item.TradeModeSwitch(IsTradeMode);
            }
            );
        }

        private ICommand _confirmCommand = null;
        public ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set
            {
                if (value != _confirmCommand)
                {
                    _confirmCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("ConfirmCommand"));
                }
            }
        }

        private ICommand _cnquiryOrderConfirmCommand = null;
        public ICommand InquiryOrderConfirmCommand
        {
            get { return _cnquiryOrderConfirmCommand; }
            set
            {
                if (value != _cnquiryOrderConfirmCommand)
                {
                    _cnquiryOrderConfirmCommand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("InquiryOrderConfirmCommand"));
                }
            }
        }
        #endregion

        #region 虚方法
        /// <summary>
        /// Empty hook behind DeleteQuoteCommand.
        /// </summary>
        public virtual void DeleteQuote(object param)
        { }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure: empty volume, then a
        /// non-numeric or non-positive amount, then no currency pair, then a pair that is not
        /// supported. Each failure shows a dialog whose title comes from the "Tip" application
        /// resource, and then returns false.
        /// </summary>
        protected virtual bool NotEmptyValiadate()
        {
            bool result = true;
            double amount;
            if (string.IsNullOrEmpty(Volumn))
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请输入交易金额");
                return false;
            }
            else if (!double.TryParse(this.Volumn.Replace(",", ""), out amount) || amount <= 0)
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "交易金额不能为0");
                return false;
            }
            else if (CurrencyPair.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请选择交易币种对");
                return false;
            }
            else if (!IsClickTradeCurrencyPair())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "目前不支持该币种对订阅");
                return false;
            }
            return result;
        }

        /// <summary>
        /// Obtains the DistributeDataService from DataCenter and asks it for the service of the
        /// given quote channel. The result is only returned, so the caller must store it, for
        /// example in QuoteDs.
        /// </summary>
        protected DistributeDataServiceBase initDataService(string quoteChannel)
        {
            DistributeDataService distributeDataService = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
            DistributeDataServiceBase distributeService = distributeDataService.GetDistributeService(quoteChannel);
            return distributeService;
        }

        /// <summary>
        /// 请求行情命令 
        /// </summary>
        public virtual void GetSubou()
        { }

        /// <summary>
        /// Called by the CurrencyPair setter after the pair, currency and image paths are updated,
        /// so subclasses can load the tenors for the new pair, typically by assigning
        /// TenorCollection.
        /// </summary>
        protected virtual void InitTenorList()
        { }
        #endregion


        /// <summary>
        /// A pair counts as supported only when it is a key in the parent's CurrinfoListDic. Keys
        /// are matched as stored, for example "USD.CNY".
        /// </summary>
        protected bool IsClickTradeCurrencyPair()
        {
            if (ParentViewModel.CurrinfoListDic.ContainsKey(CurrencyPair))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes no arguments, so it is a separate overload alongside the collection's Remove(item)
        /// and does not replace it. The card is removed from the parent's card collection, then
        /// each of its children is removed from the parent's single-item collection.
        /// </summary>
        public void Remove()
        {
            this.ParentViewModel.FiQuoteCardMultiItemViewModelCollection.Remove(this);
            this.Foreach<FIQuoteCardSingleItemViewModelBase>(s =>
            {
                this.ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Remove(s);
            }
                );
            // The status bar's CardAmount is set to the number of single items left in the parent,
            // not to the number of cards, so it has to be recomputed after the children are
            // removed.
            this.ParentViewModel.StatusBarViewModel.CardAmount = this.ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count;
        }
    }
}
