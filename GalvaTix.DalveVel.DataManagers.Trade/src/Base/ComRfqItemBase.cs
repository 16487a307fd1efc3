/*
 * Holds one row of the commodity enquiry, order and early-termination lists as string properties
 * that raise PropertyChanged, and runs the suspected-order status search for that row.
 * StatusSearchCommand calls StatusSearch, which builds an FMTS_TIQIN with GenTIQIN, records its
 * REQID with the parent view model, disables the button, starts the row's own timer and sends the
 * request through the parent's data service. If the timer elapses first, timer_Elapsed stops it,
 * re-enables the button and shows a timeout tip. ActType picks the request's action code from the
 * row's runtime type.
 */
using System;
using System.Linq;
using System.Windows.Input;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.PlugInFramework.Core;
using IShowTipService = GalvaTix.DalveVel.Infrastructure.Interfaces.IShowTipService;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 大宗商品询价、挂单、提前终止列表中的一行
    /// </summary>
    public class ComRfqItemBase : ViewModelBase
    {
        /// <summary>
        /// 疑单状态查询计时器：查询发出后开始计时，收到FMTS_TIQOU或超时后停止
        /// </summary>
        public System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// The Elapsed handler is attached only here, so each row keeps one timer for its whole
        /// life; StatusSearch only sets Interval and starts it.
        /// </summary>
        public ComRfqItemBase()
        {
            StatusSearchCommand = new BasicCommand<object>(StatusSearch);
            // System.Timers.Timer raises Elapsed on a thread-pool thread and repeats by default
            // because AutoReset is true, which is why timer_Elapsed begins by stopping it.
            timer.Elapsed += timer_Elapsed;
        }

        /// <summary>
        /// ComRfqViewModelBase.SendRfq sets this to the REQID of the enquiry. SendDealt and
        /// SendReject find this row by comparing it with the window's ClientID.
        /// </summary>
        private string clientID;

        /// <summary>
        /// 客户端请求编号(询价/挂单的REQID)
        /// </summary>
        public string ClientID
        {
            get { return this.clientID; }
            set
            {
                // Every setter in this class follows this pattern: assigning the current value
                // does nothing and raises no PropertyChanged, so bindings refresh only on a real
                // change. Strings compare by value, so an equal but distinct string also counts as
                // unchanged.
                if (value != this.clientID)
                {
                    this.clientID = value;
                    OnPropertyChanged("ClientID");
                }
            }
        }

        /// <summary>
        /// GenTIQIN sends it as TRADEID and the timeout tip shows it; a null or empty value goes
        /// out as it stands.
        /// </summary>
        private string tradeID;

        /// <summary>
        /// 交易编号(服务端申请流水号)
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

        private string target;

        /// <summary>
        /// 交易对手
        /// </summary>
        public string Target
        {
            get { return this.target; }
            set
            {
                if (value != this.target)
                {
                    this.target = value;
                    OnPropertyChanged("Target");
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

        private string contractID;

        /// <summary>
        /// 合约编号
        /// </summary>
        public string ContractID
        {
            get { return this.contractID; }
            set
            {
                if (value != this.contractID)
                {
                    this.contractID = value;
                    OnPropertyChanged("ContractID");
                }
            }
        }

        private string prodCode;

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProdCode
        {
            get { return this.prodCode; }
            set
            {
                if (value != this.prodCode)
                {
                    this.prodCode = value;
                    OnPropertyChanged("ProdCode");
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

        private string tradeDirection;

        /// <summary>
        /// 买卖方向
        /// </summary>
        public string TradeDirection
        {
            get { return this.tradeDirection; }
            set
            {
                if (value != this.tradeDirection)
                {
                    this.tradeDirection = value;
                    OnPropertyChanged("TradeDirection");
                }
            }
        }

        /// <summary>
        /// Keeps the text from the window, commas included. SendRfq strips commas only in the
        /// outgoing message, not in this row.
        /// </summary>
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
        /// Holds the window's decimal? DealtAmt as text. A null amount arrives here as an empty
        /// string, because a nullable decimal without a value prints as empty.
        /// </summary>
        private string dealtAmt;

        /// <summary>
        /// 交易数量
        /// </summary>
        public string DealtAmt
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
        /// SendRfq sets a fixed in-progress text when it creates the row.
        /// </summary>
        private string orderStatus;

        /// <summary>
        /// 单据状态
        /// </summary>
        public string OrderStatus
        {
            get { return this.orderStatus; }
            set
            {
                if (value != this.orderStatus)
                {
                    this.orderStatus = value;
                    OnPropertyChanged("OrderStatus");
                }
            }
        }

        private string status;

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return this.status; }
            set
            {
                if (value != this.status)
                {
                    this.status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        private string applyUserName;

        /// <summary>
        /// 询价员用户名
        /// </summary>
        public string ApplyUserName
        {
            get { return this.applyUserName; }
            set
            {
                if (value != this.applyUserName)
                {
                    this.applyUserName = value;
                    OnPropertyChanged("ApplyUserName");
                }
            }
        }

        private string applyTime;

        /// <summary>
        /// 申请时间
        /// </summary>
        public string ApplyTime
        {
            get { return this.applyTime; }
            set
            {
                if (value != this.applyTime)
                {
                    this.applyTime = value;
                    OnPropertyChanged("ApplyTime");
                }
            }
        }

        private string transactionAmt;

        /// <summary>
        /// 成交金额
        /// </summary>
        public string TransactionAmt
        {
            get { return this.transactionAmt; }
            set
            {
                if (value != this.transactionAmt)
                {
                    this.transactionAmt = value;
                    OnPropertyChanged("TransactionAmt");
                }
            }
        }

        private string confirmUserName;

        /// <summary>
        /// 确认人用户名
        /// </summary>
        public string ConfirmUserName
        {
            get { return this.confirmUserName; }
            set
            {
                if (value != this.confirmUserName)
                {
                    this.confirmUserName = value;
                    OnPropertyChanged("ConfirmUserName");
                }
            }
        }

        /// <summary>
        /// SendRfq sets this to the window that created the row, which links the row back to its
        /// enquiry window.
        /// </summary>
        private ComRfqViewModelBase comRfqViewModel;

        /// <summary>
        /// 该行所属的询价/挂单窗口ViewModel
        /// </summary>
        public ComRfqViewModelBase ComRfqViewModel
        {
            get { return this.comRfqViewModel; }
            set
            {
                if (value != this.comRfqViewModel)
                {
                    this.comRfqViewModel = value;
                    OnPropertyChanged("ComRfqViewModel");
                }
            }
        }

        /// <summary>
        /// 所属交易界面ViewModel
        /// </summary>
        public TradeViewModel ParentViewModel { get; set; }

        /// <summary>
        /// SendDealt and SendReject in ComRfqViewModelBase set this to false on the matching row;
        /// nothing in this class sets it to true.
        /// </summary>
        private bool flash;

        /// <summary>
        /// 行闪烁
        /// </summary>
        public bool Flash
        {
            get { return this.flash; }
            set
            {
                if (value != this.flash)
                {
                    this.flash = value;
                    OnPropertyChanged("Flash");
                }
            }
        }

        /// <summary>
        /// Starts as true so a new row can be searched. StatusSearch sets it to false only when it
        /// actually sends a request, and timer_Elapsed sets it back to true.
        /// </summary>
        private bool searchEnabled = true;

        /// <summary>
        /// 疑单状态查询按钮是否可用
        /// </summary>
        public bool SearchEnabled
        {
            get { return this.searchEnabled; }
            set
            {
                if (value != this.searchEnabled)
                {
                    this.searchEnabled = value;
                    OnPropertyChanged("SearchEnabled");
                }
            }
        }

        /// <summary>
        /// 疑单状态查询命令
        /// </summary>
        public ICommand StatusSearchCommand { get; set; }

        /// <summary>
        /// 疑单状态查询的交易动作：1询价申请，2询价挂单，3提前终止
        /// </summary>
        public string ActType
        {
            // The value comes from runtime type checks, and is matches subclasses too. A
            // ComForwardRfqTerminationItem row gives "3", a ComForwardRfqOrderItem row gives "2",
            // and any other row, including the base type, falls through to "1".
            get
            {
                if (this is ComForwardRfqOrderItem)
                {
                    return "2";
                }
                if (this is ComForwardRfqTerminationItem)
                {
                    return "3";
                }
                return "1";
            }
        }

        /// <summary>
        /// 生成疑单状态查询请求
        /// </summary>
        public FMTS_TIQIN GenTIQIN(string reqId)
        {
            // The caller's reqId goes through Util.GetCommonIn into PUBLIC, and StatusSearch later
            // reads it back from request.PUBLIC.REQID. PRIVATE carries only the product, trade
            // number and action code.
            return new FMTS_TIQIN()
            {
                PUBLIC = Util.GetCommonIn(reqId),
                PRIVATE = new FMTS_TIQIN_PRIVATE()
                {
                    PRODUCTID = ProductID,
                    TRADEID = TradeID,
                    ACTTYPE = ActType
                }
            };
        }

        /// <summary>
        /// 疑单状态查询：发送FMTS_TIQIN，回复FMTS_TIQOU由ComForwardTradeViewModel.GetSuspectedStatusResult处理
        /// </summary>
        public virtual void StatusSearch(object param)
        {
            // Nothing is sent while the link is down; the button stays enabled so the user can retry.
            if (ParentViewModel.QuoteDs.State.ISCONNECTED)
            {
                // Each search draws a fresh REQID, so a search repeated after a timeout is a
                // separate request.
                FMTS_TIQIN request = GenTIQIN(ReqIDGen.GenReqID());
                // The TradeDataManager is looked up for the current AppDomain. SaveReqID ties the
                // new REQID to ParentViewModel before the request is sent, so the mapping already
                // exists when the send happens.
                TradeDataManager tradeDataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                tradeDataManager.SaveReqID(request.PUBLIC.REQID, ParentViewModel);
                // SearchInterval is read again on every search and used in milliseconds, as
                // Timer.Interval expects; for example, "5000" gives a five-second limit. A value
                // that double.Parse cannot read throws here, before the timer starts, the button
                // is disabled or anything is sent.
                timer.Interval = double.Parse(ConfigFactory.GetConfigManager().GetValue("SearchInterval").ToString());
                // The timer starts and the button is disabled before the send, so the time limit
                // covers the whole round trip.
                timer.Start();
                // While this is false, a second search cannot start from the button, at least
                // until timer_Elapsed sets it back to true.
                SearchEnabled = false;
                ParentViewModel.QuoteDs.SendComSuspectedStatusQueryRequest(request);
            }
        }

        /// <summary>
        /// 疑单状态查询超时
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped first because AutoReset would otherwise raise Elapsed again after each
            // interval and repeat the tip.
            timer.Stop();
            // This runs on the timer's thread-pool thread, so PropertyChanged for the button is
            // raised from there.
            SearchEnabled = true;
            // The message joins three parts: the product's display name from ProdConverterHandler,
            // a fixed timeout text, and the TradeID.
            string info = ProdConverterHandler.GetProductName(ProductID) + "疑单状态查询超时：单号" + TradeID;
            // The first registered IShowTipService is looked up on each timeout; it is not cached
            // in the row.
            CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
            // The tip title is the "Tip" entry of the application's first merged resource
            // dictionary, the same dictionary that ComRfqViewModelBase keeps in dic.
            service.RealData.Show(System.Windows.Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), info);
        }
    }
}
