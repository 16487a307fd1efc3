/*
 * Holds the shared state and behaviour of one row of a quote card for trading. The row keeps a
 * two-sided quote display that raises change notifications, the currency-pair and tenor data for
 * its requests, and the quote and trade commands that the view binds to. Init must run before most
 * other members, because it loads the user id, branch, TradeDataManager, tip service and resource
 * dictionary that later code reads. Switching between quote and trade mode goes through several
 * steps. TradeModeSwitch calls ApplyRiskControl, which sends an FMTS_CLIIN through QuoteDs and
 * registers this row with DM under the request id. The reply then comes back to QuoteTradeSwitch,
 * which updates ParentViewModel, and the IsUserCheck flag stops the parent's mode change from
 * starting a new request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataServices;

using GalvaTix.DalveVel.Utility;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using System.Windows.Input;
using System.Windows.Controls;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 交易行情相关PMs需要继承的基类
    /// </summary>
    public abstract class FIQuoteCardSingleItemViewModelBase : ViewModelBase
    {
        public DataCenter dataCenter;
        TradeDataManager dm;
        /// <summary>
        /// Data service that receives the mode-switch requests. Nothing in this class assigns it
        /// except through the QuoteDs setter, so ApplyRiskControl needs QuoteDs to be set
        /// beforehand, and initDataService can supply one for a channel name.
        /// </summary>
        protected DistributeDataServiceBase quoteDs;
        public IShowTipService showTipService;

        /// <summary>
        /// 当前PM一些配置
        /// </summary>
        protected string userid;
        protected string branch;
        /// <summary>
        /// GetRate passes RateDecFormat to string.Format as the format string, so it must hold a
        /// "{0...}" placeholder. This class never assigns it; derived classes must set it before
        /// calling GetRate.
        /// </summary>
        protected string RateDecFormat;
        protected string RateDec;
        protected string PointDecFormat;
        /// <summary>
        /// GetRate parses PointDec with double.Parse, so it must hold a plain number such as "4". A
        /// null or non-numeric value makes GetRate throw.
        /// </summary>
        protected string PointDec;
        protected string ShowPointDecFormat;
        protected string ShowPointDec;
        protected string SpotRateDecFormat;
        protected string SpotRateDec;
        protected string SpotPointDecFormat;
        protected string SpotPointDec;
        public string TenorFlag;


        /// <summary>
        /// 由调价中心计算出来的调价好的报价
        /// </summary>
        public MDQUOTEUPDATE BUY_MDQUOTEUPDATE;
        public MDQUOTEUPDATE SELL_MDQUOTEUPDATE;
        
        /// <summary>
        /// 会影响报价显示的一些字段
        /// </summary>
        private string bidRateHead;
        private string bidRateBody;
        private string bidRateTail;
        private string askRateHead;
        private string askRateBody;
        private string askRateTail;
        /// <summary>
        /// Visibility's default value is Visible, so these four indicator fields, and the others
        /// here without an initializer, start out visible until something sets them.
        /// </summary>
        private Visibility bidUpVisibility;
        private Visibility bidDownVisibility;
        private Visibility askUpVisibility;
        private Visibility askDownVisibility;
        private string volumn;
        
        
        /// <summary>
        /// 会影响PM外层的一些字段
        /// </summary>
        private Visibility bidQuoteBorderVisibility = Visibility.Visible;
        private Visibility askQuoteBorderVisibility = Visibility.Visible;
        private Visibility waitingBorderRiskVisibility;
        private Visibility waitingBorderQuoteVisibility;
        private Visibility waitingBorderTradeVisibility;
        private Visibility responseInfoBorderVisibility;
        private Visibility successInfoVisi;
        private Visibility failedInfoVisi;
        private string responseInfo;
        private string responseInfo_Currency;
        private string responseInfo_Value;
        private string responseInfo_Time;
        private Visibility visi;
        private bool isBidQuoteEnable = true;
        private bool isAskQuoteEnable = true;
        private bool isPanelEnable = true;
        private string term;
        private bool isLocked = false;    //锁定
        private bool hasRiskControl = false;  //占线
        private bool isRefreshEnable;
        /// <summary>
        /// Starts at the Visibility default, Visible, which matches hasRiskControl being false. The
        /// HasRiskControl setter only changes it again when the flag actually flips.
        /// </summary>
        private Visibility noRiskControlVisibility;
        private Visibility lockBorderVisibility;
        private FIQuoteCardMultiItemViewModelBase fh;
        private bool isVolumnEnable = true;
        private string target;
        private TARGET conterParty;
        //单行回调命令
        private ICommand _refreshCommand = null;
        /// <summary>
        /// Empty until a successful switch reply sets it in QuoteTradeSwitch, so a request built
        /// before that carries an empty RISKID. ClearRiskControl resets it to empty.
        /// </summary>
        private string riskId = string.Empty;
        /// <summary>
        /// Default value date sent in GenerateCLIIN until a caller assigns VALUEDATE.
        /// </summary>
        private string valuedate = "NearTenor";
        private string valuedate2;
        


        /// <summary>
        /// 会影响PM标题栏的一些字段
        /// </summary>
        private int marketindex;
        private string subscribeID;
        private string currencyPair;
        private string currency;
        private string fi;
        private string fj;
        
        
        /// <summary>
        /// 会影响下拉框的一些字段
        /// </summary>
        public ResourceDictionary dic
        {
            // Filled in Init from the first merged application dictionary. QuoteTradeSwitch reads
            // the "Tip" entry from it, so Init must have run before a failed switch reply arrives.
            get { return fk; }
            set { fk = value; }
        }
        private ResourceDictionary fk;
        private Dictionary<PRODUCTNAME, PRODUCTNAME> fl;
        private Dictionary<CLIENT, CLIENT> fm;
        private Dictionary<PURPOSE, PURPOSE> fn;
        private List<TENORCOLL> fo;
        private ConterPartySource fp;

        /// <summary>
        /// 报价通道一些字段
        /// </summary>
        private string fq;
        private string fr;
        private string fs;
        private string ft;
        private string fu;
        private string fv;

        /// <summary>
        /// 处理不同类型PM直接切换逻辑的字段
        /// </summary>
        private string fw;
        private bool fx;
        private bool fy;
        private bool fz;

        /// <summary>
        /// 即期、远期字段
        /// </summary>
        private string ga;
        private string gb;
        private ComboxItem gc;
        private string gd;
        private string ge;
        private string gf;
        private string gg;
        private string gh;
        private DataGrid gi;
        private DataGrid gj;

        // 报价交易命令
        private ICommand _changeCurrencyCommand = null;
        private ICommand _deleteQuoteCommand = null;
        private ICommand refuseCommand = null;
        private ICommand orderCommand = null;
        private ICommand _confirmResponseCommand = null;
        private Visibility conditionsVisibility = Visibility.Collapsed;

        /// <summary>
        /// 绝对链价使用字段
        /// </summary>
        private string sellText = "Sell";
        private string buyText = "Buy";
        public FIQuoteCardMultiItemViewModelBase ParentViewModel
        {
            get { return fh; }
            set { fh = value; }
        }

        #region 属性
        protected string MMTATenor
        {
            get { return fi; }
            set { fi = value; }
        }
        protected string MMTATenor2
        {
            get { return fj; }
            set { fj = value; }
        }
        public string Branch
        {
            get
            {
                return branch;
            }
            set
            {
                branch = value;
            }
        }

        public string UserId
        {
            get
            {
                return userid;
            }
            set
            {
                userid = value;
            }
        }

        public TradeDataManager DM
        {
            get
            {
                return dm;
            }
            set
            {
                dm = value;
            }
        }
        #endregion

        #region 下拉框属性
        public Dictionary<PRODUCTNAME, PRODUCTNAME> ProductlistDic
        {
            get { return fl; }
            set { fl = value; }
        }
        public Dictionary<CLIENT, CLIENT> ClientlistDic
        {
            get { return fm; }
            set { fm = value; }
        }
        public Dictionary<PURPOSE, PURPOSE> PurposelistDic
        {
            get { return fn; }
            set { fn = value; }
        }
        public List<TENORCOLL> TENORLIST
        {
            get { return fo; }
            set { fo = value; }
        }

        #endregion

        #region 自定义构造
        /// <summary>
        /// Wires the callback commands, hides the waiting, response and lock overlays, and creates
        /// empty drop-down collections, so a new row has no null lists or commands before Init
        /// runs.
        /// </summary>
        public FIQuoteCardSingleItemViewModelBase()
        {
            // 添加单行回调命令

            ConfirmResponseCommand = new BasicCommand<Object>(ConfirmResponse);
            RefuseCommand = new BasicCommand<Object>(Refuse);
            RefreshCommand = new BasicCommand<Object>(Refresh);

            // 隐藏等待消息框 这几个在之后可能用于与数据服务器通讯
            WaitingBorderQuoteVisibility = Visibility.Collapsed;
            WaitingBorderTradeVisibility = Visibility.Collapsed;
            ResponseInfoBorderVisibility = Visibility.Collapsed;  //回报信息框
            WaitingBorderRiskVisibility = Visibility.Collapsed;
            // Set explicitly because isLocked starts false but lockBorderVisibility defaults to
            // Visible. Without this line the lock overlay would show until IsLocked was first
            // toggled.
            LockBorderVisibility = Visibility.Collapsed;

            // 交易状态为初始化和未交易 可用订阅号
            IsTraded = false;
            CanSubscribe = true;
            ordertypelogo = false;

            // 下拉框选择框
            ProductlistDic = new Dictionary<PRODUCTNAME, PRODUCTNAME>();
            ClientlistDic = new Dictionary<CLIENT, CLIENT>();
            PurposelistDic = new Dictionary<PURPOSE, PURPOSE>();
            ConterPartyList = new ConterPartySource();

        }
        #endregion

        /// <summary>
        /// Loads the per-session context from DataCenter.Instance. If GetData returns null for
        /// USERID or BRANCH, ToString throws here.
        /// </summary>
        public virtual void Init()
        {
            DataCenter center = DataCenter.Instance;
            UserId = center.GetData("USERID").ToString();
            Branch = center.GetData("BRANCH").ToString();

            // Resolves the TradeDataManager for the current AppDomain. ApplyRiskControl later
            // registers requests with this instance.
            DM = center.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // Takes the first registered IShowTipService. If none is registered, FirstOrDefault
            // yields null and reading RealData throws.
            showTipService = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;

            // Indexing [0] requires the application to have at least one merged resource
            // dictionary when Init runs.
            dic = Application.Current.Resources.MergedDictionaries[0];

        }

        /// <summary>
        /// 获取报价数据服务器对象
        /// </summary>
        public DistributeDataServiceBase QuoteDs
        {
            get
            {
                return quoteDs;
            }
            set
            {
                quoteDs = value;
            }
        }

        public string QuoteChannelName
        {
            get { return fq; }
            set { fq = value; }
        }

        public string QuoteReqID
        {
            get { return fr; }
            set { fr = value; }
        }

        public string RiskReqID
        {
            get { return fs; }
            set { fs = value; }
        }

        public string QuoteID
        {
            get { return ft; }
            set { ft = value; }
        }

        public string TradeID
        {
            get { return fu; }
            set { fu = value; }
        }

        public string ServerQuoteID
        {
            get { return fv; }
            set { fv = value; }
        }

        public TARGET ConterParty
        {
            get
            {
                return conterParty;
            }
            set
            {
                // Compares references after casting to object. A new value that is equal in
                // content but a different instance therefore still replaces the field and raises
                // ConterParty.
                if ((object)value != (object)conterParty)
                {
                    conterParty = value;
                    OnPropertyChanged("ConterParty");
                }
            }
        }

        public ConterPartySource ConterPartyList
        {
            get { return fp; }
            set { fp = value; }
        }

        // 产品
        public string Prod
        {
            get
            {
                return _prod;
            }
            set
            {
                _prod = value;
            }
        }

        public string TradeType
        {
            get
            {
                return _tradeType;
            }
            set
            {
                _tradeType = value;
            }
        }

        /// <summary>
        /// 庄对象相关属性
        /// </summary>

        public string QUOTECONDITION
        {
            get { return fw; }
            set { fw = value; }
        }

        public bool CanSubscribe
        {
            get { return fx; }
            set { fx = value; }
        }

        public bool IsTraded
        {
            get { return fy; }
            set { fy = value; }
        }
        public bool ordertypelogo
        {
            get { return fz; }
            set { fz = value; }
        }

        #region 实时数据相关属性
        /// <summary>
        /// 是否正在交易
        /// </summary>
        public bool IsTrading
        {
            get
            {
                return isTrading;
            }
            set
            {
                isTrading = value;
            }
        }

        /// <summary>
        /// Every notifying setter in this region follows the same rule: string comparison is by
        /// value, and PropertyChanged is raised only when the new value differs. Assigning the same
        /// text repeatedly therefore causes no extra binding updates.
        /// </summary>
        public string BidRateHead
        {
            get { return bidRateHead; }
            set
            {
                if (value != bidRateHead)
                {
                    bidRateHead = value;
                    OnPropertyChanged("BidRateHead");
                }

            }
        }
        public string BidRateBody
        {
            get { return bidRateBody; }
            set
            {
                if (value != bidRateBody)
                {
                    bidRateBody = value;
                    OnPropertyChanged("BidRateBody");
                }
            }
        }
        public string BidRateTail
        {
            get { return bidRateTail; }
            set
            {
                if (value != bidRateTail)
                {
                    bidRateTail = value;
                    OnPropertyChanged("BidRateTail");
                }
            }
        }
        public string AskRateHead
        {
            get { return askRateHead; }
            set
            {
                if (value != askRateHead)
                {
                    askRateHead = value;
                    OnPropertyChanged("AskRateHead");
                }

            }
        }
        public string AskRateBody
        {
            get { return askRateBody; }
            set
            {
                if (value != askRateBody)
                {
                    askRateBody = value;
                    OnPropertyChanged("AskRateBody");
                }
            }
        }
        public string AskRateTail
        {
            get { return askRateTail; }
            set
            {
                if (value != askRateTail)
                {
                    askRateTail = value;
                    OnPropertyChanged("AskRateTail");
                }
            }
        }

        /// <summary>
        /// Enum comparison means setting the same Visibility twice raises only one notification.
        /// </summary>
        public Visibility BidUpVisibility
        {
            get { return bidUpVisibility; }
            set { if (value != bidUpVisibility) { bidUpVisibility = value; OnPropertyChanged("BidUpVisibility"); } }
        }

        public Visibility BidDownVisibility
        {
            get { return bidDownVisibility; }
            set { if (value != bidDownVisibility) { bidDownVisibility = value; OnPropertyChanged("BidDownVisibility"); } }
        }

        public Visibility AskUpVisibility
        {
            get { return askUpVisibility; }
            set { if (value != askUpVisibility) { askUpVisibility = value; OnPropertyChanged("AskUpVisibility"); } }
        }
        public Visibility AskDownVisibility
        {
            get { return askDownVisibility; }
            set { if (value != askDownVisibility) { askDownVisibility = value; OnPropertyChanged("AskDownVisibility"); } }
        }
        public string Volumn
        {
            get { return volumn; }
            set
            {
                if (value != volumn)
                {
                    volumn = value;
                    OnPropertyChanged("Volumn");
                }
            }
        }
        #endregion

        #region 外层Visibility属性
        public Visibility WaitingBorderRiskVisibility
        {
            get { return waitingBorderRiskVisibility; }
            set { if (value != waitingBorderRiskVisibility) { waitingBorderRiskVisibility = value; OnPropertyChanged("WaitingBorderRiskVisibility"); } }
        }

        public Visibility WaitingBorderQuoteVisibility
        {
            get { return waitingBorderQuoteVisibility; }
            set { if (value != waitingBorderQuoteVisibility) { waitingBorderQuoteVisibility = value; OnPropertyChanged("WaitingBorderQuoteVisibility"); } }
        }

        public Visibility WaitingBorderTradeVisibility
        {
            get { return waitingBorderTradeVisibility; }
            set { if (value != waitingBorderTradeVisibility) { waitingBorderTradeVisibility = value; OnPropertyChanged("WaitingBorderTradeVisibility"); } }
        }

        public Visibility BidQuoteBorderVisibility
        {
            get { return bidQuoteBorderVisibility; }
            set { if (value != bidQuoteBorderVisibility) { bidQuoteBorderVisibility = value; OnPropertyChanged("BidQuoteBorderVisibility"); } }
        }

        public Visibility AskQuoteBorderVisibility
        {
            get { return askQuoteBorderVisibility; }
            set { if (value != askQuoteBorderVisibility) { askQuoteBorderVisibility = value; OnPropertyChanged("AskQuoteBorderVisibility"); } }
        }

        public Visibility ResponseInfoBorderVisibility
        {
            get { return responseInfoBorderVisibility; }
            set { if (value != responseInfoBorderVisibility) { responseInfoBorderVisibility = value; OnPropertyChanged("ResponseInfoBorderVisibility"); } }
        }

        public Visibility SuccessInfoVisi
        {
            get { return successInfoVisi; }
            set { if (value != successInfoVisi) { successInfoVisi = value; OnPropertyChanged("SuccessInfoVisi"); } }
        }

        public Visibility FailedInfoVisi
        {
            get { return failedInfoVisi; }
            set { if (value != failedInfoVisi) { failedInfoVisi = value; OnPropertyChanged("FailedInfoVisi"); } }
        }

        public string ResponseInfo
        {
            get { return responseInfo; }
            set { if (value != responseInfo) { responseInfo = value; OnPropertyChanged("ResponseInfo"); } }
        }

        public string ResponseInfo_Currency
        {
            get { return responseInfo_Currency; }
            set { if (value != responseInfo_Currency) { responseInfo_Currency = value; OnPropertyChanged("ResponseInfo_Currency"); } }
        }

        public string ResponseInfo_Value
        {
            get { return responseInfo_Value; }
            set { if (value != responseInfo_Value) { responseInfo_Value = value; OnPropertyChanged("ResponseInfo_Value"); } }
        }

        public string ResponseInfo_Time
        {
            get { return responseInfo_Time; }
            set { if (value != responseInfo_Time) { responseInfo_Time = value; OnPropertyChanged("ResponseInfo_Time"); } }
        }

        public Visibility Visi
        {
            get { return visi; }
            set { if (value != visi) { visi = value; OnPropertyChanged("Visi"); } }
        }
        public bool IsBidQuoteEnable
        {
            get { return isBidQuoteEnable; }
            set
            {
                if (value != isBidQuoteEnable)
                {
                    isBidQuoteEnable = value;
                    OnPropertyChanged("IsBidQuoteEnable");
                }
            }
        }
        public bool IsAskQuoteEnable
        {
            get { return isAskQuoteEnable; }
            set
            {
                if (value != isAskQuoteEnable)
                {
                    isAskQuoteEnable = value;
                    OnPropertyChanged("IsAskQuoteEnable");
                }
            }
        }
        public bool IsPanelEnable
        {
            get { return isPanelEnable; }
            set
            {
                if (value != isPanelEnable)
                {
                    isPanelEnable = value;
                    OnPropertyChanged("IsPanelEnable");
                }
            }
        }
        public string Term
        {
            get { return term; }
            set
            {
                if (value != term)
                {
                    term = value;
                    OnPropertyChanged("Term");
                }
            }
        }
        public bool IsRefreshEnable
        {
            get { return isRefreshEnable; }
            set
            {
                if (value != isRefreshEnable)
                {
                    isRefreshEnable = value;
                    OnPropertyChanged("IsRefreshEnable");
                }
            }
        }
        public bool IsLocked
        {
            get
            {
                return isLocked;
            }
            set
            {
                // Compares against the property, which returns isLocked, so this matches a field
                // comparison. The lock overlay is updated only on an actual change. For example,
                // setting true while the field is false shows LockBorderVisibility; setting true
                // again does nothing.
                if (value != IsLocked)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                    if (value == true)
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
        public bool HasRiskControl
        {
            get
            {
                return hasRiskControl;
            }
            set
            {
                // The overlay is the inverse of the flag. When HasRiskControl becomes true,
                // NoRiskControlVisibility collapses; when it becomes false, the overlay shows
                // again. Repeating the current value leaves the overlay as it is, even if other
                // code changed the overlay directly.
                if (value != hasRiskControl)
                {
                    hasRiskControl = value;
                    OnPropertyChanged("HasRiskControl");
                    if (value == true)
                    {
                        NoRiskControlVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        NoRiskControlVisibility = Visibility.Visible;
                    }
                }
            }
        }

        public Visibility NoRiskControlVisibility
        {
            get { return noRiskControlVisibility; }
            set { if (value != noRiskControlVisibility) { noRiskControlVisibility = value; OnPropertyChanged("NoRiskControlVisibility"); } }
        }
        public Visibility LockBorderVisibility
        {
            get { return lockBorderVisibility; }
            set
            {
                if (value != lockBorderVisibility)
                {
                    lockBorderVisibility = value;
                    OnPropertyChanged("LockBorderVisibility");
                }
            }
        }
        public bool IsVolumnEnable
        {
            get { return isVolumnEnable; }
            set { if (value != isVolumnEnable) { isVolumnEnable = value; OnPropertyChanged("IsVolumnEnable"); } }
        }

        public string Target
        {
            get { return target; }
            set
            {
                if (value != target)
                {
                    target = value;
                    OnPropertyChanged("Target");
                }
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 当前绑定刷新事件
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return _refreshCommand; }
            set
            {
                // Raising the notification when the command is replaced lets a bound control pick
                // up the new command object.
                if (value != _refreshCommand)
                {
                    _refreshCommand = value;
                    OnPropertyChanged("RefreshCommand");
                }
            }

        }

        public string RISKID
        {
            get { return riskId; }
            set
            {
                if (value != riskId)
                {
                    riskId = value;
                    OnPropertyChanged("RISKID");
                }
            }
        }

        public string VALUEDATE
        {
            get { return valuedate; }
            set
            {
                // Values are sent as-is in the VALUEDATE field of GenerateCLIIN's request.
                if (value != valuedate)
                {
                    valuedate = value;
                    OnPropertyChanged("VALUEDATE");
                }
            }
        }
        public string VALUEDATE2
        {
            get { return valuedate2; }
            set
            {
                if (value != valuedate2)
                {
                    valuedate2 = value;
                    OnPropertyChanged("VALUEDATE2");
                }
            }
        }

        public ICommand ChangeCurrencyCommand
        {
            get { return _changeCurrencyCommand; }
            set
            {
                if (value != _changeCurrencyCommand)
                {
                    _changeCurrencyCommand = value;
                    OnPropertyChanged("ChangeCurrencyCommand");
                }
            }

        }

        public ICommand DeleteQuoteCommand
        {
            get { return _deleteQuoteCommand; }
            set
            {
                if (value != _deleteQuoteCommand)
                {
                    _deleteQuoteCommand = value;
                    OnPropertyChanged("DeleteQuoteCommand");
                }
            }

        }
        /// <summary>
        /// 放弃交易命令
        /// </summary>
        public ICommand RefuseCommand
        {
            get { return refuseCommand; }
            set { if (value != refuseCommand) { refuseCommand = value; OnPropertyChanged("RefuseCommand"); } }
        }
        public ICommand OrderCommand
        {
            get { return orderCommand; }
            set { if (value != orderCommand) { orderCommand = value; OnPropertyChanged("OrderCommand"); } }
        }

        /// <summary>
        /// 确认行情回报命令
        /// </summary>
        public ICommand ConfirmResponseCommand
        {
            get { return _confirmResponseCommand; }
            set
            {
                if (value != _confirmResponseCommand)
                {
                    _confirmResponseCommand = value;
                    OnPropertyChanged("ConfirmResponseCommand");
                }
            }
        }
        #endregion
        public Visibility ConditionsVisibility
        {
            get { return conditionsVisibility; }
            set { if (value != conditionsVisibility) { conditionsVisibility = value; OnPropertyChanged("ConditionsVisibility"); } }
        }
        public int MarketIndex
        {
            get { return marketindex; }
            set
            {
                if (value != marketindex)
                {
                    marketindex = value;
                    OnPropertyChanged("MarketIndex");
                }
            }
        }
        public string SubscribeID
        {
            get { return subscribeID; }
            set
            {
                if (value != subscribeID)
                {
                    subscribeID = value;
                    OnPropertyChanged("SubscribeID");
                }
            }
        }
        /// <summary>
        /// 绑定PM产品标识
        /// </summary>
        public string CurrencyPair
        {
            get { return currencyPair; }
            set
            {
                if (value != currencyPair)
                {
                    currencyPair = value;
                    OnPropertyChanged("CurrencyPair");
                }
            }
        }
        /// <summary>
        /// 绑定PM获取当前PM标认当买方方向
        /// </summary>
        public string Currency
        {
            get { return currency; }
            set
            {
                // After a real change, ChangeSide re-derives the Buy and Sell labels. Changing
                // only CurrencyPair does not run ChangeSide, so the labels reflect a new pair only
                // once Currency is assigned afterwards.
                if (value != currency)
                {
                    currency = value;
                    OnPropertyChanged("Currency");
                    ChangeSide();
                }
            }
        }

        /// <summary>
        /// Swaps the labels depending on whether Currency is the first currency in CurrencyPair.
        /// For CurrencyPair "USD.CNY" with Currency "USD", BuyText is "Buy"; with Currency "CNY",
        /// BuyText becomes "Sell" and SellText becomes "Buy". If CurrencyPair is null or empty,
        /// IsBaseCCY is false, so the labels take the swapped form.
        /// </summary>
        public virtual void ChangeSide()
        {
            if (IsBaseCCY())
            {
                BuyText = "Buy";
                SellText = "Sell";
            }
            else
            {
                BuyText = "Sell";
                SellText = "Buy";
            }
        }
        public string SellText
        {
            get { return sellText; }
            set
            {
                if (value != sellText)
                {
                    sellText = value;
                    OnPropertyChanged("SellText");
                }
            }
        }
        public string BuyText
        {
            get { return buyText; }
            set
            {
                if (value != buyText)
                {
                    buyText = value;
                    OnPropertyChanged("BuyText");
                }
            }
        }

        public string RATE
        {
            get { return ga; }
            set { ga = value; }
        }

        public string RATE2
        {
            get { return gb; }
            set { gb = value; }
        }

        public ComboxItem TENOR
        {
            get { return gc; }
            set { gc = value; }
        }

        public string TENOR2
        {
            get { return gd; }
            set { gd = value; }
        }

        public string TRADEDATE
        {
            get { return ge; }
            set { ge = value; }
        }
        
        public string SWAP_POINTS
        {
            get { return gf; }
            set { gf = value; }
        }

        public string NEARFORWARD_POINTS
        {
            get { return gg; }
            set { gg = value; }
        }

        public string FARFORWARD_POINTS
        {
            get { return gh; }
            set { gh = value; }
        }

        public DataGrid OrderGrid
        {
            get { return gi; }
            set { gi = value; }
        }

        public DataGrid QuoteGrid
        {
            get { return gj; }
            set { gj = value; }
        }
        #region 命令实体
        public object lockObj = new object();
        /// <summary>
        /// 报价是否在交易中
        /// </summary>
        bool isTrading = false;

        /// <summary>
        /// 初始状态
        /// </summary>
        protected string Status = QuoteStatus.INITIATE;

        public string _prod = string.Empty;
        public string _tradeType = string.Empty;

        /// <summary>
        /// Original and new rates start at zero. Nothing in this class changes them, so any meaning
        /// comes from derived classes.
        /// </summary>
        public Decimal OrigionBidRate = 0;
        public Decimal OrigionAskRate = 0;
        public Decimal NewBidRate = 0;
        public Decimal NewAskRate = 0;

        #endregion

        /// <summary>
        /// 确认行情回报
        /// </summary>
        public abstract void ConfirmResponse(object param);

        /// <summary>
        /// 刷新
        /// </summary>
        public abstract void Refresh(object param);

        /// <summary>
        /// 下单
        /// </summary>
        public abstract void Order(object param);

        /// <summary>
        /// Default refusal only hides the response box. Overrides can add behaviour but should keep
        /// this so the box closes.
        /// </summary>
        public virtual void Refuse(object param)
        {
            ResponseInfoBorderVisibility = Visibility.Collapsed;
        }

        // 根据当前报价币种是基础货币还是计价货币确定报价方向
        public bool IsBaseCCY()
        {
            // Splits CurrencyPair on '.' and compares the first part with Currency by exact,
            // case-sensitive string equality. A pair with no dot yields a single element, which is
            // compared whole. For example, "EURUSD" never equals "EUR", so the result is false.
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                char[] separator = new char[] { '.' };
                var pairs = CurrencyPair.Split(separator);

                if (pairs[0] == Currency)
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// 生成报价请求号
        /// </summary>
        public string NewQuoteReqID()
        {
            // Stores and returns the same new id, so QuoteReqID always holds the most recent id
            // that this method generated.
            return QuoteReqID = ReqIDGen.GenReqID();
        }

        /// <summary>
        /// 申请风控资源
        /// </summary>
        /// <param name="IsTradeMode"></param>
        public void ApplyRiskControl(bool IsTradeMode)
        {
            // The request gets its own REQID from GenerateCLIIN, which is separate from
            // QuoteReqID. That REQID is the key passed to DM.SaveSingleItemReq below.
            FMTS_CLIIN cliin = GenerateCLIIN(IsTradeMode);
            // Requires QuoteDs to be set; nothing here checks for null.
            QuoteDs.QuoteTradeSwitch(cliin);
            // Registers this row with DM under the outgoing REQID, which ties the request to this
            // row instance.
            DM.SaveSingleItemReq(cliin.PUBLIC.REQID, this);
            // The waiting overlay stays visible until QuoteTradeSwitch collapses it when a reply
            // is handled, whether the reply reports success or failure.
            WaitingBorderRiskVisibility = Visibility.Visible;
            // Only quote-mode requests show the no-risk-control overlay right away. A trade-mode
            // request leaves the overlay as it is until the reply arrives.
            if (!IsTradeMode)
                NoRiskControlVisibility = Visibility.Visible;    //切换到报价模式下，在未申请到风控资源前不允许进行交易
        }

        /// <summary>
        /// 生成请求报价资源数据对象
        /// </summary>
        /// <param name="IsTradeMode"></param>
        public virtual FMTS_CLIIN GenerateCLIIN(bool IsTradeMode)
        {
            // Builds the request from the row's current state, so callers must set CurrencyPair,
            // Currency, Prod, SubscribeID and the tenor and date fields before calling. STATUS is
            // the name of the chosen TradeMode member, and REQTIME is the local time formatted
            // with the current culture.
            return new FMTS_CLIIN()
            {
                PRIVATE = new FMTS_CLIIN_PRIVATE()
                {
                    CURRPAIR = CurrencyPair,
                    DEALCCY = Currency,
                    PRODUCTID = Prod,
                    RISKID = RISKID,
                    SUBSCRIBEID = SubscribeID,
                    TENOR = MMTATenor,
                    TRADEDATE = TRADEDATE,
                    VALUEDATE = VALUEDATE,
                    STATUS = IsTradeMode == true ? TradeMode.TRADEMODE.ToString() : TradeMode.QUOTEMODE.ToString()
                },
                PUBLIC = new FMTS_CLIIN_PUBLIC()
                {
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    REQID = ReqIDGen.GenReqID(),
                    QURUSERBRANCH = Branch,
                    REQTIME = DateTime.Now.ToString()
                }
            };

        }

        /// <summary>
        /// 释放风控资源
        /// </summary>
        public virtual void ReleaseRiskControl()
        {
            // The base release only clears local state. Overrides that also notify a server should
            // still reach ClearRiskControl so RISKID and the overlay are reset.
            ClearRiskControl();
        }

        /// <summary>
        /// 清除风控资源
        /// </summary>
        protected void ClearRiskControl()
        {
            // Clearing RISKID first means any request built after this carries an empty RISKID.
            // Setting HasRiskControl to false shows the no-risk-control overlay only if the flag
            // was previously true.
            RISKID = string.Empty;
            HasRiskControl = false;
        }

        /// <summary>
        /// 启用卖出
        /// </summary>
        public void EnableSell()
        {
            // Enabling a side means hiding its covering border and enabling its quote control. The
            // Disable methods do the reverse, so the border and the enable flag always change
            // together.
            BidQuoteBorderVisibility = Visibility.Collapsed;
            IsBidQuoteEnable = true;
        }
        /// <summary>
        /// 禁用卖出
        /// </summary>
        public void DisableSell()
        {
            // Shows the bid cover and disables bid quoting; EnableSell undoes both.
            BidQuoteBorderVisibility = Visibility.Visible;
            IsBidQuoteEnable = false;
        }
        /// <summary>
        /// 启用买入
        /// </summary>
        public void EnableBuy()
        {
            // Same pattern as EnableSell, applied to the ask side.
            AskQuoteBorderVisibility = Visibility.Collapsed;
            IsAskQuoteEnable = true;

        }
        /// <summary>
        /// 禁用买入
        /// </summary>
        public void DisableBuy()
        {
            // Mirror of EnableBuy: shows the ask cover and disables ask quoting.
            AskQuoteBorderVisibility = Visibility.Visible;
            IsAskQuoteEnable = false;

        }

        /// <summary>
        /// 更新PM数据
        /// </summary>
        public virtual void Update(QUOTEENTITY updatedQuote, Dictionary<string, DecimalConfigItemBase> DecimalConfigDic)
        {

        }

        /// <summary>
        /// 根据报价通道分布获取具体的数据服务器对象
        /// </summary>
        protected DistributeDataServiceBase initDataService(string quoteChannel)
        {
            // Goes through DataCenter.CreateInstance rather than the Instance property used in
            // Init. It returns the distributed service that DistributeDataService maps to the
            // channel name.
            return DataCenter.CreateInstance().GetDataService<DistributeDataService>().GetDistributeService(quoteChannel);
        }

        /// <summary>
        /// 废弃工作车道（暂定车道为某货币对，发布/订阅号），暂存在对象工厂内
        /// </summary>
        public virtual void InitPairList()
        {

        }
        #region OBDEVAN2.6报价
        /// <summary>
        /// 通过PM对象，订阅或取消订阅PUBLI  报价
        /// </summary>
        public abstract void SubscribeQuote();

        /// <summary>
        /// 取消订阅报价
        /// </summary>
        public abstract void UnsubcribeQuote();

        /// <summary>
        /// Empty hook for subscription replies; derived rows override it to react to FMTS_SUBOU
        /// messages.
        /// </summary>
        public virtual void GetSubou(FMTS_SUBOU subou)
        {



        }
        #endregion




        #region  报价
        /// <summary>
        /// 服务器有行情更新
        /// </summary>
        public abstract void RefreshPrice(FMTS_QUOPO quopo);
        #endregion

        #region 交易


        /// <summary>
        /// 更改模式
        /// </summary>
        /// <param name="IsTradeMode"></param>
        public void TradeModeSwitch(bool IsTradeMode)
        {

            // IsUserCheck separates a switch the user started from one the code caused by
            // assigning ParentViewModel.IsTradeMode. Only the first kind sends a risk-control
            // request.
            if (IsUserCheck == true)
            {
                // Requires ParentViewModel to be set. The switch stays disabled until
                // QuoteTradeSwitch turns it back on when the reply arrives.
                ParentViewModel.IsSwitchEnable = false;   //如果是用户主动操作，就不允许重复点击报价/交易模式切换开光
                ApplyRiskControl(IsTradeMode);
            }
            else
            {
                // A code-driven call consumes the skip flag and sets it back to true, so the next
                // call is treated as user-driven again.
                IsUserCheck = true;   //跳过用户主动切换
            }

        }

        /// <summary>
        /// 自动加载时的模式切换
        /// </summary>
        public void InitTradeMode()
        {
            // Clears IsUserCheck before changing the parent's mode so that a resulting
            // TradeModeSwitch call returns without sending a request. The row then starts in quote
            // mode with trading blocked, until a risk-control reply arrives.
            IsUserCheck = false;     //跳过用户主动切换
            ParentViewModel.IsTradeMode = false;     //自动加载的定义为报价模式
            NoRiskControlVisibility = Visibility.Visible;  //如果待申请资源，不允许交易
        }

        /// <summary>
        /// Starts true, so the first TradeModeSwitch call applies for risk control unless
        /// InitTradeMode or QuoteTradeSwitch has cleared the flag first.
        /// </summary>
        protected bool IsUserCheck = true;
        /// <summary>
        /// 仅仅改变模式
        /// </summary>
        /// <param name="cliou"></param>
        public void QuoteTradeSwitch(FMTS_CLIOU cliou)
        {
            //TIPS:不管调用 GetDataItem 成功 还是 失败 以下直接代码都要执行
            ParentViewModel.IsSwitchEnable = true;    //释放交易/报价切换开关
            // Runs before the success check, so both success and failure replies re-enable the
            // parent switch and close the waiting overlay.
            WaitingBorderRiskVisibility = Visibility.Collapsed;

            // TS "1" marks success; any other value, including null, takes the failure path.
            if (cliou.TS != "1")   //切换失败
            {
                // Reads dic["Tip"], so Init must have run. The message combines the product name,
                // request id, error code and error message from the reply.
                InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData.Show(dic["Tip"].ToString(), ProdConverterHandler.GetProductName(Prod) + "订阅号" + cliou.REQID + "切换失败：错误代码" + cliou.ERRCODE + "  错误信息" + cliou.ERRMSG);
                
                IsUserCheck = false;     //跳过用户主动切换，已经用风控资源查被否定，退回到原来的模式
                // Reverts the parent's mode to the one it had before the switch. IsUserCheck is
                // cleared first so the reversal sends no new request. For example, a rejected move
                // to trade mode flips IsTradeMode from true back to false, and the next branch
                // shows the blocking overlay.
                ParentViewModel.IsTradeMode = !ParentViewModel.IsTradeMode;
                if (ParentViewModel.IsTradeMode == true)
                {
                    NoRiskControlVisibility = Visibility.Collapsed;   //如果被拒绝，在交易模式下就将禁用框隐藏来开启交易
                }
                else
                {
                    NoRiskControlVisibility = Visibility.Visible;   //如果被拒绝，在报价模式下就不能交易
                }

            }
            else  //切换成功
            {
                // On success, RISKID and TradeID are taken from the reply before STATUS is read. A
                // STATUS other than "1" or "2" still stores them but leaves the mode and overlay
                // unchanged.
                RISKID = cliou.RISKID;
                TradeID = cliou.FMTSTRADEID;
                if (cliou.STATUS == "1")   //切换到报价模式
                {
                    if (ParentViewModel.IsTradeMode == true)
                    {
                        IsUserCheck = false; ;    //跳过用户主动切换，UI同步切换成报价状态
                        ParentViewModel.IsTradeMode = false;
                    }
                    NoRiskControlVisibility = Visibility.Visible;   //在报价模式下就不能交易
                }
                else if (cliou.STATUS == "2")  //切换到交易模式
                {
                    // Only flips the parent when it is out of step with the reply, and clears
                    // IsUserCheck first so the flip does not trigger another request. The overlay
                    // is then collapsed directly here rather than through HasRiskControl.
                    if (ParentViewModel.IsTradeMode == false)
                    {
                        IsUserCheck = false; ;    //跳过用户主动切换，UI同步切换成交易状态
                        ParentViewModel.IsTradeMode = true;
                    }
                    NoRiskControlVisibility = Visibility.Collapsed;   //在交易模式下就将禁用框隐藏来开启交易
                }
            }
        }

        /// <summary>
        /// Empty hook for deal replies (FMTS_CAGOU); derived rows override it.
        /// </summary>
        public virtual void Deal(FMTS_CAGOU cagou)
        {

        }

        protected virtual string ParseDirection(string direction)
        {
            // Only the exact string "0" maps to buy; every other value, including null or empty,
            // maps to sell.
            if (direction == "0")
            {
                return "买";
            }
            else
            {
                return "卖";
            }
        }
        #endregion






        public string GetStandardSwapPoint(string format, string swapPoint, string point, string scene, string feept, decimal side)
        {
            // Parses all four strings with decimal.Parse using the current culture; a null or
            // non-numeric argument throws. The result is swapPoint + side × (point × scene +
            // feept). For example, "12.5", "0.5", "2", "1" with side -1 gives 12.5 − (0.5 × 2 + 1)
            // = 10.5, which is then formatted with the given format.
            return string.Format(format, decimal.Parse(swapPoint) + side * (decimal.Parse(point) * decimal.Parse(scene) + decimal.Parse(feept)));
        }
        public string GetRate(string spotRate, string swapPoint, int side)
        {
            // Scales swap points by 10 to the power PointDec and adds them to the spot rate. For
            // example, spot "6.5000", swap "120" and PointDec "4" give 6.5 + 120 / 10000 = 6.512,
            // which is then formatted with RateDecFormat. The Math.Pow result is a double cast to
            // decimal, and a very large PointDec makes that cast throw OverflowException.
            return string.Format(RateDecFormat, decimal.Parse(spotRate) + decimal.Parse(swapPoint) / (decimal)Math.Pow(10d, double.Parse(PointDec)));

        }
    }


}
