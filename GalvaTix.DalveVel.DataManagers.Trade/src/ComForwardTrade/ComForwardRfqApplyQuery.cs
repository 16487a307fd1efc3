/*
 * Backs the query screen for inquiry applications. It holds the filter values bound to the view,
 * checks them, turns them into an FMTS_CAQIN request, and turns an FMTS_CAQOU reply into rows. The
 * expected order is ValidCodition, then GenQueryRequest, then GetResult once the reply arrives.
 * GetResult also stops the timer, hides the busy indicator and re-enables the query button, all
 * inherited from QueryBaseViewModel. Date filters are free strings that must parse with
 * DateTime.Parse under the current culture, and Clear resets filters and results and stops the
 * timer.
 */
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Interface;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.Infrastructure.Interfaces;


namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// 同业做市 相应管理-查询界面对应类
    /// </summary>
    public class ComForwardRfqApplyQuery : QueryBaseViewModel, IQuery<FMTS_CAQOU>
    {
        /// <summary>
        /// Backing store of OrderStatusList; it is public, so writing it directly skips the
        /// setter's selection of the first item and its change notification.
        /// </summary>
        public ObservableCollection<ComboxItem> orderStatusList;
        ComboxItem selectedOrderStatus;

        string priceDateStart;
        string priceDateEnd;
        string setDateStart;
        string setDateEnd;
        string applyStartDate;
        string applyEndDate;

        /// <summary>
        /// 提示框服务
        /// </summary>
        public CrossDomainData<IShowTipService> service = InteractionServiceContainer
                                                                .Instance
                                                                .GetInteractionServices<IShowTipService>().FirstOrDefault();

        /// <summary>
        /// Stores the parent trade view model, whose Product becomes each row's ProductID in
        /// GetResult, then fills the status list, which also selects the "All" entry through the
        /// OrderStatusList setter.
        /// </summary>
        public ComForwardRfqApplyQuery(TradeViewModel tradeViewModel)
        {
            this.ParentViewModel = tradeViewModel;
            InitQueryList();
        }

        public ObservableCollection<ComboxItem> OrderStatusList
        {
            get
            {
                return orderStatusList;
            }
            set
            {
                // Assigning the same instance again does nothing; a new non-empty list moves the
                // selection to its first entry, while a null or empty list leaves the previous
                // selection in place.
                if (value != orderStatusList)
                {
                    orderStatusList = value;
                    if (orderStatusList != null && orderStatusList.Count > 0)
                    {
                        this.SelectedOrderStatus = orderStatusList[0];
                    }
                    OnPropertyChanged("OrderStatusList");
                }
            }
        }

        public ComboxItem SelectedOrderStatus
        {
            get
            {
                return this.selectedOrderStatus;
            }
            set
            {
                if (value != this.selectedOrderStatus)
                {
                    this.selectedOrderStatus = value;
                    this.OnPropertyChanged("SelectedOrderStatus");
                }
            }
        }

        /// <summary>
        /// 定价日开始
        /// </summary>
        public string PriceDateStart
        {
            get { return this.priceDateStart; }
            set
            {
                // String != compares text, so re-entering the same date raises no PropertyChanged;
                // every date property below follows the same pattern.
                if (value != this.priceDateStart)
                {
                    this.priceDateStart = value;
                    this.OnPropertyChanged("PriceDateStart");
                }
            }
        }

        /// <summary>
        /// 定价日结束
        /// </summary>
        public string PriceDateEnd
        {
            get { return this.priceDateEnd; }
            set
            {
                if (value != this.priceDateEnd)
                {
                    this.priceDateEnd = value;
                    this.OnPropertyChanged("PriceDateEnd");
                }
            }
        }

        /// <summary>
        /// 结算日开始
        /// </summary>
        public string SetDateStart
        {
            get { return this.setDateStart; }
            set
            {
                if (value != this.setDateStart)
                {
                    this.setDateStart = value;
                    this.OnPropertyChanged("SetDateStart");
                }
            }
        }

        /// <summary>
        /// 结算日结束
        /// </summary>
        public string SetDateEnd
        {
            get { return this.setDateEnd; }
            set
            {
                if (value != this.setDateEnd)
                {
                    this.setDateEnd = value;
                    this.OnPropertyChanged("SetDateEnd");
                }
            }
        }

        /// <summary>
        /// 申请日开始
        /// </summary>
        public string ApplyStartDate
        {
            get { return this.applyStartDate; }
            set
            {
                if (value != this.applyStartDate)
                {
                    this.applyStartDate = value;
                    this.OnPropertyChanged("ApplyStartDate");
                }
            }
        }

        /// <summary>
        /// 申请日结束
        /// </summary>
        public string ApplyEndDate
        {
            get { return this.applyEndDate; }
            set
            {
                if (value != this.applyEndDate)
                {
                    this.applyEndDate = value;
                    this.OnPropertyChanged("ApplyEndDate");
                }
            }
        }

        /// <summary>
        /// The key, not the label, is what GenQueryRequest sends as STATUS; putting "All" first
        /// makes it the default, since the OrderStatusList setter selects index 0.
        /// </summary>
        protected void InitQueryList()
        {
            this.OrderStatusList = new ObservableCollection<ComboxItem>
                                       {
                                           new ComboxItem("All", "全部"),
                                           new ComboxItem("0", "新增"),
                                           new ComboxItem("1", "申请已提交"),
                                           new ComboxItem("11", "申请失败"),
                                           new ComboxItem("2", "报价已返回"),
                                           new ComboxItem("3", "报价员拒绝报价"),
                                           new ComboxItem("4", "询价员同意价格"),
                                           new ComboxItem("41", "成交失败"),
                                           new ComboxItem("5", "询价员拒绝价格"),
                                           new ComboxItem("6", "询价超时"),
                                           new ComboxItem("7", "报价超时"),
                                           new ComboxItem("8", "交易已达成"),
                                           new ComboxItem("9", "交易提前终止"),
                                           new ComboxItem("10", "失效"),
                                           new ComboxItem("12", "超时")
                                       };
        }

        /// <summary>
        /// Checks the three date ranges in a fixed order (pricing, settlement, application) and
        /// stops at the first one whose start is later than its end, showing a single alert titled
        /// with the Tip resource. A range with either bound unset is skipped, and equal start and
        /// end pass because the test is strictly greater-than. For example, both pricing bounds on
        /// the same day pass, while a start one day after the end fails and the later ranges are
        /// never checked.
        /// </summary>
        public override bool ValidCodition()
        {
            if (PriceDateStart.NotNullAndEmpty() && PriceDateEnd.NotNullAndEmpty())
            {
                // DateTime.Parse throws FormatException on text it cannot read, so an unreadable
                // date ends the check with an exception instead of the alert.
                if (DateTime.Parse(PriceDateStart) > DateTime.Parse(PriceDateEnd))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string,"定价日结束日期必须大于等于定价日开始日期");
                    return false;
                }
            }
            if (SetDateStart.NotNullAndEmpty() && SetDateEnd.NotNullAndEmpty())
            {
                if (DateTime.Parse(SetDateStart) > DateTime.Parse(SetDateEnd))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "结算日结束日期必须大于等于结算日开始日期");
                    return false;
                }
            }
            if (ApplyStartDate.NotNullAndEmpty() && ApplyEndDate.NotNullAndEmpty())
            {
                if (DateTime.Parse(ApplyStartDate) > DateTime.Parse(ApplyEndDate))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "申请日结束日期必须大于等于申请日开始日期");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The UI reset (rows cleared, timer stopped, busy indicator hidden, query button enabled)
        /// happens before the count check, so even an empty reply leaves the screen ready for
        /// another query.
        /// </summary>
        public void GetResult(FMTS_CAQOU data)
        {

            this.ComRfqItemQueryCollection.Clear();
            this.timer.Stop();
            this.BusyIndicatorVisibility = Visibility.Collapsed;
            this.QueryBtnEnabled = true;
            int num = data.TRANSACTIONS.Count;
            // Unlike ValidCodition, which reads Tip from Application.Current.Resources, the tip
            // title here comes from the first merged dictionary. At least one merged dictionary
            // must be loaded, or the indexer throws.
            ResourceDictionary mr = Application.Current.Resources.MergedDictionaries[0];
            // An empty reply shows a tip and returns before UpdatePage, so the pager keeps the
            // total from the previous query.
            if (num <= 0)
            {
                service.RealData.Show(mr["Tip"].ToString(), "无该查找范围内的询价申请明细单");
                return;
            }
            // TOTALNUM is text, and int.Parse throws if it is empty or not numeric. For instance,
            // "37" gives the pager a total of 37, while the grid gets only the rows present in
            // TRANSACTIONS.
            this.PagingViewModel.UpdatePage(int.Parse(data.TOTALNUM));

            data.TRANSACTIONS.ForEach((eachOrder) =>
            {
                // Each transaction becomes a ComRfqItemBase. STATUS is copied into both
                // OrderStatus and Status, and ParentViewModel is passed on so the row can reach
                // the trade view model.
                ComRfqItemBase comRfqItem = new ComRfqItemBase()
                {
                    ProductID = ParentViewModel.Product,
                    Target = eachOrder.MARKET,
                    ClientID = eachOrder.CLIENTID,
                    TradeID = eachOrder.APPLYSEQ,
                    ComCode = eachOrder.COMCODE,
                    ComType = eachOrder.COMTYPE,
                    DealtAmt = eachOrder.DEALTAMT,
                    OrderStatus = eachOrder.STATUS,
                    ProdCode = eachOrder.PRODCODE,
                    QuoteUnit = eachOrder.QUOTEUNIT,
                    QuoteCCY = eachOrder.QUOTECCY,
                    CcyUnit = eachOrder.CCYUNIT,
                    SetCCY = eachOrder.SETCCY,
                    Tenor = eachOrder.TENOR,
                    TradeDate = eachOrder.TRADEDATE,
                    PriceDate = eachOrder.PRICEDATE,
                    SetDate = eachOrder.SETDATE,
                    TradeDirection = eachOrder.DIRECTION,
                    TradeNum = eachOrder.TRADENUM,
                    Price = eachOrder.PRICE,
                    Status = eachOrder.STATUS,
                    ParentViewModel = this.ParentViewModel,

                    ApplyUserName=eachOrder.APPLYUSERNAME,
                    ApplyTime=eachOrder.APPLYTIME
                };
                this.ComRfqItemQueryCollection.Add(comRfqItem);
            });

        }

        /// <summary>
        /// Resets the pricing and settlement dates to null and empties the results. It also moves
        /// SelectedTarget back to the first entry of the inherited TargetList when that list has
        /// items. The null check on the timer lets this run while no timer exists.
        /// </summary>
        public void Clear()
        {
            this.PriceDateStart = null;
            this.PriceDateEnd = null;
            this.SetDateStart = null;
            this.SetDateEnd = null;


            this.ComRfqItemQueryCollection.Clear();
            if (this.TargetList.NotNull() && this.TargetList.Count > 0)
            {
                this.SelectedTarget = this.TargetList[0];
            }
            if (this.timer.NotNull())
            {
                this.timer.Stop();
            }
        }

        /// <summary>
        /// Builds the request message. Every set date is reparsed and rewritten as eight-digit
        /// yyyyMMdd text, and an unset bound is sent as an empty string. STATUS carries the showKey
        /// of the selected status, "All" by default, so SelectedOrderStatus must not be null here.
        /// Range order is not checked in this method; ValidCodition does that.
        /// </summary>
        public override PagedQueryRequest GenQueryRequest()
        {
            FMTS_CAQIN queryData = new FMTS_CAQIN()
            {
                PagedQueryPrivate = new FMTS_CAQIN_PRIVATE()
                {
                    PRICESTARTDATE =PriceDateStart.NotNullAndEmpty()? DateTime.Parse(PriceDateStart).ToString("yyyyMMdd"):"",
                    PRICEENDDATE = PriceDateEnd.NotNullAndEmpty() ? DateTime.Parse(PriceDateEnd).ToString("yyyyMMdd") : "",

                    SETSTARTDATE = SetDateStart.NotNullAndEmpty() ? DateTime.Parse(SetDateStart).ToString("yyyyMMdd") : "",
                    SETENDDATE = SetDateEnd.NotNullAndEmpty() ? DateTime.Parse(SetDateEnd).ToString("yyyyMMdd") : "",

                    APPLYSTARTDATE = ApplyStartDate.NotNullAndEmpty() ? DateTime.Parse(ApplyStartDate).ToString("yyyyMMdd") : "",
                    APPLYENDDATE =ApplyEndDate.NotNullAndEmpty()? DateTime.Parse(ApplyEndDate).ToString("yyyyMMdd"):"",

                    STATUS = SelectedOrderStatus.showKey

                }
            };
            return queryData;
        }

    }
}
