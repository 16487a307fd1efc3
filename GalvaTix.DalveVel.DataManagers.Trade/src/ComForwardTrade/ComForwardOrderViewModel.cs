/*
 * Backs an order-entry and order-detail window for commodity forward trades placed as priced RFQ
 * orders. The constructor wires commands to the handlers here. Choosing a product clears the form
 * and sends a product-info request, and GetProductInfo copies an FMTS_PDQOU reply into the form.
 * NumChanged and PriceChanged recompute DealtAmt and DealSum as the user types, CanSendRfq gates
 * the send command, and SendRfq validates the form, sends an FMTS_21001 request and inserts a
 * matching row at the top of the parent's order list. For an existing order, SetWindowValue
 * refills the form from that row, the OrderStatus setter drives ControlButton to choose the
 * buttons shown, and SendReject, SendDealt and Auth act on the order by TradeID.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Utility;using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// Much of the state used here comes from the base class: TradeNum, Price, DealtAmt, DealSum,
    /// CcyUnit, QuoteDs, dataManager, RfqWindow and the button enable and visibility flags. The
    /// members below add order status, the order deadline and post-trade display values on top of
    /// that state.
    /// </summary>
    public class ComForwardOrderViewModel : ComRfqViewModelBase
    {
        #region Private
        /// <summary>
        /// The order deadline is kept in two parts, a date value and a time-of-day value. SendRfq
        /// joins them as yyyy-MM-dd HH:mm:ss, and SetWindowValue splits that string back into the
        /// two parts.
        /// </summary>
        private DateTime? orderLimitDate;
        private DateTime? orderLimitTime;
        private String orderStatus;
        private String autoDealFlag;
        private String autoDealWaitTime;
        private String orderSubmitUserId;
        private String orderConfirmUserId;
        private string applyDate;
        private String orderLimitDT;
        private String tradeDealDate;
        private String transactionAmt;
        /// <summary>
        /// These visibility values are set by the value setters further down and by ControlButton,
        /// not directly by the handlers that send requests.
        /// </summary>
        private Visibility tradeDateVisibility;
        private Visibility transactionAmtVisibility;
        private Visibility autoDealLimitTimeVisibility;
        private Visibility authVisibility;
        private Visibility revokeVisibility;

        #endregion

        #region 构造函数
        /// <summary>
        /// Builds new collections from targetList and productList, so adding or removing items in
        /// the caller's collections afterwards does not change the lists held here. The post-trade
        /// rows start collapsed and become visible only when their values arrive.
        /// </summary>
        public ComForwardOrderViewModel(ObservableCollection<String> targetList, ObservableCollection<Commodity> productList, String productid, DistributeDataServiceBase quoteDs, ComTradeViewModelBase parentViewModel)
        {
            TargetList = new ObservableCollection<string>(targetList);
            TotalProductList = new ObservableCollection<Commodity>(productList);
            ProductID = productid;
            SelectTargetCommand = new BasicCommand<object>(SelectTargetChanged);
            SelectProductCommand = new BasicCommand<object>(SelectProductChanged);
            QuoteDs = quoteDs;
            ParentViewModel = parentViewModel;
            // The shared TradeDataManager is used later to record request IDs and trade IDs
            // together with a view model.
            dataManager = GalvaTix.PlugInFramework.Core.DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);

            //比价交易windows
            NumChangedCommand = new BasicCommand<object>(NumChanged);
            PriceChangedCommand = new BasicCommand<object>(PriceChanged);
            // The send command is enabled only while CanSendRfq returns true, so SendRfq normally
            // runs only with a complete form.
            SendRfqCommand = new BasicCommand<object>(SendRfq, obj => CanSendRfq());
            SendRejectCommand = new BasicCommand<object>(SendReject);

            SendDealCommand = new BasicCommand<object>(SendDealt);
            AuthCommand = new BasicCommand<object>(Auth);

            TrdMode = "3";

            TradeDateVisibility = Visibility.Collapsed;
            TransactionAmtVisibility = Visibility.Collapsed;
            AutoDealLimitTimeVisibility = Visibility.Collapsed;
            // The reject timer interval is 5000 ms. Removing the handler before adding it keeps at
            // most one subscription, so each elapse calls RejectTimer_Elapsed once.
            rejectTimer.Interval = 5000;
            rejectTimer.Elapsed -= RejectTimer_Elapsed;
            rejectTimer.Elapsed += RejectTimer_Elapsed;
        }
        #endregion

        #region 成员
        public DateTime? OrderLimitDate
        {
            get { return this.orderLimitDate; }
            set
            {
                // Like every setter in this class, this one stores the value and raises
                // PropertyChanged only when the value differs, so assigning the same value again
                // sends no notification.
                if (value != this.orderLimitDate)
                {
                    this.orderLimitDate = value;
                    this.OnPropertyChanged("OrderLimitDate");
                }
            }
        }

        public DateTime? OrderLimitTime
        {
            get { return this.orderLimitTime; }
            set
            {
                if (value != this.orderLimitTime)
                {
                    this.orderLimitTime = value;
                    this.OnPropertyChanged("OrderLimitTime");
                }
            }
        }

        public String OrderStatus
        {
            get { return this.orderStatus; }
            set
            {
                if (value != this.orderStatus)
                {
                    this.orderStatus = value;
                    this.OnPropertyChanged("OrderStatus");
                    // ControlButton runs after the notification and only on an actual change, so
                    // assigning the status the order already has does not reapply the button
                    // layout.
                    ControlButton(orderStatus);
                }
            }
        }

        public String AutoDealFlag
        {
            get { return this.autoDealFlag; }
            set
            {
                if (value != this.autoDealFlag)
                {
                    this.autoDealFlag = value;
                    this.OnPropertyChanged("AutoDealFlag");
                }
            }
        }

        public String AutoDealWaitTime
        {
            get { return this.autoDealWaitTime; }
            set
            {
                if (value != this.autoDealWaitTime)
                {
                    this.autoDealWaitTime = value;
                    this.OnPropertyChanged("AutoDealWaitTime");
                }
            }
        }
        private String autoDealLimitTime;
        public String AutoDealLimitTime
        {
            get {
                return this.autoDealLimitTime;
            }
            set {
                if (value != this.autoDealLimitTime)
                {
                    this.autoDealLimitTime = value;
                    // Visibility follows the value: null or empty hides the row, and anything else
                    // shows it. The visibility change is raised before the value's own change
                    // notification.
                    if (autoDealLimitTime.IsNullOrEmpty())
                    {
                        AutoDealLimitTimeVisibility = Visibility.Collapsed;
                    }
                    else {
                        AutoDealLimitTimeVisibility = Visibility.Visible;
                    }

                    this.OnPropertyChanged("AutoDealLimitTime");
                }
            }
        }

        public String OrderSubmitUserId
        {
            get { return this.orderSubmitUserId; }
            set
            {
                if (value != this.orderSubmitUserId)
                {
                    this.orderSubmitUserId = value;
                    this.OnPropertyChanged("OrderSubmitUserId");
                }
            }
        }

        public String OrderConfirmUserId
        {
            get { return this.orderConfirmUserId; }
            set
            {
                if (value != this.orderConfirmUserId)
                {
                    this.orderConfirmUserId = value;
                    this.OnPropertyChanged("OrderConfirmUserId");
                }
            }
        }

        public String ApplyDate
        {
            get { return this.applyDate; }
            set
            {
                if (value != this.applyDate)
                {
                    this.applyDate = value;
                    this.OnPropertyChanged("ApplyDate");
                }
            }
        }

        public String OrderLimitDT
        {
            get { return this.orderLimitDT; }
            set
            {
                if (value != this.orderLimitDT)
                {
                    this.orderLimitDT = value;
                    this.OnPropertyChanged("OrderLimitDT");
                }
            }
        }


        public String TradeDealDate
        {
            get { return this.tradeDealDate; }
            set
            {
                if (value != this.tradeDealDate)
                {
                    this.tradeDealDate = value;
                    // As with AutoDealLimitTime, a null or empty deal date collapses its row, and
                    // any other value shows it.
                    if (tradeDealDate.IsNullOrEmpty())
                    {
                        TradeDateVisibility = Visibility.Collapsed;
                    }
                    else {
                        TradeDateVisibility = Visibility.Visible;
                    }
                    this.OnPropertyChanged("TradeDealDate");
                }
            }
        }

        public String TransactionAmt
        {
            get { return this.transactionAmt; }
            set
            {
                if (value != this.transactionAmt)
                {
                    this.transactionAmt = value;
                    // A null or empty amount hides the amount row. SetWindowValue is the place in
                    // this class that fills this value from an order row.
                    if (transactionAmt.IsNullOrEmpty())
                    {
                        TransactionAmtVisibility = Visibility.Collapsed;
                    }
                    else {
                        TransactionAmtVisibility = Visibility.Visible;
                    }
                    this.OnPropertyChanged("TransactionAmt");
                }
            }
        }

        public Visibility TradeDateVisibility
        {
            get { return this.tradeDateVisibility; }
            set
            {
                if (value != this.tradeDateVisibility)
                {
                    this.tradeDateVisibility = value;
                    this.OnPropertyChanged("TradeDateVisibility");
                }
            }
        }

        public Visibility TransactionAmtVisibility
        {
            get { return this.transactionAmtVisibility; }
            set
            {
                if (value != this.transactionAmtVisibility)
                {
                    this.transactionAmtVisibility = value;
                    this.OnPropertyChanged("TransactionAmtVisibility");
                }
            }
        }

        public Visibility AutoDealLimitTimeVisibility
        {
            get
            {
                return this.autoDealLimitTimeVisibility;
            }
            set
            {
                if (value != this.autoDealLimitTimeVisibility)
                {
                    this.autoDealLimitTimeVisibility = value;
                    this.OnPropertyChanged("AutoDealLimitTimeVisibility");
                }
            }
        }
        /// <summary>
        /// Unlike the other visibility fields, this one starts as Collapsed through its
        /// initializer. Within this class, only ControlButton changes it.
        /// </summary>
        private Visibility knockDVisibility = Visibility.Collapsed;
        public Visibility KnockDVisibility {
            get { return this.knockDVisibility; }
            set {
                if (value != this.knockDVisibility)
                {
                    this.knockDVisibility = value;
                    this.OnPropertyChanged("KnockDVisibility");
                }
            }
        }

        public Visibility AuthVisibility
        {
            get
            {
                return this.authVisibility;
            }
            set
            {
                if (value != this.authVisibility)
                {
                    this.authVisibility = value;
                    this.OnPropertyChanged("AuthVisibility");
                }
            }
        }



        public Visibility RevokeVisibility
        {
            get
            {
                return this.revokeVisibility;
            }
            set
            {
                if (value != this.revokeVisibility)
                {
                    this.revokeVisibility = value;
                    this.OnPropertyChanged("RevokeVisibility");
                }
            }
        }

        /// <summary>
        /// Identifies an existing order for reject, deal, auth and the row lookup in SendDealt.
        /// SetWindowValue writes this field directly, so no TradeID change notification is raised
        /// there.
        /// </summary>
        private String tradeID;

        public String TradeID
        {
            get
            {
                return this.tradeID;
            }
            set
            {
                if (value != this.tradeID)
                {
                    this.tradeID = value;
                    this.OnPropertyChanged("TradeID");
                }
            }
        }
        private String authFlag;

        public String AuthFlag
        {
            get
            {
                return this.authFlag;
            }
            set
            {
                if (value != this.authFlag)
                {
                    this.authFlag = value;
                    this.OnPropertyChanged("AuthFlag");
                }
            }
        }
        private String reqID;

        public String ReqID
        {
            get
            {
                return this.reqID;
            }
            set
            {
                if (value != this.reqID)
                {
                    this.reqID = value;
                    this.OnPropertyChanged("ReqID");
                }
            }
        }
        #endregion


        /// <summary>
        /// Recomputes DealtAmt as quantity times TradeRatio, then DealSum when a price and unit are
        /// present. Nothing changes until both the quantity and the ratio are non-empty.
        /// </summary>
        protected override void NumChanged(object obj)
        {
            if (TradeNum.NotNullAndEmpty() && TradeRatio.NotNullAndEmpty())
            {
                try
                {
                    // If either value fails to parse, control goes to the outer catch, which
                    // clears both DealtAmt and DealSum.
                    DealtAmt = decimal.Parse(TradeNum) * decimal.Parse(TradeRatio);
                    if (Price.NotNullAndEmpty() && CcyUnit.NotNullAndEmpty())
                    {
                        try
                        {
                            // The price is scaled by the unit: 元 keeps 1, 角 uses 0.1, 分 uses 0.01,
                            // and any other unit falls through to 1. For example, TradeNum 10,
                            // TradeRatio 1000 and Price 3.5 in 角 give DealtAmt 10000 and DealSum
                            // 3.5 × 10000 × 0.1 = 3500.
                            decimal temp = 1;
                            if (CcyUnit == "元")
                            {
                                temp = 1;
                            }
                            else if (CcyUnit == "角")
                            {
                                temp = 0.1M;
                            }
                            else if (CcyUnit == "分")
                            {
                                temp = 0.01M;
                            }
                            DealSum = decimal.Parse(Price) * DealtAmt * temp;
                            // A total of 10^15 or more, meaning 16 or more integer digits, is
                            // rejected. The quantity and both derived values are cleared and a tip
                            // dialog asks for a new quantity, while the price stays as entered.
                            if (double.Parse(DealSum.Value.ToString()) >= Math.Pow(10, 15))
                            {
                                TradeNum = null;
                                DealtAmt = null;
                                DealSum = null;
                                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "交易金额不得超过15位整数,请重新输入交易数量（手）");
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A price that fails to parse clears only DealSum, and DealtAmt keeps
                            // the value just computed.
                            DealSum = null;
                        }
                    }

                }
                catch (Exception ex)
                {
                    DealtAmt = null;
                    DealSum = null;
                }
            }
        }

        /// <summary>
        /// Recomputes DealSum when the price changes, reusing the DealtAmt that NumChanged last
        /// set. It does nothing while DealtAmt is null or the price is empty. An empty or unknown
        /// CcyUnit uses a factor of 1.
        /// </summary>
        protected void PriceChanged(object obj)
        {
            if (DealtAmt.NotNull() && Price.NotNullAndEmpty())
            {
                try
                {
                    decimal temp = 1;
                    if (CcyUnit == "元")
                    {
                        temp = 1;
                    }
                    else if (CcyUnit == "角")
                    {
                        temp = 0.1M;
                    }
                    else if (CcyUnit == "分")
                    {
                        temp = 0.01M;
                    }
                    DealSum = decimal.Parse(Price) * DealtAmt * temp;
                    // Here an over-limit total clears the price instead of the quantity, so
                    // DealtAmt is kept.
                    if (double.Parse(DealSum.Value.ToString()) >= Math.Pow(10, 15))
                    {
                        Price = null;
                        DealSum = null;
                        AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "交易金额不得超过15位整数,请重新输入挂单价格");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any parse failure clears the price as well as DealSum.
                    Price = null;
                    DealSum = null;
                }
            }
        }


        /// <summary>
        /// A TS of "1" takes the success branch and copies the reply into the form. Any other TS
        /// shows the reply's error code and message, prefixed by the product name from the parent's
        /// plug-in info, and leaves the form fields unchanged.
        /// </summary>
        public override void GetProductInfo(FMTS_PDQOU pdqou)
        {
            if (pdqou.TS == "1")
            {
                SetCCY = pdqou.SETCCY;
                TradeDate = pdqou.TRADEDATE;
                // The trade, pricing and settlement dates are written to both the plain and the
                // MMTA-prefixed properties, so the two sets start out equal.
                MMTATradeDate = pdqou.TRADEDATE;
                PriceDate = pdqou.PRICEDATE;
                MMTAPriceDate = pdqou.PRICEDATE;
                MMTASetDate = pdqou.SETDATE;
                SetDate = pdqou.SETDATE;
                Tenor = pdqou.TENOR;
                TradeRatio = pdqou.TRADERATIO; //交易币种与组合币种的比例关系
                ComCode = pdqou.COMCODE;
                ComType = pdqou.COMTYPE;
                QuoteCCY = pdqou.QUOTECCY;
                QuoteUnit = pdqou.QUOTEUNIT;
                CcyUnit = pdqou.CCYUNIT;
                AutoDealFlag = pdqou.AUTODEALFLAG;
                AutoDealWaitTime = pdqou.AUTODEALWAITTIME;
                // The default day rule is the first one with SELECTFLAG "0", or null when none has
                // that flag. The full rule list then replaces DayRuleCollection.
                SelectedDayRule = pdqou.DAYRULES.Where(dayrule => dayrule.SELECTFLAG == "0").FirstOrDefault();

                Cal = pdqou.CAL;
                DayRuleCollection = new ObservableCollection<DAYRULE>(pdqou.DAYRULES);
            }
            else
            {
                string productName = ProdConverterHandler.GetProductName(ParentViewModel.PlugInInfoModel.Product);
                service.RealData.Show(dic["Tip"].ToString(), productName + "获取产品信息失败:错误代码" + pdqou.ERRCODE + "错误信息" + pdqou.ERRMSG);
            }
        }

        /// <summary>
        /// A null selection is ignored. Otherwise the previous product's values are cleared before
        /// the request is sent, so the form stays empty until reply data is applied. The request ID
        /// is then recorded in the data manager together with this view model.
        /// </summary>
        private void SelectProductChanged(object param)
        {
            if (param.NotNull())
            {
                ClearProductInfo();
                var pdqin = GenPDQIN();
                QuoteDs.SendProdInfo(pdqin);
                dataManager.SaveComRfqReqID(pdqin.PUBLIC.REQID, this);
            }
        }

        /// <summary>
        /// Resets every product-derived field plus the user's quantity and price and the computed
        /// totals, so no amount from the previous product carries over. Strings are set to empty
        /// rather than null; SelectedDayRule and Cal are set to null.
        /// </summary>
        protected override void ClearProductInfo()
        {
            SetCCY = "";
            TradeDate = "";
            PriceDate = "";
            MMTAPriceDate = "";
            SetDate = "";
            Tenor = "";
            TradeRatio = "";
            ComCode = "";
            ComType = "";
            QuoteCCY = "";
            QuoteUnit = "";
            CcyUnit = "";
            SelectedDayRule = null;
            Cal = null;
            DayRuleCollection.Clear();
            Cal = null;

            TradeNum = "";
            DealtAmt = null;
            DealSum = null;
            Price = "";
            AutoDealFlag = "";
            AutoDealWaitTime = "";
        }


        /// <summary>
        /// Every one of these must hold for the send command to be enabled: a selected product, the
        /// product reply fields, a quantity, a computed DealSum, both deadline parts and a price.
        /// Because both deadline parts are required here, SendRfq reads their Value without its own
        /// null check when it runs through the command.
        /// </summary>
        protected override bool CanSendRfq()
        {
            return SelectedProduct.NotNull() && SetCCY.NotNullAndEmpty() && PriceDate.NotNullAndEmpty()
                && SetDate.NotNullAndEmpty() && TradeNum.NotNullAndEmpty() && QuoteUnit.NotNullAndEmpty()
                && TradeRatio.NotNullAndEmpty() && ComCode.NotNullAndEmpty() && ComType.NotNullAndEmpty()
                && QuoteCCY.NotNullAndEmpty() && DealSum.NotNull() && OrderLimitDate.NotNull() && OrderLimitTime.NotNull()
                && Price.NotNull();
        }

        /// <summary>
        /// Runs its checks in order and stops at the first failure with a tip dialog. The checks
        /// are: zero quantity, the settlement-date versus pricing-date comparison, zero price, the
        /// deadline date against the pricing date, and the full deadline against the local clock.
        /// The two zero checks compare the text with "0".
        /// </summary>
        protected override void SendRfq(object param)
        {
            if (TradeNum == "0")
            {
                AlertWindow.ShowDialog(
                    (string)System.Windows.Application.Current.Resources["Tip"],
                    "交易数量不能为0");
                return;
            }
            if (GalvaTix.DalveVel.Utility.Utility.DateCompare(SetDate, PriceDate))
            {
                AlertWindow.ShowDialog(
                    (string)System.Windows.Application.Current.Resources["Tip"],
                    "结算日需大于定价日");
                return;
            }
            if (Price == "0")
            {
                AlertWindow.ShowDialog(
                    (string)System.Windows.Application.Current.Resources["Tip"],
                    "挂单价格不能为0");
                return;
            }
            if (!GalvaTix.DalveVel.Utility.Utility.DateCompare(orderLimitDate.Value.ToString("yyyyMMdd"), PriceDate))
            {
                AlertWindow.ShowDialog(
                    (string)System.Windows.Application.Current.Resources["Tip"],
                    "挂单截止日期需小于等于定价日");
                return;
            }
            // The date and time parts are joined into one local timestamp, and a deadline equal to
            // or before DateTime.Now is refused. The same string later becomes the new row's
            // OrderLimitDT.
            var temp = orderLimitDate.Value.ToString("yyyy-MM-dd") + " " + orderLimitTime.Value.ToString("HH:mm:ss");
            if (DateTime.Parse(temp) <= DateTime.Now) {
                AlertWindow.ShowDialog(
                (string)System.Windows.Application.Current.Resources["Tip"],
                "挂单截止时间需大于等于客户端当前系统时间");
                return;
            }
            // A fresh ClientID is generated for each send. It is passed to GetCommonIn for the
            // request header and stored on the new list row.
            ClientID = ReqIDGen.GenReqID();
            // Thousands separators are removed from the quantity, price and DealSum before
            // sending. ORDERLIMITDT uses the same yyyy-MM-dd HH:mm:ss format that SetWindowValue
            // parses back.
            FMTS_21001 rfqInquiry = new FMTS_21001
            {
                PUBLIC = Handler.Util.GetCommonIn(ClientID),
                PRIVATE = new CRFOIN_PRIVATE
                {
                    COMCODE = ComCode,
                    DEALTAMT = DealtAmt.ToString(),
                    PRICEDATE = PriceDate,
                    PRICEFLAG = PriceFlag,
                    PRODCODE = SelectedProduct.Name,
                    PRODUCTID = ProductID,
                    QUOTECCY = QuoteCCY,
                    SETCCY = SetCCY,
                    SETDATE = SetDate,
                    TRADEDIRT = Side,
                    TENOR = Tenor,
                    SETDATEFLAG = SetDateFlag,
                    TRADENUM = TradeNum.Replace(",", ""),

                    TRADERATIO = TradeRatio,

                    ORDERLIMITDT = orderLimitDate.Value.ToString("yyyy-MM-dd") + " " + orderLimitTime.Value.ToString("HH:mm:ss"),
                    PRICE = Price.Replace(",", ""),
                    AUTODEALFLAG = AutoDealFlag,
                    AUTODEALWAITTIME = AutoDealWaitTime,
                    ORDERSTATUS = OrderStatus,
                    DEALSUM = DealSum.Value.ToString().Replace(",", ""),
                    TRDTYPE = "3"
                },
            };

            // After the request is sent, the confirm button is disabled so the same form is not
            // submitted again. A row describing the order is then built from the current form
            // values.
            QuoteDs.SendRfqOrderRequest(rfqInquiry);
            OrderStatus = "询价挂单申请中";
            IsBtnConfirmEnable = false;
            var orderItem = new ComForwardRfqOrderItem
            {
                Target = SelectedTarget,
                ClientID = ClientID,
                ComCode = ComCode,
                ComType = ComType,
                ContractID = "",
                DealtAmt = DealtAmt.ToString(),
                OrderStatus = "询价挂单申请中",
                ProdCode = SelectedProduct.Name,
                QuoteUnit = QuoteUnit,
                CcyUnit = CcyUnit,
                SetCCY = SetCCY,
                Tenor = Tenor,
                ApplyDate = ApplyDate,
                PriceDate = PriceDate,
                SetDate = SetDate,
                TradeDirection = Side,
                TradeNum = TradeNum,
                DealSum = DealSum.Value.ToString(),
                AutoDealFlag = AutoDealFlag,
                AutoDealWaitTime = AutoDealWaitTime,
                ApplyUserName = GalvaTix.PlugInFramework.Core.DataCenter.Instance.GetData("USERNAME").ToString(),
                OrderLimitDT = temp,
                Price = Price, 
            };

            orderItem.ComRfqViewModel = this;
            // Inserting at index 0 puts the newest order first. The flash flag is raised only when
            // the parent's selected tab index is not 2.
            ParentViewModel.ComRfqOrderItemCollection.Insert(0, orderItem);
            
            if (ParentViewModel.SelectedTabIndex != 2)
            {
                ParentViewModel.OrderFlash = true;
            }
            

            // The request ID is recorded against the parent view model, whereas
            // SelectProductChanged records its request ID against this view model.
            dataManager.SaveReqID(rfqInquiry.PUBLIC.REQID, ParentViewModel);
        }


        /// <summary>
        /// Sends an FMTS_21006 request for the current TradeID, using the command parameter's text
        /// as OPERTYPE. When QuoteDs reports it is not connected, nothing is sent and no buttons or
        /// windows change. After sending, the deal and reject buttons are disabled, the window is
        /// hidden, and the TradeID rather than a request ID is recorded with the parent view model.
        /// </summary>
        private void SendReject(object obj)
        {
            FMTS_21006 rejectInquiry = new FMTS_21006
            {
                PUBLIC = Handler.Util.GetCommonIn(ClientID),
                PRIVATE = new FMTS_21006_PRIVATE
                {
                    PRODUCTID = ProductID,
                    TRADEID = this.TradeID,
                    OPERTYPE = obj.ToString()
                }
            };
            if (QuoteDs.State.ISCONNECTED)
            {
                QuoteDs.SendDealOrderRequest(rejectInquiry);
                IsBtnDealEnable = false;
                IsBtnRejectEnable = false;

                RfqWindow.Hide();
                dataManager.SaveReqID(this.TradeID, ParentViewModel);
                
            }
        }


        /// <summary>
        /// Does not send anything through QuoteDs. It publishes an AuthEvent carrying this order's
        /// trade ID and the parent view model to the event's subscribers.
        /// </summary>
        public void Auth(object param)
        {
            var item = new TradeViewModelArgs() { TradeId = this.TradeID, TradeViewModel = this.ParentViewModel };
            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(item);
        }

        /// <summary>
        /// Builds the same FMTS_21006 request as SendReject, with OPERTYPE again taken from the
        /// command parameter. Unlike SendReject, it sends without checking the connection state.
        /// </summary>
        protected override void SendDealt(object obj)
        {
            FMTS_21006 rejectInquiry = new FMTS_21006
            {
                PUBLIC = Handler.Util.GetCommonIn(ClientID),
                PRIVATE = new FMTS_21006_PRIVATE
                {
                    PRODUCTID = ProductID,
                    OPERTYPE = obj.ToString(),
                    TRADEID = this.TradeID,
                }
            };

            QuoteDs.SendDealOrderRequest(rejectInquiry);
            IsBtnDealEnable = false;
            IsBtnRejectEnable = false;

            RfqWindow.Hide();
            dataManager.SaveReqID(TradeID, ParentViewModel);

            //为了刷新itemsource添加的
            var item = this.ParentViewModel.ComRfqOrderItemCollection
                    .Where(i => i.TradeID == this.TradeID)
                    .FirstOrDefault();

            // Only a row whose TradeID matches has its Flash cleared; when no row matches, nothing
            // changes.
            if (item.NotNull())
            {
                item.Flash = false;
            }
        }

        /// <summary>
        /// Maps the status text to a button layout. 挂单申请中 shows Confirm, disabled. 挂单待确认 and 挂单未成交
        /// show Deal, Revoke and an enabled Reject. 挂单成交待确认 also shows KnockD and enables Deal.
        /// Null or empty shows Confirm, enabled. Any other status shows Deal and hides the other
        /// optional buttons. The 挂单申请中 branch and the empty-status branch set only some properties,
        /// so KnockD, Auth, Revoke and the deal and reject flags keep whatever the previous status
        /// left.
        /// </summary>
        public void ControlButton(String orderStatus) {
            if (orderStatus == "挂单申请中")
            {
                DealVisibility = Visibility.Collapsed;
                ConfirmVisibility = Visibility.Visible;
                IsBtnConfirmEnable = false;
            }
            else if (orderStatus == "挂单待确认" || orderStatus == "挂单未成交")
            {
                DealVisibility = Visibility.Visible;
                ConfirmVisibility = Visibility.Collapsed;
                KnockDVisibility = Visibility.Collapsed;
                AuthVisibility = Visibility.Collapsed;
                RevokeVisibility = Visibility.Visible;
                IsBtnRejectEnable = true;
                IsBtnConfirmEnable = false;
            }
            else if (orderStatus == "挂单成交待确认")
            {
                DealVisibility = Visibility.Visible;
                ConfirmVisibility = Visibility.Collapsed;
                KnockDVisibility = Visibility.Visible;
                IsBtnDealEnable = true;
                AuthVisibility = Visibility.Collapsed;
                RevokeVisibility = Visibility.Collapsed;
                IsBtnRejectEnable = true;
                IsBtnConfirmEnable = false;
            }
            else if (orderStatus.IsNullOrEmpty()) {
                DealVisibility = Visibility.Collapsed;
                ConfirmVisibility = Visibility.Visible;
                IsBtnConfirmEnable = true;
            }
            else {
                DealVisibility = Visibility.Visible;
                ConfirmVisibility = Visibility.Collapsed;
                KnockDVisibility = Visibility.Collapsed;
                AuthVisibility = Visibility.Collapsed;
                RevokeVisibility = Visibility.Collapsed;
                IsBtnConfirmEnable = false;
            }
        }

        /// <summary>
        /// Fills the form from an order row so that an existing order can be viewed and acted on.
        /// </summary>
        public void SetWindowValue(ComForwardRfqOrderItem orderItem) {
            TradeDate = orderItem.TradeDate;
            ProductID = orderItem.ProductID;
            SelectedTarget = this.TargetList.Where(target => target == orderItem.Target).FirstOrDefault();
            // SelectTargetChanged runs before ProductList is searched, so the product lookup uses
            // whatever list that call leaves. A product name that is not in that list leaves
            // SelectedProduct null.
            SelectTargetChanged(SelectedTarget);
            
            SelectedProduct = this.ProductList.
                Where(product => product.Name == orderItem.ProdCode).FirstOrDefault();

            SetCCY = orderItem.SetCCY;

            Side = orderItem.TradeDirection;

            Tenor = orderItem.Tenor;
            PriceDate = orderItem.PriceDate;
            SetDate = orderItem.SetDate;
            TradeNum = orderItem.TradeNum;
            // The row's DealtAmt must be a parseable number here, while an empty DealSum is
            // allowed and maps to null.
            DealtAmt = decimal.Parse(orderItem.DealtAmt);
            Price = orderItem.Price;
            if (orderItem.DealSum.IsNullOrEmpty()) {
                DealSum = null;
            }
            else {
                DealSum = decimal.Parse(orderItem.DealSum);
            }
                

            TradeRatio = orderItem.TradeRatio;
            QuoteUnit = orderItem.QuoteUnit;
            ComType = orderItem.ComType;
            CcyUnit = orderItem.CcyUnit;
            AutoDealFlag = orderItem.AutoDealFlag;
            AutoDealWaitTime = orderItem.AutoDealWaitTime;
            // Setting OrderStatus runs ControlButton, which lays out the buttons before the
            // remaining fields are copied.
            OrderStatus = orderItem.OrderStatus;
            AutoDealLimitTime = orderItem.AutoDealLimitTime;

            // The row's TradeDate sets both TradeDate and TradeDealDate, and the latter also
            // toggles TradeDateVisibility.
            TradeDealDate = orderItem.TradeDate;
            TransactionAmt = orderItem.TransactionAmt;
            tradeID = orderItem.TradeID;

            ComCode = orderItem.ComCode;
            ClientID = orderItem.ClientID;
            QuoteCCY = orderItem.QuoteCCY;

            IFormatProvider iFormatProvider = new CultureInfo("zh-CN");
            // OrderLimitDT must match yyyy-MM-dd HH:mm:ss exactly, as SendRfq writes it, or
            // ParseExact throws. Converting the split strings back gives a date at midnight and a
            // time on today's date. SendRfq uses only the date part of the first and the time part
            // of the second.
            DateTime date = DateTime.ParseExact(orderItem.OrderLimitDT, "yyyy-MM-dd HH:mm:ss", iFormatProvider);
            OrderLimitDate = Convert.ToDateTime(date.ToString("yyyy/MM/dd"));
            OrderLimitTime = Convert.ToDateTime(date.ToString("HH:mm:ss"));
            // Confirm stays disabled for a loaded order even when its status is empty, which
            // overrides ControlButton's empty-status branch.
            IsBtnConfirmEnable = false;
        }

        /// <summary>
        /// No SynchronizingObject is set on this System.Timers.Timer, so it raises Elapsed on a
        /// thread-pool thread.
        /// </summary>
        public Timer rejectTimer = new Timer();
        /// <summary>
        /// Stops the timer first, so each Start re-enables the reject button once, after the
        /// 5-second interval.
        /// </summary>
        public void RejectTimer_Elapsed(object sender, ElapsedEventArgs e) {
            rejectTimer.Stop();
            IsBtnRejectEnable = true;
        }
    }
}
