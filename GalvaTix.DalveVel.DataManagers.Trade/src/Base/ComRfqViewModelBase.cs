/*
 * Base view model for the commodity enquiry and order window. Choosing a counterparty filters
 * TotalProductList into ProductList. Choosing a product clears the old details and sends an
 * FMTS_PDQIN, and GetProductInfo then fills the form from the FMTS_PDQOU reply. SendRfq checks the
 * dates, sends an FMTS_CRFIN under a new ClientID and adds a pending row to the parent's
 * ComRfqItemCollection. GetPrice shows the quote and starts a one-second countdown, during which
 * SendDealt or SendReject answers with an FMTS_CODIN carrying the same ClientID. When the
 * countdown reaches zero, the answer buttons are disabled and the parent's PriceTimeOut is queued
 * on the dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using IShowTipService = GalvaTix.DalveVel.Infrastructure.Interfaces.IShowTipService;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 大宗商品询价、挂单窗口ViewModel基类
    /// </summary>
    public abstract class ComRfqViewModelBase : ViewModelBase
    {
        /// <summary>
        /// 交易数据管理
        /// </summary>
        protected TradeDataManager dataManager;

        /// <summary>
        /// 提示框服务
        /// </summary>
        public CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();

        /// <summary>
        /// 语言资源
        /// </summary>
        public ResourceDictionary dic;

        /// <summary>
        /// 报价倒计时
        /// </summary>
        private System.Timers.Timer priceTimer;

        /// <summary>
        /// 报价剩余秒数
        /// </summary>
        private long remainSeconds;

        /// <summary>
        /// Nothing in this class assigns dataManager, ParentViewModel or QuoteDs.
        /// SelectProductChanged, SendRfq, SendDealt, SendReject and GetPrice use them directly, so
        /// they have to be set before those methods run.
        /// </summary>
        protected ComRfqViewModelBase()
        {
            // Needs Application.Current with at least one merged dictionary, because the indexer
            // throws ArgumentOutOfRangeException on an empty collection. The service field is
            // likewise resolved once, when its initializer runs at construction, and is null if no
            // IShowTipService is registered at that moment.
            dic = Application.Current.Resources.MergedDictionaries[0];
        }

        /// <summary>
        /// 窗口
        /// </summary>
        public Window RfqWindow { get; set; }

        /// <summary>
        /// 所属交易界面
        /// </summary>
        public ComTradeViewModelBase ParentViewModel { get; set; }

        /// <summary>
        /// 数据服务
        /// </summary>
        public DistributeDataServiceBase QuoteDs { get; set; }

        private string productID;

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductID
        {
            get { return this.productID; }
            set
            {
                if (value != this.productID)
                {
                    this.productID = value;
                    OnPropertyChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// SendRfq replaces this with a new REQID each time. SendDealt and SendReject reuse it as
        /// their own REQID and to find the list row, so it has to stay the same between an enquiry
        /// and its answer.
        /// </summary>
        private string clientID;

        /// <summary>
        /// 询价请求编号
        /// </summary>
        public string ClientID
        {
            get { return this.clientID; }
            set
            {
                if (value != this.clientID)
                {
                    this.clientID = value;
                    OnPropertyChanged("ClientID");
                }
            }
        }

        /// <summary>
        /// GetPrice fills this from the quote reply. Auth publishes it, and the reject message
        /// shows it.
        /// </summary>
        private string tradeID;

        /// <summary>
        /// 交易编号
        /// </summary>
        public string TradeID
        {
            get { return this.tradeID; }
            set
            {
                if (value != this.tradeID)
                {
                    this.tradeID = value;
                    OnPropertyChanged("TradeID");
                }
            }
        }

        private string comCode;

        /// <summary>
        /// 商品代码
        /// </summary>
        public string ComCode
        {
            get { return this.comCode; }
            set
            {
                if (value != this.comCode)
                {
                    this.comCode = value;
                    OnPropertyChanged("ComCode");
                }
            }
        }

        private string comType;

        /// <summary>
        /// 商品类型
        /// </summary>
        public string ComType
        {
            get { return this.comType; }
            set
            {
                if (value != this.comType)
                {
                    this.comType = value;
                    OnPropertyChanged("ComType");
                }
            }
        }

        private string quoteCCY;

        /// <summary>
        /// 交易货币
        /// </summary>
        public string QuoteCCY
        {
            get { return this.quoteCCY; }
            set
            {
                if (value != this.quoteCCY)
                {
                    this.quoteCCY = value;
                    OnPropertyChanged("QuoteCCY");
                }
            }
        }

        private string quoteUnit;

        /// <summary>
        /// 报价单位
        /// </summary>
        public string QuoteUnit
        {
            get { return this.quoteUnit; }
            set
            {
                if (value != this.quoteUnit)
                {
                    this.quoteUnit = value;
                    OnPropertyChanged("QuoteUnit");
                }
            }
        }

        private string ccyUnit;

        /// <summary>
        /// 计价货币单位
        /// </summary>
        public string CcyUnit
        {
            get { return this.ccyUnit; }
            set
            {
                if (value != this.ccyUnit)
                {
                    this.ccyUnit = value;
                    OnPropertyChanged("CcyUnit");
                }
            }
        }

        private string setCCY;

        /// <summary>
        /// 结算币种
        /// </summary>
        public string SetCCY
        {
            get { return this.setCCY; }
            set
            {
                if (value != this.setCCY)
                {
                    this.setCCY = value;
                    OnPropertyChanged("SetCCY");
                }
            }
        }

        private string tenor;

        /// <summary>
        /// 期限
        /// </summary>
        public string Tenor
        {
            get { return this.tenor; }
            set
            {
                if (value != this.tenor)
                {
                    this.tenor = value;
                    OnPropertyChanged("Tenor");
                }
            }
        }

        private string tradeDate;

        /// <summary>
        /// 交易日
        /// </summary>
        public string TradeDate
        {
            get { return this.tradeDate; }
            set
            {
                if (value != this.tradeDate)
                {
                    this.tradeDate = value;
                    OnPropertyChanged("TradeDate");
                }
            }
        }

        private string priceDate;

        /// <summary>
        /// 定价日
        /// </summary>
        public string PriceDate
        {
            get { return this.priceDate; }
            set
            {
                if (value != this.priceDate)
                {
                    this.priceDate = value;
                    OnPropertyChanged("PriceDate");
                }
            }
        }

        private string setDate;

        /// <summary>
        /// 结算日
        /// </summary>
        public string SetDate
        {
            get { return this.setDate; }
            set
            {
                if (value != this.setDate)
                {
                    this.setDate = value;
                    OnPropertyChanged("SetDate");
                }
            }
        }

        /// <summary>
        /// GetProductInfo writes the reply's dates both here and to the plain TradeDate, PriceDate
        /// and SetDate. Only the plain dates go into the enquiry, so these MMTA copies keep the
        /// reply's values while the plain dates can change.
        /// </summary>
        private string mMTATradeDate;

        /// <summary>
        /// 产品默认交易日
        /// </summary>
        public string MMTATradeDate
        {
            get { return this.mMTATradeDate; }
            set
            {
                if (value != this.mMTATradeDate)
                {
                    this.mMTATradeDate = value;
                    OnPropertyChanged("MMTATradeDate");
                }
            }
        }

        private string mMTAPriceDate;

        /// <summary>
        /// 产品默认定价日
        /// </summary>
        public string MMTAPriceDate
        {
            get { return this.mMTAPriceDate; }
            set
            {
                if (value != this.mMTAPriceDate)
                {
                    this.mMTAPriceDate = value;
                    OnPropertyChanged("MMTAPriceDate");
                }
            }
        }

        private string mMTASetDate;

        /// <summary>
        /// 产品默认结算日
        /// </summary>
        public string MMTASetDate
        {
            get { return this.mMTASetDate; }
            set
            {
                if (value != this.mMTASetDate)
                {
                    this.mMTASetDate = value;
                    OnPropertyChanged("MMTASetDate");
                }
            }
        }

        private string tradeNum;

        /// <summary>
        /// 交易数量（手）
        /// </summary>
        public string TradeNum
        {
            get { return this.tradeNum; }
            set
            {
                if (value != this.tradeNum)
                {
                    this.tradeNum = value;
                    OnPropertyChanged("TradeNum");
                }
            }
        }

        /// <summary>
        /// The multiplier from the product reply. NumChanged multiplies TradeNum by it, and SendRfq
        /// sends it unchanged as TRADERATIO.
        /// </summary>
        private string tradeRatio;

        /// <summary>
        /// 参考比例
        /// </summary>
        public string TradeRatio
        {
            get { return this.tradeRatio; }
            set
            {
                if (value != this.tradeRatio)
                {
                    this.tradeRatio = value;
                    OnPropertyChanged("TradeRatio");
                }
            }
        }

        private string price;

        /// <summary>
        /// 价格
        /// </summary>
        public string Price
        {
            get { return this.price; }
            set
            {
                if (value != this.price)
                {
                    this.price = value;
                    OnPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// Starts as "0" and is sent as TRADEDIRT. SendReject turns it into display text through
        /// SideConverterHandler.
        /// </summary>
        private string side = "0";

        /// <summary>
        /// 买卖方向
        /// </summary>
        public string Side
        {
            get { return this.side; }
            set
            {
                if (value != this.side)
                {
                    this.side = value;
                    OnPropertyChanged("Side");
                }
            }
        }

        private string note;

        /// <summary>
        /// 交易附言
        /// </summary>
        public string Note
        {
            get { return this.note; }
            set
            {
                if (value != this.note)
                {
                    this.note = value;
                    OnPropertyChanged("Note");
                }
            }
        }

        /// <summary>
        /// Sent as PRICEFLAG exactly as it stands; this class never assigns it.
        /// </summary>
        private string priceFlag;

        /// <summary>
        /// 定价日标志
        /// </summary>
        public string PriceFlag
        {
            get { return this.priceFlag; }
            set
            {
                if (value != this.priceFlag)
                {
                    this.priceFlag = value;
                    OnPropertyChanged("PriceFlag");
                }
            }
        }

        private string setDateFlag;

        /// <summary>
        /// 结算日标志
        /// </summary>
        public string SetDateFlag
        {
            get { return this.setDateFlag; }
            set
            {
                if (value != this.setDateFlag)
                {
                    this.setDateFlag = value;
                    OnPropertyChanged("SetDateFlag");
                }
            }
        }

        private string tradeDateFlag;

        /// <summary>
        /// 交易日标志
        /// </summary>
        public string TradeDateFlag
        {
            get { return this.tradeDateFlag; }
            set
            {
                if (value != this.tradeDateFlag)
                {
                    this.tradeDateFlag = value;
                    OnPropertyChanged("TradeDateFlag");
                }
            }
        }

        /// <summary>
        /// Goes into the product-info request as TRDMODE.
        /// </summary>
        private string trdMode;

        /// <summary>
        /// 交易模式
        /// </summary>
        public string TrdMode
        {
            get { return this.trdMode; }
            set
            {
                if (value != this.trdMode)
                {
                    this.trdMode = value;
                    OnPropertyChanged("TrdMode");
                }
            }
        }

        /// <summary>
        /// GetPrice parses this with long.Parse to start the countdown, so it has to be a whole
        /// number of seconds.
        /// </summary>
        private string marketTime;

        /// <summary>
        /// 报价有效时间(秒)
        /// </summary>
        public string MarketTime
        {
            get { return this.marketTime; }
            set
            {
                if (value != this.marketTime)
                {
                    this.marketTime = value;
                    OnPropertyChanged("MarketTime");
                }
            }
        }

        /// <summary>
        /// The text of remainSeconds, which is rewritten on every tick from the timer's thread.
        /// </summary>
        private string priceTimeout;

        /// <summary>
        /// 报价剩余时间(秒)
        /// </summary>
        public string PriceTimeout
        {
            get { return this.priceTimeout; }
            set
            {
                if (value != this.priceTimeout)
                {
                    this.priceTimeout = value;
                    OnPropertyChanged("PriceTimeout");
                }
            }
        }

        private string selectedTarget;

        /// <summary>
        /// 选中的交易对手
        /// </summary>
        public string SelectedTarget
        {
            get { return this.selectedTarget; }
            set
            {
                if (value != this.selectedTarget)
                {
                    this.selectedTarget = value;
                    OnPropertyChanged("SelectedTarget");
                }
            }
        }

        /// <summary>
        /// Null when the last NumChanged could not parse or multiply. SendRfq then sends an empty
        /// DEALTAMT, because a decimal? without a value prints as an empty string.
        /// </summary>
        private decimal? dealtAmt;

        /// <summary>
        /// 交易数量(手数×参考比例)
        /// </summary>
        public decimal? DealtAmt
        {
            get { return this.dealtAmt; }
            set
            {
                if (value != this.dealtAmt)
                {
                    this.dealtAmt = value;
                    OnPropertyChanged("DealtAmt");
                }
            }
        }

        private decimal? dealSum;

        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal? DealSum
        {
            get { return this.dealSum; }
            set
            {
                if (value != this.dealSum)
                {
                    this.dealSum = value;
                    OnPropertyChanged("DealSum");
                }
            }
        }

        /// <summary>
        /// Filled from the product reply; SendRfq sends its CALID with the enquiry.
        /// </summary>
        private CAL cal;

        /// <summary>
        /// 交易日历
        /// </summary>
        public CAL Cal
        {
            get { return this.cal; }
            set
            {
                if (value != this.cal)
                {
                    this.cal = value;
                    OnPropertyChanged("Cal");
                }
            }
        }

        /// <summary>
        /// GetProductInfo sets this to the first rule whose SELECTFLAG is "0". It stays null if no
        /// rule has that flag, and SendRfq reads its RULECODE.
        /// </summary>
        private DAYRULE selectedDayRule;

        /// <summary>
        /// 选中的日期规则
        /// </summary>
        public DAYRULE SelectedDayRule
        {
            get { return this.selectedDayRule; }
            set
            {
                if (value != this.selectedDayRule)
                {
                    this.selectedDayRule = value;
                    OnPropertyChanged("SelectedDayRule");
                }
            }
        }

        /// <summary>
        /// GetProductInfo replaces the whole collection, so bindings see a new list through
        /// PropertyChanged and not through item-level changes.
        /// </summary>
        private ObservableCollection<DAYRULE> dayRuleCollection = new ObservableCollection<DAYRULE>();

        /// <summary>
        /// 日期规则列表
        /// </summary>
        public ObservableCollection<DAYRULE> DayRuleCollection
        {
            get { return this.dayRuleCollection; }
            set
            {
                if (value != this.dayRuleCollection)
                {
                    this.dayRuleCollection = value;
                    OnPropertyChanged("DayRuleCollection");
                }
            }
        }

        private ObservableCollection<string> targetList = new ObservableCollection<string>();

        /// <summary>
        /// 交易对手列表
        /// </summary>
        public ObservableCollection<string> TargetList
        {
            get { return this.targetList; }
            set
            {
                if (value != this.targetList)
                {
                    this.targetList = value;
                    OnPropertyChanged("TargetList");
                }
            }
        }

        /// <summary>
        /// The source that SelectTargetChanged filters, matching each Commodity's Target against
        /// SelectedTarget.
        /// </summary>
        private ObservableCollection<Commodity> totalProductList = new ObservableCollection<Commodity>();

        /// <summary>
        /// 全部产品列表
        /// </summary>
        public ObservableCollection<Commodity> TotalProductList
        {
            get { return this.totalProductList; }
            set
            {
                if (value != this.totalProductList)
                {
                    this.totalProductList = value;
                    OnPropertyChanged("TotalProductList");
                }
            }
        }

        /// <summary>
        /// SelectTargetChanged rebuilds this from TotalProductList; nothing else in this class
        /// fills it.
        /// </summary>
        private ObservableCollection<Commodity> productList = new ObservableCollection<Commodity>();

        /// <summary>
        /// 选中交易对手的产品列表
        /// </summary>
        public ObservableCollection<Commodity> ProductList
        {
            get { return this.productList; }
            set
            {
                if (value != this.productList)
                {
                    this.productList = value;
                    OnPropertyChanged("ProductList");
                }
            }
        }

        private Commodity selectedProduct;

        /// <summary>
        /// 选中的产品
        /// </summary>
        public Commodity SelectedProduct
        {
            get { return this.selectedProduct; }
            set
            {
                if (value != this.selectedProduct)
                {
                    this.selectedProduct = value;
                    OnPropertyChanged("SelectedProduct");
                }
            }
        }

        /// <summary>
        /// SendRfq turns this off after sending, so a second enquiry cannot go out from the same
        /// window; nothing in this class turns it back on.
        /// </summary>
        private bool isBtnConfirmEnable = true;

        /// <summary>
        /// 询价/挂单按钮是否可用
        /// </summary>
        public bool IsBtnConfirmEnable
        {
            get { return this.isBtnConfirmEnable; }
            set
            {
                if (value != this.isBtnConfirmEnable)
                {
                    this.isBtnConfirmEnable = value;
                    OnPropertyChanged("IsBtnConfirmEnable");
                }
            }
        }

        /// <summary>
        /// GetPrice turns this on; SendDealt, SendReject and the end of the countdown turn it off.
        /// </summary>
        private bool isBtnDealEnable;

        /// <summary>
        /// 成交按钮是否可用
        /// </summary>
        public bool IsBtnDealEnable
        {
            get { return this.isBtnDealEnable; }
            set
            {
                if (value != this.isBtnDealEnable)
                {
                    this.isBtnDealEnable = value;
                    OnPropertyChanged("IsBtnDealEnable");
                }
            }
        }

        private bool isBtnRejectEnable;

        /// <summary>
        /// 拒绝按钮是否可用
        /// </summary>
        public bool IsBtnRejectEnable
        {
            get { return this.isBtnRejectEnable; }
            set
            {
                if (value != this.isBtnRejectEnable)
                {
                    this.isBtnRejectEnable = value;
                    OnPropertyChanged("IsBtnRejectEnable");
                }
            }
        }

        /// <summary>
        /// In this class it is only turned off, when the countdown runs out.
        /// </summary>
        private bool isAuthEnable;

        /// <summary>
        /// 授权按钮是否可用
        /// </summary>
        public bool IsAuthEnable
        {
            get { return this.isAuthEnable; }
            set
            {
                if (value != this.isAuthEnable)
                {
                    this.isAuthEnable = value;
                    OnPropertyChanged("IsAuthEnable");
                }
            }
        }

        /// <summary>
        /// The form starts on the enquiry area. GetPrice collapses this area and shows the one
        /// behind DealVisibility.
        /// </summary>
        private Visibility confirmVisibility = Visibility.Visible;

        /// <summary>
        /// 询价区域可见性
        /// </summary>
        public Visibility ConfirmVisibility
        {
            get { return this.confirmVisibility; }
            set
            {
                if (value != this.confirmVisibility)
                {
                    this.confirmVisibility = value;
                    OnPropertyChanged("ConfirmVisibility");
                }
            }
        }

        private Visibility dealVisibility = Visibility.Collapsed;

        /// <summary>
        /// 成交区域可见性
        /// </summary>
        public Visibility DealVisibility
        {
            get { return this.dealVisibility; }
            set
            {
                if (value != this.dealVisibility)
                {
                    this.dealVisibility = value;
                    OnPropertyChanged("DealVisibility");
                }
            }
        }

        private Visibility authVisibility = Visibility.Collapsed;

        /// <summary>
        /// 授权按钮可见性
        /// </summary>
        public Visibility AuthVisibility
        {
            get { return this.authVisibility; }
            set
            {
                if (value != this.authVisibility)
                {
                    this.authVisibility = value;
                    OnPropertyChanged("AuthVisibility");
                }
            }
        }

        /// <summary>
        /// SelectTargetCommand
        /// </summary>
        public ICommand SelectTargetCommand { get; set; }

        /// <summary>
        /// SelectProductCommand
        /// </summary>
        public ICommand SelectProductCommand { get; set; }

        /// <summary>
        /// SendRfqCommand
        /// </summary>
        public ICommand SendRfqCommand { get; set; }

        /// <summary>
        /// NumChangedCommand
        /// </summary>
        public ICommand NumChangedCommand { get; set; }

        /// <summary>
        /// PriceChangedCommand
        /// </summary>
        public ICommand PriceChangedCommand { get; set; }

        /// <summary>
        /// SendDealCommand
        /// </summary>
        public ICommand SendDealCommand { get; set; }

        /// <summary>
        /// SendRejectCommand
        /// </summary>
        public ICommand SendRejectCommand { get; set; }

        /// <summary>
        /// AuthCommand
        /// </summary>
        public ICommand AuthCommand { get; set; }

        #region 方法

        /// <summary>
        /// 清空产品信息
        /// </summary>
        protected abstract void ClearProductInfo();

        /// <summary>
        /// 产品信息返回(FMTS_PDQOU)
        /// </summary>
        public virtual void GetProductInfo(FMTS_PDQOU pdqou)
        {
            // A TS of "1" marks a successful reply. Any other value leaves every field as
            // ClearProductInfo left it and shows the reply's error code and message in a tip.
            if (pdqou.TS == "1")
            {
                SetCCY = pdqou.SETCCY;
                TradeDate = pdqou.TRADEDATE;
                MMTATradeDate = pdqou.TRADEDATE;
                PriceDate = pdqou.PRICEDATE;
                MMTAPriceDate = pdqou.PRICEDATE;
                MMTASetDate = pdqou.SETDATE;
                SetDate = pdqou.SETDATE;
                Tenor = pdqou.TENOR;
                TradeRatio = pdqou.TRADERATIO;
                ComCode = pdqou.COMCODE;
                ComType = pdqou.COMTYPE;
                QuoteCCY = pdqou.QUOTECCY;
                QuoteUnit = pdqou.QUOTEUNIT;
                CcyUnit = pdqou.CCYUNIT;
                // FirstOrDefault gives null when no rule has SELECTFLAG "0", which keeps
                // CanSendRfq false until a rule is picked.
                SelectedDayRule = pdqou.DAYRULES.Where(dayrule => dayrule.SELECTFLAG == "0").FirstOrDefault();
                Cal = pdqou.CAL;
                DayRuleCollection = new ObservableCollection<DAYRULE>(pdqou.DAYRULES);
            }
            else
            {
                // The tip names the product of the parent tab, not SelectedProduct.
                string error = ProdConverterHandler.GetProductName(ParentViewModel.PlugInInfoModel.Product);
                service.RealData.Show(dic["Tip"].ToString(), error + "获取产品信息失败:错误代码" + pdqou.ERRCODE + "错误信息" + pdqou.ERRMSG);
            }
        }

        /// <summary>
        /// 选择交易对手后按交易对手筛选产品
        /// </summary>
        protected void SelectTargetChanged(object param)
        {
            // Builds a new collection instead of editing the old one, so the ProductList setter
            // raises PropertyChanged. For example, items with targets A, B, A and a SelectedTarget
            // of A give a two-item list in the original order.
            ProductList = new ObservableCollection<Commodity>(TotalProductList.Where(p => p.Target == SelectedTarget).ToList());
        }

        /// <summary>
        /// 选择产品后查询产品信息
        /// </summary>
        protected virtual void SelectProductChanged(object param)
        {
            // A null param, such as a cleared selection, sends nothing and keeps the current
            // details.
            if (param.NotNull())
            {
                // Clearing first removes the previous product's dates and codes, so they are not
                // shown against the new product while the reply is pending.
                ClearProductInfo();
                FMTS_PDQIN pdqin = GenPDQIN();
                QuoteDs.SendProdInfo(pdqin);
                // Records the request's REQID against this window. This differs from SaveReqID,
                // which records against ParentViewModel.
                dataManager.SaveComRfqReqID(pdqin.PUBLIC.REQID, this);
            }
        }

        /// <summary>
        /// 生成产品信息查询请求
        /// </summary>
        protected virtual FMTS_PDQIN GenPDQIN()
        {
            // Each call draws a new REQID. SelectedProduct has to be non-null, because its Name
            // fills PRODCODE.
            return new FMTS_PDQIN()
            {
                PUBLIC = Util.GetCommonIn(ReqIDGen.GenReqID()),
                PRIVATE = new PDQIN_PRIVATE() { PRODCODE = this.SelectedProduct.Name, PRODUCTID = ProductID, TRDMODE = TrdMode }
            };
        }

        /// <summary>
        /// 询价列表中的一行(各产品的询价行类型)
        /// </summary>
        protected virtual ComRfqItemBase NewRfqItem()
        {
            // Subclasses return their own row type, and that type decides the row's ActType in a
            // later status search; the base returns a ComForwardRfqItem.
            return new ComForwardRfqItem();
        }

        /// <summary>
        /// 发送询价
        /// </summary>
        protected virtual void SendRfq(object param)
        {
            //判断交易数量
            if (TradeNum=="0")
            {
                // Only the exact text "0" is caught here; values such as "00" or "0.0" pass this
                // check.
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "交易数量不能为0");
                return;
            }
            // A true result from Utility.DateCompare stops the send with a modal alert. Settlement
            // is checked against pricing first and then pricing against the trade date, so each
            // attempt shows at most one message.
            if (Utility.Utility.DateCompare(SetDate, PriceDate))//结算日比较定价日
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "结算日需大于定价日");
                return;
            }
            if (Utility.Utility.DateCompare(PriceDate, TradeDate))//定价日比较交易日
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "定价日需大于交易日");
                return;
            }
            // The new REQID becomes ClientID before the message is built, so the message, the new
            // row and any later deal or reject request all carry the same id. Another SendRfq
            // replaces it.
            ClientID = ReqIDGen.GenReqID();
            // Cal, SelectedDayRule and SelectedProduct are dereferenced here; CanSendRfq checks
            // all three for null.
            var msg = new FMTS_CRFIN
            {
                PUBLIC = Util.GetCommonIn(ClientID),
                PRIVATE = new CRFIN_PRIVATE
                {
                    CALID = Cal.CALID,
                    CCYUNIT = CcyUnit,
                    COMCODE = ComCode,
                    DAYRULE = SelectedDayRule.RULECODE,
                    DEALTAMT = DealtAmt.ToString(),
                    NOTES = Note,
                    PRICEDATE = PriceDate,
                    PRICEFLAG = PriceFlag,
                    PRODCODE = SelectedProduct.Name,
                    PRODUCTID = ProductID,
                    QUOTECCY = QuoteCCY,
                    QUOTEUNIT = QuoteUnit,
                    SETCCY = SetCCY,
                    SETDATE = SetDate,
                    TRADEDATE = TradeDate,
                    TRADEDATEFLAG = TradeDateFlag,
                    TRADEDIRT = Side,
                    TENOR = Tenor,
                    SETDATEFLAG = SetDateFlag,
                    TRADENUM = TradeNum.Replace(",",""),
                    TRADERATIO = TradeRatio
                }
            };
            // The request goes out first; the confirm button is disabled only afterwards, and then
            // the row is added.
            QuoteDs.SendRfqRequest(msg);
            IsBtnConfirmEnable = false;
            // The row copies the form as it is after sending. TradeNum keeps its commas here,
            // while the message had them removed, and ContractID starts empty.
            ComRfqItemBase rfqItem = NewRfqItem();
            rfqItem.Target = SelectedTarget;
            rfqItem.ClientID = ClientID;
            rfqItem.ComCode = ComCode;
            rfqItem.ComType = ComType;
            rfqItem.ContractID = "";
            rfqItem.DealtAmt = DealtAmt.ToString();
            rfqItem.OrderStatus = "询价申请中";
            rfqItem.ProdCode = SelectedProduct.Name;
            rfqItem.QuoteUnit = QuoteUnit;
            rfqItem.CcyUnit = CcyUnit;
            rfqItem.SetCCY = SetCCY;
            rfqItem.Tenor = Tenor;
            rfqItem.TradeDate = TradeDate;
            rfqItem.PriceDate = PriceDate;
            rfqItem.SetDate = SetDate;
            rfqItem.TradeDirection = Side;
            rfqItem.TradeNum = TradeNum;
            rfqItem.ComRfqViewModel = this;
            ParentViewModel.ComRfqItemCollection.Add(rfqItem);
            // Maps the REQID to the parent trade view model, not to this window as SaveComRfqReqID
            // does in SelectProductChanged.
            dataManager.SaveReqID(msg.PUBLIC.REQID, ParentViewModel);
        }

        /// <summary>
        /// 成交。obj supplies the operation type; it must not be null because ToString is called on it.
        /// </summary>
        protected virtual void SendDealt(object obj)
        {
            // The deal reuses ClientID as its REQID, so it shares the id of the enquiry it
            // answers; obj supplies OPERTYPE.
            var ccin = new FMTS_CODIN
            {
                PUBLIC = Util.GetCommonIn(ClientID),
                PRIVATE = new FMTS_CODIN_PRIVATE
                {
                    PRODUCTID = ProductID,
                    OPERTYPE = obj.ToString()
                }
            };
            QuoteDs.SendDealRequest(ccin);
            // Both answer buttons go off right after sending, so the same quote cannot be answered
            // twice from this window.
            IsBtnDealEnable = false;
            IsBtnRejectEnable = false;
            dataManager.SaveReqID(ccin.PUBLIC.REQID, ParentViewModel);
            // Finds the row by ClientID. If no row matches, only the change to Flash is skipped,
            // and the countdown keeps running in either case.
            var rfqRow = ParentViewModel.ComRfqItemCollection.Where(item => item.ClientID == ClientID).FirstOrDefault();
            if (rfqRow.NotNull())
            {
                rfqRow.Flash = false;
            }
        }

        /// <summary>
        /// 拒绝报价
        /// </summary>
        protected void SendReject(object obj)
        {
            // Same message shape as the deal; only the OPERTYPE from obj tells a reject apart.
            FMTS_CODIN ccin = new FMTS_CODIN
            {
                PUBLIC = Util.GetCommonIn(ClientID),
                PRIVATE = new FMTS_CODIN_PRIVATE
                {
                    PRODUCTID = ProductID,
                    OPERTYPE = obj.ToString()
                }
            };

            // When the link is down, the method does nothing: no request, no button change and no
            // message.
            if (QuoteDs.State.ISCONNECTED)
            {
                QuoteDs.SendDealRequest(ccin);
                IsBtnDealEnable = false;
                IsBtnRejectEnable = false;
                // The row is removed and the countdown stopped only when a row with this ClientID
                // exists; otherwise the countdown keeps running.
                var rfqrow = ParentViewModel.ComRfqItemCollection.Where(item => item.ClientID == ClientID).FirstOrDefault();
                if (rfqrow.NotNull())
                {
                    rfqrow.Flash = false;
                    ParentViewModel.ComRfqItemCollection.Remove(rfqrow);
                    TerminateTimer();
                }
                // The product name is joined into the format string before string.Format runs. The
                // fifteen values then fill {0} to {14} in order, and the same text goes to the tip
                // and to the system log.
                string content = string.Format(ProdConverterHandler.GetProductName(ParentViewModel.PlugInInfoModel.Product) + "询价单号{0}：产品名称{1},商品名称{2},商品类型{3},期限{4},交易日{5},定价日{6}，结算日{7},买卖方向{8},交易数量（手）{9},交易数量{10}{11},价格{12}{13},结算币种{14},已拒绝该笔询价"
         , TradeID, SelectedProduct.Name, ComCode, ComType, Tenor, TradeDate, PriceDate, SetDate, SideConverterHandler.ConverterSide(Side), TradeNum, DealtAmt, QuoteUnit, Price, CcyUnit, SetCCY);
                service.RealData.Show(dic["Tip"].ToString(), content);
                LogHelper.GetSystemLogger().Info(content);
            }
        }

        /// <summary>
        /// 报价返回(FMTS_CRFDT)
        /// </summary>
        public virtual void GetPrice(FMTS_CRFDT msg)
        {
            // Switches the form from the enquiry area to the answer area and stores TRADEID, which
            // Auth and the reject message use.
            Price = msg.RATE;
            MarketTime = msg.MARKETTIME;
            ConfirmVisibility = Visibility.Collapsed;
            DealVisibility = Visibility.Visible;
            IsBtnDealEnable = true;
            IsBtnRejectEnable = true;
            TradeID = msg.TRADEID;
            // Begin runs last and restarts any countdown still running. For example, a MARKETTIME
            // of "30" starts a 30-second countdown, while text that is not a whole number makes
            // long.Parse throw.
            Begin(long.Parse(MarketTime));
        }

        /// <summary>
        /// 是否可以发送询价
        /// </summary>
        protected virtual bool CanSendRfq()
        {
            // True only when every field the enquiry needs is present: NotNullAndEmpty for the
            // strings and NotNull for SelectedProduct, Cal and SelectedDayRule.
            return SelectedProduct.NotNull() && SetCCY.NotNullAndEmpty() && TradeDate.NotNullAndEmpty()
                && PriceDate.NotNullAndEmpty() &&
               SetDate.NotNullAndEmpty() && TradeNum.NotNullAndEmpty()
               && QuoteUnit.NotNullAndEmpty() && Cal.NotNull() && TradeRatio.NotNullAndEmpty() && SelectedDayRule.NotNull()
               && ComCode.NotNullAndEmpty() && ComType.NotNullAndEmpty() && QuoteCCY.NotNullAndEmpty() && QuoteUnit.NotNullAndEmpty();

        }

        /// <summary>
        /// 授权
        /// </summary>
        public void Auth(object param)
        {
            // Publishes AuthEvent with the current TradeID and the parent view model to any
            // subscriber.
            var args = new TradeViewModelArgs { TradeId = TradeID, TradeViewModel = ParentViewModel };
            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(args);
        }

        /// <summary>
        /// 交易数量改变：交易数量 = 手数 × 参考比例
        /// </summary>
        protected virtual void NumChanged(object obj)
        {
            // Nothing changes when either field is empty, so DealtAmt keeps its last value. For
            // example, a TradeNum of "3" and a TradeRatio of "25" give 75.
            if (TradeNum.NotNullAndEmpty() && TradeRatio.NotNullAndEmpty())
            {
                try
                {
                    // A parse failure or a decimal overflow ends in the catch and sets DealtAmt to
                    // null.
                    DealtAmt = decimal.Parse(TradeNum) * decimal.Parse(TradeRatio);
                }
                catch (Exception)
                {
                    DealtAmt = null;
                }
            }
        }

        /// <summary>
        /// 保存请求编号与所属交易界面的关系
        /// </summary>
        public virtual void SaveReqID(string reqid)
        {
            // Lets code outside the class tie a REQID to ParentViewModel through this window's
            // dataManager.
            dataManager.SaveReqID(reqid, ParentViewModel);
        }

        /// <summary>
        /// 开始报价倒计时，到时后触发所属交易界面的询价超时任务
        /// </summary>
        /// <param name="seconds">报价有效秒数</param>
        public void Begin(long seconds)
        {
            // Stopping the old timer first keeps one countdown per window; ticks from the old
            // timer that are already queued fail the sender check in PriceTimer_Elapsed.
            TerminateTimer();
            remainSeconds = seconds;
            // Shown at once, before the first tick: Begin(30) shows "30", then "29" after one
            // second.
            PriceTimeout = remainSeconds.ToString();
            // A new timer each time, with a one-second interval and AutoReset left on, so it ticks
            // every second until TerminateTimer runs.
            priceTimer = new System.Timers.Timer(1000);
            priceTimer.Elapsed += PriceTimer_Elapsed;
            priceTimer.Start();
        }

        /// <summary>
        /// 停止报价倒计时
        /// </summary>
        public void TerminateTimer()
        {
            // Does nothing when no countdown is running. Unhooking the handler and clearing the
            // field make any later tick from this timer fail the sender check.
            if (priceTimer.NotNull())
            {
                priceTimer.Stop();
                priceTimer.Elapsed -= PriceTimer_Elapsed;
                priceTimer = null;
            }
        }

        /// <summary>
        /// 倒计时每秒减一，到零时报价作废
        /// </summary>
        private void PriceTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed runs on thread-pool threads, so a tick from a timer that was already stopped
            // or replaced can still arrive; comparing the sender with the current field drops that
            // tick.
            if (sender != priceTimer)
            {
                return;
            }
            // Begin(30) reaches 0 on the thirtieth tick. A start of 0 or less shows "-1" after the
            // first tick and ends there.
            remainSeconds--;
            PriceTimeout = remainSeconds.ToString();
            if (remainSeconds <= 0)
            {
                TerminateTimer();
                IsBtnDealEnable = false;
                IsBtnRejectEnable = false;
                IsAuthEnable = false;
                // ClientID is copied before queuing, so the callback gets the id of the expired
                // quote even if SendRfq changes ClientID before the queued call runs.
                string clientId = ClientID;
                // PriceTimeOut is queued through Dispatcher instead of being called on the timer's
                // thread.
                Dispatcher.BeginInvoke(new Action(() => ParentViewModel.PriceTimeOut(clientId)));
            }
        }

        #endregion
    }
}
