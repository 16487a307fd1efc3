/*
 * Runs a paged query screen for order records and the rows it shows. InquiryOrderDealQuery holds
 * the date range and status filter, checks them in ValidCodition, builds an FMTS_10050 request
 * from them in GenQueryRequest, and in GetResult turns each record of the FMTS_10051 reply into an
 * InquiryOrderItem row. InquiryOrderItem is one bindable row, filled from a reply record by Init
 * or from an FxInquiryOrderViewModel by init, and it can bring that view model's panel window
 * forward. FxStatusSearch sends an FMTS_10060 status query for the row's TradeId, disables further
 * searches and starts the row's timer; if the timer elapses, timer_Elapsed re-enables searching
 * and shows and logs a timeout tip.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Interface;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using System.Windows;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.TerminalFramework.Toolkit;

using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.DataManagers.Trade;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// Query view model whose base class drives the query cycle: ValidCodition gates the query,
    /// GenQueryRequest builds it, and GetResult receives the typed FMTS_10051 reply through IQuery.
    /// </summary>
    public class InquiryOrderDealQuery : Base.QueryBaseViewModel, Interface.IQuery<Infrastructure.Communication.Trade.FMTS_10051>
    {
        /// <summary>
        /// The parent is stored as the generic ParentViewModel, and GetResult later casts it to
        /// TradeViewModelBase for each row, so the TradeViewModel passed here has to satisfy that
        /// cast.
        /// </summary>
        public InquiryOrderDealQuery(TradeViewModel tradeViewModel)
        {
            this.ParentViewModel = tradeViewModel;
            this.FileName = "同业做市成交明细";
            // Takes the first registered tip service. GetResult uses it to report an empty result,
            // so it has to be present before any reply arrives.
            service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
            // Runs in the constructor so the status list and its default selection exist before
            // the view binds to them and before GenQueryRequest reads OrderStatus.showKey.
            InitOrderTypeList();
            // Product filter starts on the same "全部" key/name pair that the status list uses as
            // its display text.
            this.SelectedProduct = new Base.Commodity("全部", "全部");
        }
        /// <summary>
        /// Dates are kept as display strings, not DateTime values. ValidCodition and
        /// GenQueryRequest parse them when needed, and Clear resets them to today's date in
        /// yyyy/MM/dd form.
        /// </summary>
        private string startDate;
        public string StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                if (value != startDate)
                {
                    startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }

        private string endDate;
        public string EndDate
        {
            get
            {
                return endDate;
            }
            set
            {
                if (value != endDate)
                {
                    endDate = value;
                    OnPropertyChanged("EndDate");
                }
            }
        }
       // 订单状态字典项  0-新建 1-挂单失败 2-挂单撤销中 3-挂单成交已确认 23-挂单待确认 24-挂单已撤单 25-挂单撤单待确认 26-挂单未成交 27-挂单被拒绝 28-挂单成交待确认 29-挂单已失效 30-挂单已成交 
        private ObservableCollection<ComboxItem> orderStatusList = new ObservableCollection<ComboxItem>();
        /// <summary>
        /// Combo-box source of status keys and names. The setter raises a change only when a
        /// different collection instance is assigned, so adding items to the existing one relies on
        /// ObservableCollection's own notifications.
        /// </summary>
        public ObservableCollection<ComboxItem> OrderStatusList
        {
            get { return orderStatusList; }
            set
            {
                if (value != orderStatusList)
                {
                    orderStatusList = value;
                    OnPropertyChanged("OrderStatusList");
                }
            }
        }

        private ComboxItem orderStatus;
        public ComboxItem OrderStatus
        {
            get { return orderStatus; }
            set
            {
                if (value != orderStatus)
                {
                    orderStatus = value;
                    OnPropertyChanged("OrderStatus");
                }
            }
        }

        private ObservableCollection<InquiryOrderItem> inquiryOrderdealItemCollection = new ObservableCollection<InquiryOrderItem>();
        public ObservableCollection<InquiryOrderItem> InquiryOrderDealItemCollection
        {
            get { return inquiryOrderdealItemCollection; }
            set
            {
                if (value != inquiryOrderdealItemCollection)
                {
                    inquiryOrderdealItemCollection = value;
                    OnPropertyChanged("InquiryOrderDealItemCollection");
                }
            }
        }

        /// <summary>
        /// Appends entries without clearing first, so a second call would duplicate every status.
        /// The "all" entry goes first so it heads the drop-down.
        /// </summary>
        public void InitOrderTypeList()
        {
            OrderStatusList.Add(new ComboxItem("all", "全部"));
            OrderStatusList.Add(new ComboxItem("0", "新建"));
            OrderStatusList.Add(new ComboxItem("1", "挂单失败"));
            OrderStatusList.Add(new ComboxItem("2", "挂单撤销中"));
            OrderStatusList.Add(new ComboxItem("3", "挂单成交已确认"));
            OrderStatusList.Add(new ComboxItem("23", "挂单待确认"));
            OrderStatusList.Add(new ComboxItem("24", "挂单已撤单"));
            OrderStatusList.Add(new ComboxItem("25", "挂单撤单待确认"));
            OrderStatusList.Add(new ComboxItem("26", "挂单未成交"));
            OrderStatusList.Add(new ComboxItem("27", "挂单被拒绝"));
            OrderStatusList.Add(new ComboxItem("28", "挂单成交待确认"));
            OrderStatusList.Add(new ComboxItem("29", "挂单已失效"));
            OrderStatusList.Add(new ComboxItem("30", "挂单已成交"));
            // Selects the "all" entry as the default filter. GenQueryRequest then sends "all" as
            // STATUS unchanged.
            OrderStatus = OrderStatusList.Where(s => s.showKey == "all").FirstOrDefault();
        }

        /// <summary>
        /// Returns false, after a modal alert, only when both dates are filled in and the start is
        /// later than the end. An empty or null date on either side skips the check, so a one-sided
        /// range passes.
        /// </summary>
        public override bool ValidCodition()
        {
            if (StartDate.NotNullAndEmpty() && EndDate.NotNullAndEmpty())
            {
                // Compares parsed values, not strings, so dates typed in different formats still
                // order correctly. A string that DateTime.Parse cannot read throws here rather
                // than returning false.
                if (DateTime.Parse(StartDate) > DateTime.Parse(EndDate))
                {
                    GalvaTix.TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "交易结束日期必须大于等于交易日开始日期");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The base class calls this after ValidCodition passes. Each date filled in is reformatted
        /// to eight digits, so a yyyy/MM/dd value loses its slashes, and an empty date is sent as
        /// an empty string.
        /// </summary>
        public override PagedQueryRequest GenQueryRequest()
        {
            return new FMTS_10050()
            {
                PagedQueryPrivate = new Infrastructure.Entity.Trade.FMTS_10050_PRIVATE()
                {
                    STARTDATE = StartDate.NotNullAndEmpty() ? DateTime.Parse(StartDate).ToString("yyyyMMdd") : "",
                    ENDDATE = EndDate.NotNullAndEmpty() ? DateTime.Parse(EndDate).ToString("yyyyMMdd") : "",
                    STATUS = OrderStatus.showKey,
                    TRDMODE = "3",
                    QRYFLAG = "2"
                }
            };
        }

        /// <summary>
        /// Handles the reply. It stops the inherited timer, empties the grid and hides the busy
        /// indicator before looking at the data, so an empty reply still leaves the screen idle and
        /// cleared.
        /// </summary>
        public void GetResult(FMTS_10051 data)
        {
            timer.Stop();
            InquiryOrderDealItemCollection.Clear();
            this.BusyIndicatorVisibility = System.Windows.Visibility.Collapsed;
            // Count is taken from the record list of this page. The total used for paging comes
            // separately from PUBLIC.TOTALNUM.
            int count = data.PRIVATE.ORDERRECORDS.Count;
            // Takes the "Tip" caption from the first merged resource dictionary, not from the
            // application's top-level resources as ValidCodition does.
            ResourceDictionary resource = Application.Current.Resources.MergedDictionaries[0];

            // With zero records only the tip appears and the pager is not updated, so it keeps
            // whatever the previous query set.
            if (count <= 0)
            {
                service.RealData.Show(resource["Tip"].ToString(), "无该查找范围内的挂单明细单");
            }
            else
            {
                // TOTALNUM arrives as text. Int32.Parse throws if it is empty or not a number,
                // before any row is added.
                this.PagingViewModel.UpdatePage(Int32.Parse(data.PUBLIC.TOTALNUM));
                data.PRIVATE.ORDERRECORDS.ForEach(eachOrder =>
                {
                    InquiryOrderItem item = new InquiryOrderItem();
                    // Each row is filled by the two-argument Init, which leaves FrqViewModel
                    // unset. These rows therefore have no panel window or product to use for
                    // ViewWindow or FxStatusSearch.
                    item.Init(eachOrder, (TradeViewModelBase)this.ParentViewModel);
                    InquiryOrderDealItemCollection.Add(item);
                });
            }
        }

        /// <summary>
        /// Resets the filters to today and empties the grid. The status selection, product and
        /// pager are left as they are.
        /// </summary>
        public void Clear()
        {
            this.StartDate = DateTime.Now.ToString("yyyy/MM/dd");
            this.EndDate = DateTime.Now.ToString("yyyy/MM/dd");
            this.InquiryOrderDealItemCollection.Clear();
            // Guards the stop because the inherited timer may not exist when Clear runs, whereas
            // GetResult calls Stop without this check.
            if (timer.NotNull())
            {
                timer.Stop();
            }
        }
    }

    /// <summary>
    /// One grid row. It carries its own timer and property-changed fields on top of RfqItem, and
    /// both the query screen and the FxInquiryOrderViewModel fill it.
    /// </summary>
    [Serializable]
    public class InquiryOrderItem : RfqItem
    {
        /// <summary>
        /// 计时器
        /// </summary>
        /// 
        public System.Timers.Timer timer;

        /// <summary>
        /// Each row gets its own timer, so several rows can wait on status queries at the same
        /// time.
        /// </summary>
        public InquiryOrderItem()
            :base()
        {
            // The timer is created here but started only by FxStatusSearch.
            timer = new System.Timers.Timer();
            timer.Elapsed += timer_Elapsed;
            // Interval comes from the "SearchInterval" setting, read as milliseconds since this is
            // System.Timers.Timer. For example, a setting of 5000 gives five seconds. A missing or
            // non-numeric value throws, and no row can be created.
            timer.Interval = double.Parse(ConfigFactory.GetConfigManager().GetValue("SearchInterval").ToString());
        }
        /// <summary>
        ///  生成初始会话初始化数据
        /// </summary>
        /// <param name="fxInquiryOrderViewModel"></param>
        public virtual void init(FxInquiryOrderViewModel fxInquiryOrderViewModel)
        {
            //结算币种 等 在确认生成订单后再赋值
            this.FrqViewModel = fxInquiryOrderViewModel;
            // Copies display values from an FxInquiryOrderViewModel whose FrqViewModel was just
            // set. Dropdown fields contribute their showName, so SelectedTenor and OrderType must
            // not be null.
            this.TradeId = fxInquiryOrderViewModel.TradeId;
            this.OrderStatus = fxInquiryOrderViewModel.TradeStatusName;
            this.CcyPair = fxInquiryOrderViewModel.CcyPair;
            this.Tenor = fxInquiryOrderViewModel.SelectedTenor.showName;
            this.DealCurrency = fxInquiryOrderViewModel.DealCurrency;
            this.Volumn = fxInquiryOrderViewModel.Volumn;
            this.OrderType = fxInquiryOrderViewModel.OrderType.showName;
            // Order type key "3" takes two legs, each with its own type, price and direction.
            // Every other key fills only leg 1, from the single Price and OrderTradeDirection.
            if (fxInquiryOrderViewModel.OrderType.showKey == "3") 
            { 
                this.OrderType1 = fxInquiryOrderViewModel.OrderType1.showName; 
                this.Price1 = fxInquiryOrderViewModel.Price1; 
                this.OrderType2 = fxInquiryOrderViewModel.OrderType2.showName;
                this.Price2 = fxInquiryOrderViewModel.Price2;
                // Direction "0" shows as buy (买入). Any other value, including null, shows as sell
                // (卖出). The same rule applies to leg 2 and to the single-leg case below.
                if ("0".Equals(fxInquiryOrderViewModel.OrderTradeDirection1))
                {
                    this.TradeDirectionName1 = "买入";
                }
                else
                {
                    this.TradeDirectionName1 = "卖出";
                }
                if ("0".Equals(fxInquiryOrderViewModel.OrderTradeDirection2))
                {
                    this.TradeDirectionName2 = "买入";
                }
                else
                {
                    this.TradeDirectionName2 = "卖出";
                }
            }
            else 
            { 
                // For a single-leg order, leg 1 repeats the overall order type, and the leg 2
                // properties keep whatever values they already had.
                this.OrderType1 = fxInquiryOrderViewModel.OrderType.showName; 
                this.Price1 = fxInquiryOrderViewModel.Price;
                if ("0".Equals(fxInquiryOrderViewModel.OrderTradeDirection))
                {
                    this.TradeDirectionName1 = "买入";
                }
                else
                {
                    this.TradeDirectionName1 = "卖出";
                }
            }
            // OrderValidTime is a nullable value read through .Value, so a null time throws here.
            // The result is formatted with dashes and 24-hour time, unlike the slash dates used by
            // the query screen.
            this.OrderValidTime = fxInquiryOrderViewModel.OrderValidTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            this.TrustDate = fxInquiryOrderViewModel.TrustDate;
            this.BranchName = fxInquiryOrderViewModel.Branch;
            this.BranchId = fxInquiryOrderViewModel.BranchCode;
            this.AutoFlag = fxInquiryOrderViewModel.AutoAnswer;
            this.OrderSubmitUser = fxInquiryOrderViewModel.UserId;
            // The confirming user is blanked. Only the reply-based Init fills it, from
            // CONFIRMUESR.
            this.OrderConfimUser = "";
        }

        /// <summary>
        /// Runs when a status query started by FxStatusSearch has waited a full interval. It
        /// re-enables the search command first and then stops the timer, so each query raises at
        /// most one timeout tip from this handler.
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            FxSearchEnabled = true;
            timer.Stop();
            // The message joins the product's display name, fixed text saying the status query
            // timed out, and the row's TradeId. This needs FrqViewModel and its TradeViewModel to
            // be set.
            string info = ProdConverterHandler.GetProductName(this.FrqViewModel.TradeViewModel.Product) + "疑单状态查询超时：询价单号" + this.TradeId;
            CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
            ResourceDictionary resource = Application.Current.Resources.MergedDictionaries[0];
            service.RealData.Show(resource["Tip"].ToString(), info);
            // The same text goes to the system log, so a tip the user dismissed can still be
            // traced.
            LogHelper.GetSystemLogger().Info(info);
        }

        /// <summary>
        /// Bindable highlight flag. ViewWindow clears it when the row's window is opened.
        /// </summary>
        public bool Flash
        {
            get { return flash; }
            set
            {
                if (value != flash)
                {
                    flash = value;
                    OnPropertyChanged("Flash");
                }
            }
        }
        private bool flash = false;

        /// <summary>
        /// Brings the row's panel window forward. Show runs only when the window is not active, and
        /// Activate runs in both branches, so an already active window is only refocused.
        /// </summary>
        public override void ViewWindow(object param)
        {
            Flash = false;
            if (!FrqViewModel.panelWindow.IsActive)
            {
                FrqViewModel.panelWindow.Show();
                FrqViewModel.panelWindow.Activate();
            }
            else
            {
                FrqViewModel.panelWindow.Activate();
            }
        }

        /// <summary>
        /// Fills the row from one reply record. Both Price and Price1 take TRUSTRATE1, and
        /// direction codes and names are copied as sent rather than mapped the way init maps them.
        /// The view command is hidden for rows built this way.
        /// </summary>
        public virtual void Init(INQUIRYORDER msg, TradeViewModelBase tradeViewModel)
        {
            this.TradeId = msg.TRADEID;
            this.OrderStatus = msg.STATUSNAME;
            this.OrderStatusDic = msg.STATUS;
            this.CcyPair = msg.CURRPAIR;
            this.Tenor = msg.TENOR;
            this.DealCurrency = msg.DEALCCY;
            this.Volumn = msg.DEALAMT;
            this.OrderType = msg.TRUSTTYPE;
            this.OrderType1 = msg.TRUSTTYPE1;
            this.TradeDirection1 = msg.DIRECTION1;
            this.TradeDirectionName1 = msg.DIRECTIONNAME1;
            this.Price = msg.TRUSTRATE1;
            this.Price1 = msg.TRUSTRATE1;
            this.OrderType2 = msg.TRUSTTYPE2;
            this.TradeDirection2 = msg.DIRECTION2;
            this.TradeDirectionName2 = msg.DIRECTIONNAME2;
            this.Price2 = msg.TRUSTRATE2;
            this.OrderValidTime = msg.TRUSTVALIDDATE;
            this.TrustDate = msg.ORDERDATE;
            this.BranchName = msg.BRANCHNAME;
            this.BranchId = msg.BRANCH;
            this.AutoFlag = msg.AUTODEALFLAG;
            this.OrderSubmitUser = msg.TRADER;
            this.OrderConfimUser = msg.CONFIRMUESR;
            this.ValueDate = msg.VALUEDATE;
            this.OcoSide = msg.OCOSIDE;
            this.AutoAnswerTime = msg.AUTODEALWAITTIME;
            this.TradeDate = msg.TRADEDATE;
            this.ViewCommandVisibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// The three-argument form links the row to a live FxInquiryOrderViewModel.
        /// </summary>
        public virtual void Init(INQUIRYORDER msg, TradeViewModelBase tradeViewModel, FxInquiryOrderViewModel FxViewModel)
        {
            // FrqViewModel is assigned before the field copy and before InitData, so the view
            // model receives a row that is already fully populated and linked to it.
            this.FrqViewModel = FxViewModel;
            Init(msg, tradeViewModel);
            ((FxInquiryOrderViewModel)(object)this.FrqViewModel).InitData(this);
        }
        #region 挂单情态查询

        private string orderType;

        public string OrderType
        {
            get { return orderType; }
            set
            {
                if (value != orderType)
                {
                    orderType = value;
                    this.OnPropertyChanged("OrderType");
                }
            }
        }

        private string orderType2;
        public string OrderType2
        {
            get { return orderType2; }
            set
            {
                if (value != orderType2)
                {
                    orderType2 = value;
                    this.OnPropertyChanged("OrderType2");
                }
            }
        }

        private string orderType1;
        public string OrderType1
        {
            get { return orderType1; }
            set
            {
                if (value != orderType1)
                {
                    orderType1 = value;
                    this.OnPropertyChanged("OrderType1");
                }
            }
        }

        private string orderValidTime;
        public string OrderValidTime
        {
            get { return orderValidTime; }
            set
            {
                if (value != orderValidTime)
                {
                    orderValidTime = value;
                    this.OnPropertyChanged("OrderValidTime");
                }
            }
        }

        private string branchName;
        public string BranchName
        {
            get { return branchName; }
            set
            {
                if (value != branchName)
                {
                    branchName = value;
                    this.OnPropertyChanged("BranchName");
                }
            }
        }

        private string branchId;
        public string BranchId
        {
            get { return branchId; }
            set
            {
                if (value != branchId)
                {
                    branchId = value;
                    this.OnPropertyChanged("BranchId");
                }
            }
        }

        private string autoFlag;
        public string AutoFlag
        {
            get { return autoFlag; }
            set
            {
                if (value != autoFlag)
                {
                    autoFlag = value;
                    this.OnPropertyChanged("AutoFlag");
                }
            }
        }

        private string orderSubmitUser;
        public string OrderSubmitUser
        {
            get { return orderSubmitUser; }
            set
            {
                if (value != orderSubmitUser)
                {
                    orderSubmitUser = value;
                    this.OnPropertyChanged("OrderSubmitUser");
                }
            }
        }

        private string price1;
        public string Price1
        {
            get { return price1; }
            set
            {
                if (value != price1)
                {
                    price1 = value;
                    this.OnPropertyChanged("Price1");
                }
            }
        }

        private string price2;
        public string Price2
        {
            get { return price2; }
            set
            {
                if (value != price2)
                {
                    price2 = value;
                    this.OnPropertyChanged("Price2");
                }
            }
        }

        private string tradeDirection1;
        public string TradeDirection1
        {
            get { return tradeDirection1; }
            set
            {
                if (value != tradeDirection1)
                {
                    tradeDirection1 = value;
                    this.OnPropertyChanged("TradeDirection1");
                }
            }
        }

        private string tradeDirectionName1;
        public string TradeDirectionName1
        {
            get { return tradeDirectionName1; }
            set
            {
                if (value != tradeDirectionName1)
                {
                    tradeDirectionName1 = value;
                    this.OnPropertyChanged("TradeDirectionName1");
                }
            }
        }

        private string tradeDirection2;
        public string TradeDirection2
        {
            get { return tradeDirection2; }
            set
            {
                if (value != tradeDirection2)
                {
                    tradeDirection2 = value;
                    this.OnPropertyChanged("TradeDirection2");
                }
            }
        }

        private string tradeDirectionName2;
        public string TradeDirectionName2
        {
            get { return tradeDirectionName2; }
            set
            {
                if (value != tradeDirectionName2)
                {
                    tradeDirectionName2 = value;
                    this.OnPropertyChanged("TradeDirectionName2");
                }
            }
        }

        private string orderStatusDic;
        public string OrderStatusDic
        {
            get { return orderStatusDic; }
            set
            {
                if (value != orderStatusDic)
                {
                    orderStatusDic = value;
                    this.OnPropertyChanged("OrderStatusDic");
                }
            }
        }

        private string ocoSide;
        public string OcoSide
        {
            get { return ocoSide; }
            set
            {
                if (value != ocoSide)
                {
                    ocoSide = value;
                    this.OnPropertyChanged("OcoSide");
                }
            }
        }
        /// <summary>
        /// Starts true so a new row can search at once. FxStatusSearch sets it false and
        /// timer_Elapsed sets it back to true.
        /// </summary>
        private bool fxSearchEnabled = true;
        public bool FxSearchEnabled
        {
            get { return fxSearchEnabled; }
            set
            {
                if (value != fxSearchEnabled)
                {
                    fxSearchEnabled = value;
                    OnPropertyChanged("FxSearchEnabled");
                }
            }
        }
        /// <summary>
        /// 疑单交易状态查询
        /// </summary>
        public override void FxStatusSearch(object param)
        {
            // Each query gets a fresh request ID from ReqIDGen. The user and branch come from
            // DataCenter and must already be stored there, because ToString on a missing entry
            // throws.
            string bizSeqNum = ReqIDGen.GenReqID();
            FMTS_10060 fxStatusSearchReq = new FMTS_10060()
            {
                PUBLIC = new FMTS_COMMONIN
                {
                    REQID = bizSeqNum,
                    USERID = DataCenter.Instance.GetData("USERID").ToString(),
                    BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
                },
                PRIVATE = new Infrastructure.Entity.Trade.FMTS_10060_PRIVATE()
                { 
                    TRADEID = this.TradeId, 
                    PRODID = FrqViewModel.TradeViewModel.Product
                }
            };
            // The request is built every time but sent only while the quote connection reports
            // ISCONNECTED. When disconnected nothing is sent, the timer is not started, the search
            // stays enabled and no message is shown.
            if (FrqViewModel.TradeViewModel.QuoteDs.State.ISCONNECTED)
            {
                // The timer starts before the send, so the timeout covers the whole round trip.
                timer.Start(); //查询状态计时器
                // Search is disabled until timer_Elapsed turns it back on, which blocks duplicate
                // queries for the same row.
                FxSearchEnabled = false;
                FrqViewModel.TradeViewModel.QuoteDs.SendFxSuspectedStatusQueryRequest(fxStatusSearchReq);
            }
        }
        #endregion
    }
}
