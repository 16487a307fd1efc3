/*
 * A WPF view-model base for an FX quote form. It holds the bindable form fields (currency pair,
 * tenor, dates, direction, amount, price, status and error text), per-button visibility and
 * enabled flags, and the button commands. The constructor binds five button commands to virtual
 * handlers that do nothing here, so subclasses supply the behaviour, along with the message
 * builders that return null and the reply hooks that do nothing. init fills the user, branch and
 * TradeDataManager from DataCenter. Selecting a tenor runs GetValuedate, which clears the dates,
 * resolves the data service for QuoteChannelName, sends a value-date request under a new request
 * id, and registers ParentViewModel under that id with the TradeDataManager.
 */
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.StatusBar;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace GalvaTix.DalveVel.DataManager.Base
{
    /// <summary>
    /// Most string, bool, collection and Visibility properties below share one pattern: the setter
    /// stores the value and raises PropertyChanged under the property's name only when it differs
    /// from the current value. For strings, != compares by content, so setting equal text raises
    /// nothing.
    /// </summary>
    public class FxFrqViewModelBase : ViewModelBase
    {
        /// <summary>
        /// GetValuedate and initDataService each declare a local named dataCenter, so neither of
        /// them reads or writes this field.
        /// </summary>
        public DataCenter dataCenter = null;
        /// <summary>
        /// Backing store for DM, which init assigns from DataCenter for the current AppDomain.
        /// </summary>
        private TradeDataManager dm = null;
        /// <summary>
        /// Reassigned on every GetValuedate call through QuoteDs, from the channel named by
        /// QuoteChannelName.
        /// </summary>
        protected DistributeDataServiceBase quoteDs = null;
        public IShowTipService showTipService;
        /// <summary>
        /// Separate from the userId field below. init writes UserId, so it fills userId and leaves
        /// this field empty.
        /// </summary>
        protected string userid = string.Empty;
        /// <summary>
        /// Public, and also exposed through PanelWindow. Neither path raises PropertyChanged.
        /// </summary>
        public Window panelWindow = null;

        private string quoteReqId;
        private string price;
        private string valueDateReqId;
        private string volumn;
        /// <summary>
        /// Starts true, so the amount field is editable until a subclass turns it off.
        /// </summary>
        private bool volumnEnabled = true;

        private bool dealCurrencyEnabled = true;
        private bool tenorEnabled = true;
        //tenor 多条ccy
        private ObservableCollection<ComboxItem> tenorCollection = new ObservableCollection<ComboxItem>();
       
        private string ccyPair;
        /// <summary>
        /// Unlike tenorCollection, which starts as an empty collection, this starts null until
        /// something assigns TenorList.
        /// </summary>
        private ObservableCollection<ComboxItem> tenorList;
        private string tenorType;
        private ComboxItem selectedTenor;
        private string busiType;
        private string valueDate;
        private string tradeDate;
        private string tradeDirection;
        private string branch;
        private string tradeId;
        private string isAgree;
        private string branchCode;
        private string dealCurrency;
        private string priceTimeout;
        private string orderStatus;
        private string errcode;
        private string errmsg;
        private string excessQuoteFlag;
        private string excessQuoteFlagMsg;
        private string userId;
        private string rfqTime;
        private string validReqId;

        ResourceDictionary languageDic;//中英文字典文件
        Dictionary<PRODUCTNAME, PRODUCTNAME> productlistDic;//产品字典
        Dictionary<CLIENT, CLIENT> clientlistDic;//客户字典
        Dictionary<PURPOSE, PURPOSE> purposelistDic;//目的字典

        /// <summary>
        /// Plain pass-through with no change notification, as are the three dictionary properties
        /// below.
        /// </summary>
        public ResourceDictionary dic { get => languageDic; set => languageDic = value; }
        public TradeDataManager DM
        {
            get { return dm; }
            set { dm = value; }
        }
        public Dictionary<PRODUCTNAME,PRODUCTNAME> ProductlistDic { get => productlistDic; set => productlistDic = value; }
        public Dictionary<CLIENT, CLIENT> ClientlistDic { get => clientlistDic; set => clientlistDic = value; }
        public Dictionary<PURPOSE, PURPOSE> PurposelistDic { get => purposelistDic; set => purposelistDic = value; }
        public Window PanelWindow
        {
            get
            {
                return this.panelWindow;
            }
            set
            {
                this.panelWindow = value;
            }
        }
        /// <summary>
        /// 初始化报价单相关属性
        /// </summary>
        public void init()
        {
            // init reads from DataCenter.Instance, while GetValuedate and initDataService use
            // DataCenter.CreateInstance().
            DataCenter center = DataCenter.Instance;
            // Each ToString call requires GetData to return a value for its key. Assigning through
            // the properties raises PropertyChanged, so bound controls show the user and branch.
            this.UserId = (center.GetData("USERID")).ToString();
            this.BranchCode = (center.GetData("BRANCH")).ToString();
            this.Branch = (center.GetData("BRANCHNAME")).ToString();
            // The manager is looked up for the current AppDomain. GetValuedate looks up its own
            // copy the same way and does not use DM.
            this.DM = center.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
        }


        private TradeViewModelBase tradeViewModel;

        public TradeViewModelBase TradeViewModel
        {
            get { return tradeViewModel; }
            set { tradeViewModel = value; }
        }

        public DistributeDataServiceBase QuoteDs
        {
            get { return quoteDs; }
            set { quoteDs = value; }
        }

        /// <summary>
        /// GetValuedate passes this to initDataService, so it must be set before a tenor change
        /// triggers a value-date request.
        /// </summary>
        private string quoteChannelName;

        public string QuoteChannelName
        {
            get { return quoteChannelName; }
            set { quoteChannelName = value; }
        }

        /// <summary>
        /// Plain property with no change notification.
        /// </summary>
        private RfqItem rfqSample;

        /// <summary>
        /// 询价请求单初始样本
        /// </summary>
        public RfqItem rfqItemSample
        {
            get { return rfqSample; }
            set { rfqSample = value; }
        }

        /// <summary>
        /// QuoteReqId follows the same notify-on-change pattern as the properties below.
        /// </summary>
        public string QuoteReqId
        {
            get
            {
                return quoteReqId;
            }
            set
            {
                if (value != this.quoteReqId)
                {
                    this.quoteReqId = value;
                    OnPropertyChanged("QuoteReqId");
                }
            }
        }
        public string Price
        {
            get
            {
                return price;
            }
            set
            {
                if (value != this.price)
                {
                    this.price = value;
                    OnPropertyChanged("Price");
                }
            }
        }
        public string ValueDateReqId
        {
            get
            {
                return valueDateReqId;
            }
            set
            {
                if (value != this.valueDateReqId)
                {
                    this.valueDateReqId = value;
                    OnPropertyChanged("ValueDateReqId");
                }
            }
        }
        public string Volumn
        {
            get
            {
                return volumn;
            }
            set
            {
                if (value != this.volumn)
                {
                    this.volumn = value;
                    OnPropertyChanged("Volumn");
                }
            }
        }



        public bool VolumnEnabled
        {
            get
            {
                return volumnEnabled;
            }
            set
            {
                if (value != this.volumnEnabled)
                {
                    this.volumnEnabled = value;
                    OnPropertyChanged("VolumnEnabled");
                }
            }
        }

        public bool DealCurrencyEnabled
        {
            get
            {
                return dealCurrencyEnabled;
            }
            set
            {
                if (value != this.dealCurrencyEnabled)
                {
                    this.dealCurrencyEnabled = value;
                    OnPropertyChanged("DealCurrencyEnabled");
                }
            }
        }

        public bool TenorEnabled
        {
            get
            {
                return tenorEnabled;
            }
            set
            {
                if (value != this.tenorEnabled)
                {
                    this.tenorEnabled = value;
                    OnPropertyChanged("TenorEnabled");
                }
            }
        }


        public string CcyPair
        {
            get
            {
                return ccyPair;
            }
            set
            {
                if (value != this.ccyPair)
                {
                    this.ccyPair = value;
                    OnPropertyChanged("CcyPair");
                }
            }
        }
        /// <summary>
        /// The != check compares collection references. Assigning a new collection notifies, while
        /// adding or removing items relies on the collection's own change events.
        /// </summary>
        public ObservableCollection<ComboxItem> TenorList
        {
            get
            {
                return tenorList;
            }
            set
            {
                if (value != this.tenorList)
                {
                    this.tenorList = value;
                    OnPropertyChanged("TenorList");
                }
            }
        }
        public string TenorType
        {
            get
            {
                return tenorType;
            }
            set
            {
                if (value != this.tenorType)
                {
                    this.tenorType = value;
                    OnPropertyChanged("TenorType");
                }
            }
        }
        /// <summary>
        /// Assigning this does not request dates by itself. The request is sent by the
        /// TenorSelectChangedCommand handler.
        /// </summary>
        public ComboxItem SelectedTenor
        {
            get
            {
                return selectedTenor;
            }
            set
            {
                if (value != this.selectedTenor)
                {
                    this.selectedTenor = value;
                    OnPropertyChanged("SelectedTenor");
                }
            }
        }

        public ObservableCollection<ComboxItem> TenorCollection
        {
            get
            {
                return tenorCollection;
            }
            set
            {
                if (value != this.tenorCollection)
                {
                    this.tenorCollection = value;
                    OnPropertyChanged("TenorCollection");
                }
            }
        }

        public string BusiType
        {
            get
            {
                return busiType;
            }
            set
            {
                if (value != this.busiType)
                {
                    this.busiType = value;
                    OnPropertyChanged("BusiType");
                }
            }
        }
        public string ValueDate
        {
            get
            {
                return valueDate;
            }
            set
            {
                if (value != this.valueDate)
                {
                    this.valueDate = value;
                    OnPropertyChanged("ValueDate");
                }
            }
        }
        public string TradeDate
        {
            get
            {
                return tradeDate;
            }
            set
            {
                if (value != this.tradeDate)
                {
                    this.tradeDate = value;
                    OnPropertyChanged("TradeDate");
                }
            }
        }
        public string TradeDirection
        {
            get
            {
                return tradeDirection;
            }
            set
            {
                if (value != this.tradeDirection)
                {
                    this.tradeDirection = value;
                    OnPropertyChanged("TradeDirection");
                }
            }
        }
        public string Branch
        {
            get
            {
                return branch;
            }
            set
            {
                if (value != this.branch)
                {
                    this.branch = value;
                    OnPropertyChanged("Branch");
                }
            }
        }
        public string TradeId
        {
            get
            {
                return tradeId;
            }
            set
            {
                if (value != this.tradeId)
                {
                    this.tradeId = value;
                    OnPropertyChanged("TradeId");
                }
            }
        }
        public string IsAgree
        {
            get
            {
                return isAgree;
            }
            set
            {
                if (value != this.isAgree)
                {
                    this.isAgree = value;
                    OnPropertyChanged("IsAgree");
                }
            }
        }
        public string BranchCode
        {
            get
            {
                return branchCode;
            }
            set
            {
                if (value != this.branchCode)
                {
                    this.branchCode = value;
                    OnPropertyChanged("BranchCode");
                }
            }
        }

        #region command
        private ICommand tenorSelectchangedCommand = null;
        public ICommand TenorSelectChangedCommand
        {
            get
            {
                return this.tenorSelectchangedCommand;
            }
            set
            {
                if (value != this.tenorSelectchangedCommand)
                {
                    this.tenorSelectchangedCommand = value;
                    OnPropertyChanged("TenorSelectchangedCommand");
                }
            }
        }

        /// <summary>
        /// The command parameter is ignored. Every tenor change re-requests the value and trade
        /// dates.
        /// </summary>
        private void TenorSelectChanged(object obj)
        {
            GetValuedate();
        }
        #endregion
        /// <summary>
        /// Each button command wraps a virtual method, so invoking it runs the subclass override.
        /// AuthCommand is not assigned here and stays null unless set from outside.
        /// </summary>
        public FxFrqViewModelBase()
        {
            ConfirmCommand = new BasicCommand<Object>(Confirm);
            BuySubmitCommand = new BasicCommand<Object>(BuyCommand);
            BuyRejectCommand = new BasicCommand<Object>(RejectCommand);
            CloseCommand = new BasicCommand<Object>(Close);
            CancelCommand = new BasicCommand<Object>(Cancel);
            TenorSelectChangedCommand = new BasicCommand<Object>(TenorSelectChanged);
        }

        /// <summary>
        /// Order matters here. The dates are cleared, the service resolved, the old request id
        /// dropped, and a new id generated before the request is built, because the request carries
        /// that id. ParentViewModel is registered under the new id after sending.
        /// </summary>
        public virtual void GetValuedate()
        {
            // Clearing first leaves both date fields blank until new dates are assigned.
            this.ValueDate = string.Empty;
            this.TradeDate = string.Empty;
            // The service is resolved again on each call, so a changed QuoteChannelName takes
            // effect on the next tenor change.
            this.QuoteDs = initDataService(this.QuoteChannelName);
            DataCenter dataCenter = DataCenter.CreateInstance();
            TradeDataManager tdm = dataCenter.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // Drops the mapping for the previous request id, so only the newest id for this form
            // stays registered with the manager.
            tdm.RemoveMutilViewModelReq(this.ValueDateReqId);
            ValueDateReqId= ReqIDGen.GenReqID();
            // The new request id is passed as the argument named valueDate. The base builder
            // returns null, so a subclass must override it to send a real request.
            FMTS_VALIN request = this.GenerateFMTS_VALIN(this.ValueDateReqId);
            this.QuoteDs.SendRequestForVauleTradeDate(request);
            // The stored view model is ParentViewModel, not this instance, so ParentViewModel
            // should be set before tenor changes happen.
            tdm.SaveMutilViewModelReq(this.ValueDateReqId, this.ParentViewModel);
        }
        /// <summary>
        /// Hook for subclasses that returns null here. The argument is the request id generated in
        /// GetValuedate.
        /// </summary>
        public virtual FMTS_VALIN GenerateFMTS_VALIN(string valueDate)
        {
            return null;
        }

        /// <summary>
        /// Fetches the DistributeDataService from DataCenter and asks it for the service of the
        /// given channel. The result is returned without being stored, and the local quoteDs
        /// shadows the field.
        /// </summary>
        protected DistributeDataServiceBase initDataService(string quoteChannel)
        {
            DataCenter dataCenter = DataCenter.CreateInstance();
            DistributeDataService dds = dataCenter.GetDataService<DistributeDataService>();
            DistributeDataServiceBase quoteDs = dds.GetDistributeService(quoteChannel);
            return quoteDs;
        }

        /// <summary>
        /// Stored under each new value-date request id by GetValuedate.
        /// </summary>
        private FIQuoteCardMultiItemViewModelBase parentViewModel;
        public FIQuoteCardMultiItemViewModelBase ParentViewModel
        {
            get
            {
                return this.parentViewModel;
            }
            set
            {
                this.parentViewModel = value;
            }
        }
        public string DealCurrency
        {
            get
            {
                return dealCurrency;
            }
            set
            {
                if (value != this.dealCurrency)
                {
                    this.dealCurrency = value;
                    OnPropertyChanged("DealCurrency");
                }
            }
        }


        /// <summary>
        /// Starts as an empty collection rather than null, so bindings have a list from the start.
        /// </summary>
        private ObservableCollection<string> dealCurrencyList = new ObservableCollection<string>();
        public ObservableCollection<string> DealCurrencyList
        {
            get
            {
                return dealCurrencyList;
            }
            set
            {
                if (value != this.dealCurrencyList)
                {
                    this.dealCurrencyList = value;
                    OnPropertyChanged("DealCurrencyList");
                }
            }
        }
        public string PriceTimeout
        {
            get
            {
                return priceTimeout;
            }
            set
            {
                if (value != this.priceTimeout)
                {
                    this.priceTimeout = value;
                    OnPropertyChanged("PriceTimeout");
                }
            }
        }



        #region Visibility
        /// <summary>
        /// Default layout shows only the Confirm and Close buttons. The Auth, Cancel, BuySubmit and
        /// BuyReject buttons stay collapsed until a subclass shows them.
        /// </summary>
        private Visibility auhVisibility = Visibility.Collapsed;
        private Visibility cancelVisibility = Visibility.Collapsed;
        private Visibility buySubmitVisibility = Visibility.Collapsed;
        private Visibility buyRejectVisibility = Visibility.Collapsed;
        private Visibility confirmVisibility = Visibility.Visible;
        private Visibility closeVisibility = Visibility.Visible;

        /// <summary>
        /// Backed by the field spelled auhVisibility.
        /// </summary>
        public Visibility AuthVisibility
        {
            get
            {
                return auhVisibility;
            }
            set
            {
                if (value != this.auhVisibility)
                {
                    this.auhVisibility = value;
                    OnPropertyChanged("AuthVisibility");
                }
            }
        }
        public Visibility CancelVisibility
        {
            get
            {
                return cancelVisibility;
            }
            set
            {
                if (value != this.cancelVisibility)
                {
                    this.cancelVisibility = value;
                    OnPropertyChanged("CancelVisibility");
                }
            }
        }
        public Visibility BuySubmitVisibility
        {
            get
            {
                return buySubmitVisibility;
            }
            set
            {
                if (value != this.buySubmitVisibility)
                {
                    this.buySubmitVisibility = value;
                    OnPropertyChanged("BuySubmitVisibility");
                }
            }
        }
        public Visibility BuyRejectVisibility
        {
            get
            {
                return buyRejectVisibility;
            }
            set
            {
                if (value != this.buyRejectVisibility)
                {
                    this.buyRejectVisibility = value;
                    OnPropertyChanged("BuyRejectVisibility");
                }
            }
        }

        public Visibility ConfirmVisibility
        {
            get
            {
                return confirmVisibility;
            }
            set
            {
                if (value != this.confirmVisibility)
                {
                    this.confirmVisibility = value;
                    OnPropertyChanged("ConfirmVisibility");
                }
            }
        }
        public Visibility CloseVisibility
        {
            get
            {
                return closeVisibility;
            }
            set
            {
                if (value != this.closeVisibility)
                {
                    this.closeVisibility = value;
                    OnPropertyChanged("CloseVisibility");
                }
            }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// Defaults enable only the Close and Cancel buttons. The Auth, BuySubmit, BuyReject and
        /// Submit buttons start disabled.
        /// </summary>
        private Boolean isAuthEnable = false;
        private Boolean isBuySubmitEnable = false;
        private Boolean isBuyRejectEnable = false;
        private Boolean isBtnSubmitEnable = false;
        private Boolean isBtnCloseEnable = true;
        private Boolean isBtnCancelEnable = true;

        public Boolean IsAuthEnable
        {
            get
            {
                return isAuthEnable;
            }
            set
            {
                if (value != this.isAuthEnable)
                {
                    this.isAuthEnable = value;
                    OnPropertyChanged("IsAuthEnable");
                }
            }
        }
        public Boolean IsBuySubmitEnable
        {
            get
            {
                return isBuySubmitEnable;
            }
            set
            {
                if (value != this.isBuySubmitEnable)
                {
                    this.isBuySubmitEnable = value;
                    OnPropertyChanged("IsBuySubmitEnable");
                }
            }
        }
        public Boolean IsBuyRejectEnable
        {
            get
            {
                return isBuyRejectEnable;
            }
            set
            {
                if (value != this.isBuyRejectEnable)
                {
                    this.isBuyRejectEnable = value;
                    OnPropertyChanged("IsBuyRejectEnable");
                }
            }
        }
        public Boolean IsBtnSubmitEnable
        {
            get
            {
                return isBtnSubmitEnable;
            }
            set
            {
                if (value != this.isBtnSubmitEnable)
                {
                    this.isBtnSubmitEnable = value;
                    OnPropertyChanged("IsBtnSubmitEnable");
                }
            }
        }
        public Boolean IsBtnCloseEnable
        {
            get
            {
                return isBtnCloseEnable;
            }
            set
            {
                if (value != this.isBtnCloseEnable)
                {
                    this.isBtnCloseEnable = value;
                    OnPropertyChanged("IsBtnCloseEnable");
                }
            }
        }

        public Boolean IsBtnCancelEnable
        {
            get
            {
                return isBtnCancelEnable;
            }
            set
            {
                if (value != this.isBtnCancelEnable)
                {
                    this.isBtnCancelEnable = value;
                    OnPropertyChanged("IsBtnCancelEnable");
                }
            }
        }

        /// <summary>
        /// The buy and sell direction radio buttons both start enabled.
        /// </summary>
        private Boolean buyRadioButtonEnabled = true;
        public Boolean BuyRadioButtonEnabled
        {
            get
            {
                return buyRadioButtonEnabled;
            }
            set
            {
                if (value != this.buyRadioButtonEnabled)
                {
                    this.buyRadioButtonEnabled = value;
                    OnPropertyChanged("BuyRadioButtonEnabled");
                }
            }
        }
        public string OrderStatus
        {
            get
            {
                return orderStatus;
            }
            set
            {
                if (value != this.orderStatus)
                {
                    this.orderStatus = value;
                    OnPropertyChanged("OrderStatus");
                }
            }
        }

        private Boolean sellRadioButtonEnabled = true;
        public Boolean SellRadioButtonEnabled
        {
            get
            {
                return sellRadioButtonEnabled;
            }
            set
            {
                if (value != this.sellRadioButtonEnabled)
                {
                    this.sellRadioButtonEnabled = value;
                    OnPropertyChanged("SellRadioButtonEnabled");
                }
            }
        }


        #endregion
        public string Errcode
        {
            get
            {
                return errcode;
            }
            set
            {
                if (value != this.errcode)
                {
                    this.errcode = value;
                    OnPropertyChanged("Errcode");
                }
            }
        }
        public string Errmsg
        {
            get
            {
                return errmsg;
            }
            set
            {
                if (value != this.errmsg)
                {
                    this.errmsg = value;
                    OnPropertyChanged("Errmsg");
                }
            }
        }
        /// <summary>
        /// 超价标志,超价为1,否则为0
        /// </summary>
        public string ExcessQuoteFlag
        {
            get
            {
                return excessQuoteFlag;
            }
            set
            {
                if (value != this.excessQuoteFlag)
                {
                    this.excessQuoteFlag = value;
                    OnPropertyChanged("ExcessQuoteFlag");
                }
            }
        }
        /// <summary>
        /// 超价标志消息
        /// </summary>
        public string ExcessQuoteFlagMsg
        {
            get
            {
                return excessQuoteFlagMsg;
            }
            set
            {
                if (value != this.excessQuoteFlagMsg)
                {
                    this.excessQuoteFlagMsg = value;
                    OnPropertyChanged("ExcessQuoteFlagMsg");
                }
            }
        }
        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                if (value != this.userId)
                {
                    this.userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }
        public string RfqTime
        {
            get
            {
                return rfqTime;
            }
            set
            {
                if (value != this.rfqTime)
                {
                    this.rfqTime = value;
                    OnPropertyChanged("RfqTime");
                }
            }
        }
        public string ValidReqId
        {
            get
            {
                return validReqId;
            }
            set
            {
                if (value != this.validReqId)
                {
                    this.validReqId = value;
                    OnPropertyChanged("ValidReqId");
                }
            }
        }

        #region command
        private ICommand _confirmCommand = null;
        public ICommand ConfirmCommand
        {
            get
            {
                return this._confirmCommand;
            }
            set
            {
                if (value != this._confirmCommand)
                {
                    this._confirmCommand = value;
                    OnPropertyChanged("ConfirmCommand");
                }
            }
        }
        private ICommand _closeCommand = null;
        public ICommand CloseCommand
        {
            get
            {
                return this._closeCommand;
            }
            set
            {
                if (value != this._closeCommand)
                {
                    this._closeCommand = value;
                    OnPropertyChanged("CloseCommand");
                }
            }
        }
        private ICommand _cancelCommand = null;
        public ICommand CancelCommand
        {
            get
            {
                return this._cancelCommand;
            }
            set
            {
                if (value != this._cancelCommand)
                {
                    this._cancelCommand = value;
                    OnPropertyChanged("CancelCommand");
                }
            }
        }
        private ICommand buySubmitCommand = null;
        public ICommand BuySubmitCommand
        {
            get
            {
                return this.buySubmitCommand;
            }
            set
            {
                if (value != this.buySubmitCommand)
                {
                    this.buySubmitCommand = value;
                    OnPropertyChanged("BuySubmitCommand");
                }
            }
        }
        private ICommand buyRejectCommand = null;
        public ICommand BuyRejectCommand
        {
            get
            {
                return this.buyRejectCommand;
            }
            set
            {
                if (value != this.buyRejectCommand)
                {
                    this.buyRejectCommand = value;
                    OnPropertyChanged("BuyRejectCommand");
                }
            }
        }
        /// <summary>
        /// Has a setter but no handler wired in the constructor, unlike the other button commands.
        /// </summary>
        private ICommand authCommand = null;
        public ICommand AuthCommand
        {
            get
            {
                return this.authCommand;
            }
            set
            {
                if (value != this.authCommand)
                {
                    this.authCommand = value;
                    OnPropertyChanged("AuthCommand");
                }
            }
        }
        #endregion
        //确认按钮事件
        public virtual void Confirm(object param)
        {

        }
        //关闭按钮事件
        public virtual void Close(object param)
        {

        }
        //取消按钮事件
        public virtual void Cancel(object param)
        { }
        //购买按钮事件
        public virtual void BuyCommand(Object param)
        {
        }
        //拒绝按钮事件
        public virtual void RejectCommand(Object param)
        {
        }

        /// <summary>
        /// Hook that returns null here, for subclasses that build the trade message.
        /// </summary>
        public virtual FMTS_TRDIN GenerateFMTS_TRDIN()
        {
            return null;
        }
        /// <summary>
        /// Hook that takes an FMTS_VALOU message and does nothing here.
        /// </summary>
        public virtual void GetValou(FMTS_VALOU msg)
        {

        }

        /// <summary>
        /// Hook that returns null here. Subclasses that send this message override it.
        /// </summary>
        public virtual FMTS_10020 GenerateFMTS_10020()
        {
            return null;
        }
        /// <summary>
        /// Despite its name, this hook takes an FMTS_10011 message and returns nothing. The base
        /// version ignores it.
        /// </summary>
        public virtual void GenerateFMTS_10011(FMTS_10011 msg)
        {

        }
    }

   
}
