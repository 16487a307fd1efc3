/*
 * Pending-order (挂单) query for commodity forward RFQs. It holds price, settlement and apply date
 * ranges plus a status filter, builds the paged FMTS_21004 request, and fills
 * ComRfqOrderItemQueryCollection from the FMTS_21005 reply. ValidCodition and GenQueryRequest
 * override QueryBaseViewModel, whose timer, busy indicator, query button and paging GetResult
 * resets when a reply arrives. qryFlag is fixed at construction and sent with every request, so
 * replies to this query can be told apart from the pending-order list refresh. The constructor
 * fills the status list, which also selects its first entry.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Interface;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using IShowTipService = GalvaTix.DalveVel.Infrastructure.Interfaces.IShowTipService;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// 询价挂单流水查询(FMTS_21004 → FMTS_21005)
    /// </summary>
    public class ComForwardOrderApplyQuery : QueryBaseViewModel, IQuery<FMTS_21005>
    {
        /// <summary>
        /// 查询标志，回复中原样带回，用来区分挂单列表刷新与本查询
        /// </summary>
        private string qryFlag;

        /// <summary>
        /// Choices for the status combo box. Assign it through OrderStatusList so the selection is
        /// reset.
        /// </summary>
        public ObservableCollection<ComboxItem> orderStatusList;
        /// <summary>
        /// The chosen status. Its showKey is sent as STATUS.
        /// </summary>
        ComboxItem selectedOrderStatus;

        /// <summary>
        /// Date filters are kept as the strings entered in the UI. They are parsed with
        /// DateTime.Parse only when non-empty, both in validation and when building the request.
        /// </summary>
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
        /// InitQueryList runs here, so SelectedOrderStatus is the "All" entry right after
        /// construction.
        /// </summary>
        public ComForwardOrderApplyQuery(TradeViewModel tradeViewModel, string qryFlag)
        {
            this.ParentViewModel = tradeViewModel;
            this.qryFlag = qryFlag;
            InitQueryList();
        }

        public ObservableCollection<ComboxItem> OrderStatusList
        {
            get { return orderStatusList; }
            set
            {
                // This is a reference comparison. Assigning the same collection object again
                // neither re-notifies nor resets the selection.
                if (value != orderStatusList)
                {
                    orderStatusList = value;
                    if (orderStatusList != null && orderStatusList.Count > 0)
                    {
                        // A new non-empty list resets the selection to its first item. A null or
                        // empty list keeps the previous selection.
                        this.SelectedOrderStatus = orderStatusList[0];
                    }
                    OnPropertyChanged("OrderStatusList");
                }
            }
        }

        public ComboxItem SelectedOrderStatus
        {
            get { return this.selectedOrderStatus; }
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
        /// 挂单状态(服务端以状态名称返回，按名称过滤)
        /// </summary>
        protected void InitQueryList()
        {
            // Apart from "All", each entry uses the same text for both arguments. Whichever key
            // ends up in STATUS is therefore the status name itself.
            this.OrderStatusList = new ObservableCollection<ComboxItem>
                                       {
                                           new ComboxItem("All", "全部"),
                                           new ComboxItem("挂单待确认", "挂单待确认"),
                                           new ComboxItem("挂单未成交", "挂单未成交"),
                                           new ComboxItem("挂单成交待确认", "挂单成交待确认"),
                                           new ComboxItem("挂单已成交", "挂单已成交"),
                                           new ComboxItem("挂单已撤单", "挂单已撤单"),
                                           new ComboxItem("挂单被拒绝", "挂单被拒绝"),
                                           new ComboxItem("挂单已失效", "挂单已失效")
                                       };
        }

        public override bool ValidCodition()
        {
            // A range is checked only when both ends are filled, so a one-sided range passes.
            // Equal start and end pass because the test is strictly greater-than.
            if (PriceDateStart.NotNullAndEmpty() && PriceDateEnd.NotNullAndEmpty())
            {
                if (DateTime.Parse(PriceDateStart) > DateTime.Parse(PriceDateEnd))
                {
                    // The first inverted range shows its own message and stops validation. Later
                    // ranges are not checked.
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "定价日结束日期必须大于等于定价日开始日期");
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
            // Returns true when no filled range is inverted, including when all dates are empty.
            return true;
        }

        /// <summary>
        /// 查询结果
        /// </summary>
        public void GetResult(FMTS_21005 data)
        {
            // Old rows are cleared first, so an empty reply leaves the list empty.
            this.ComRfqOrderItemQueryCollection.Clear();
            // The timer is stopped, the busy indicator hidden and the button re-enabled before the
            // data is examined. The screen therefore recovers from an empty reply too.
            this.timer.Stop();
            this.BusyIndicatorVisibility = Visibility.Collapsed;
            this.QueryBtnEnabled = true;
            // Tip text comes from the first merged resource dictionary, not the top-level
            // resources used by ValidCodition.
            ResourceDictionary mr = Application.Current.Resources.MergedDictionaries[0];
            // On a null or empty transaction list, a tip is shown and the method returns without
            // calling UpdatePage. The paging keeps its previous total.
            if (data.TRANSACTIONS.IsNull() || data.TRANSACTIONS.Count <= 0)
            {
                service.RealData.Show(mr["Tip"].ToString(), "无该查找范围内的询价挂单明细单");
                return;
            }
            // TOTALNUM is the record count handed to paging. TRANSACTIONS holds the rows added
            // below.
            this.PagingViewModel.UpdatePage(int.Parse(data.TOTALNUM));

            data.TRANSACTIONS.ForEach(eachOrder =>
            {
                // TradeID comes from APPLYSEQ, so rows are keyed by application sequence rather
                // than contract id. STATUS fills both OrderStatus and Status. DIRECTION is copied
                // raw, unlike ComDealItem, which maps "0" to 买.
                ComForwardRfqOrderItem orderItem = new ComForwardRfqOrderItem()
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
                    TradeRatio = eachOrder.TRADERATIO,
                    ApplyUserName = eachOrder.APPLYUSERNAME,
                    ApplyTime = eachOrder.APPLYTIME,
                    TransactionAmt = eachOrder.TRANSACTIONAMT,
                    ConfirmUserName = eachOrder.CONFIRMUSERNAME,
                    AutoDealFlag = eachOrder.AUTODEALFLAG,
                    AutoDealLimitTime = eachOrder.AUTODEALLIMITTIME,
                    AutoDealWaitTime = eachOrder.AUTODEALWAITTIME,
                    OrderLimitDT = eachOrder.ORDERLIMITDT,
                    ApplyDate = eachOrder.APPLYDATE,
                    DealSum = eachOrder.DEALSUM,
                    ParentViewModel = this.ParentViewModel
                };
                // Rows are added in the order the reply lists them.
                this.ComRfqOrderItemQueryCollection.Add(orderItem);
            });
        }

        /// <summary>
        /// 清空查询条件和结果
        /// </summary>
        public void Clear()
        {
            // Only the price and settlement date ranges are reset. The apply-date range and status
            // selection are left as they are.
            this.PriceDateStart = null;
            this.PriceDateEnd = null;
            this.SetDateStart = null;
            this.SetDateEnd = null;
            this.ComRfqOrderItemQueryCollection.Clear();
            // The target filter returns to its first entry when a list is available.
            if (this.TargetList.NotNull() && this.TargetList.Count > 0)
            {
                this.SelectedTarget = this.TargetList[0];
            }
            // The timer is stopped only if one exists.
            if (this.timer.NotNull())
            {
                this.timer.Stop();
            }
        }

        /// <summary>
        /// 生成挂单流水查询请求
        /// </summary>
        public override PagedQueryRequest GenQueryRequest()
        {
            // Each set date is reformatted as yyyyMMdd, and unset dates become empty strings. For
            // example, an input parsed as the 7th of September becomes the year digits followed by
            // "0907". qryFlag is passed through unchanged so the reply carries it back.
            return new FMTS_21004()
            {
                PagedQueryPrivate = new FMTS_21004_PRIVATE()
                {
                    QRYFLAG = qryFlag,
                    PRICESTARTDATE = PriceDateStart.NotNullAndEmpty() ? DateTime.Parse(PriceDateStart).ToString("yyyyMMdd") : "",
                    PRICEENDDATE = PriceDateEnd.NotNullAndEmpty() ? DateTime.Parse(PriceDateEnd).ToString("yyyyMMdd") : "",
                    SETSTARTDATE = SetDateStart.NotNullAndEmpty() ? DateTime.Parse(SetDateStart).ToString("yyyyMMdd") : "",
                    SETENDDATE = SetDateEnd.NotNullAndEmpty() ? DateTime.Parse(SetDateEnd).ToString("yyyyMMdd") : "",
                    APPLYSTARTDATE = ApplyStartDate.NotNullAndEmpty() ? DateTime.Parse(ApplyStartDate).ToString("yyyyMMdd") : "",
                    APPLYENDDATE = ApplyEndDate.NotNullAndEmpty() ? DateTime.Parse(ApplyEndDate).ToString("yyyyMMdd") : "",
                    STATUS = SelectedOrderStatus.showKey
                }
            };
        }
    }
}
