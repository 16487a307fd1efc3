/*
 * Holds the filter inputs for a paged search of early-termination applications, checks them, turns
 * them into an FMTS_TEQIN request and turns the FMTS_TEQOU reply into rows. The constructor fills
 * the status list, and that list's setter preselects its first entry, so a status is chosen from
 * the start. ValidCodition is the gate before GenQueryRequest, which rewrites each non-empty date
 * as yyyyMMdd and each empty one as an empty string. GetResult ends a query: it hides the busy
 * indicator, re-enables the query button, stops the shared timer and rebuilds
 * TerminationApplyItemList.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Interface;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    public class ComForwardRfqTerminationApplyQuery : QueryBaseViewModel, IQuery<FMTS_TEQOU>
    {
        public ObservableCollection<ComboxItem> orderStatusList;//询价状态

        private ComboxItem selectedOrderStatus;
        private string priceDateStart;
        private string priceDateEnd;
        private string setDateStart;
        private string setDateEnd;
        private string applyStartDate;
        private string applyEndDate;
        /// <summary>
        /// Replacing the list selects its first element, so after InitQueryList the selection is
        /// the "All" entry; assigning null or an empty list leaves SelectedOrderStatus as it was.
        /// </summary>
        public ObservableCollection<ComboxItem> OrderStatusList
        {
            get { return orderStatusList; }
            set
            {
                if (value != orderStatusList)
                {
                    orderStatusList = value;
                    if (orderStatusList != null && orderStatusList.Count > 0)
                    {
                        SelectedOrderStatus = orderStatusList[0];

                    }
                    OnPropertyChanged("OrderStatusList");
                }
            }
        }
        public ComboxItem SelectedOrderStatus
        {
            get { return selectedOrderStatus; }
            set
            {
                if (value != selectedOrderStatus)
                {
                    selectedOrderStatus = value;
                    OnPropertyChanged("SelectedOrderStatus");
                }
            }
        }
        /// <summary>
        /// The six date filters are kept as raw strings and are parsed only in ValidCodition and
        /// GenQueryRequest, where DateTime.Parse uses the current culture.
        /// </summary>
        public string PriceDateStart
        {
            get { return priceDateStart; }
            set
            {
                if (value != priceDateStart)
                {
                    priceDateStart = value;
                    OnPropertyChanged("PriceDateStart");
                }
            }
        }

        public string PriceDateEnd
        {
            get { return priceDateEnd; }
            set
            {
                if (value != priceDateEnd)
                {
                    priceDateEnd = value;
                    OnPropertyChanged("PriceDateEnd");
                }
            }
        }
        public string SetDateStart
        {
            get { return setDateStart; }
            set
            {
                if (value != setDateStart)
                {
                    setDateStart = value;
                    OnPropertyChanged("SetDateStart");
                }
            }
        }

        public string SetDateEnd
        {
            get { return setDateEnd; }
            set
            {
                if (value != setDateEnd)
                {
                    setDateEnd = value;
                    OnPropertyChanged("SetDateEnd");
                }
            }
        }
        public string ApplyStartDate
        {
            get { return applyStartDate; }
            set
            {
                if (value != applyStartDate)
                {
                    applyStartDate = value;
                    OnPropertyChanged("ApplyStartDate");
                }
            }
        }

        public string ApplyEndDate
        {
            get { return applyEndDate; }
            set
            {
                if (value != applyEndDate)
                {
                    applyEndDate = value;
                    OnPropertyChanged("ApplyEndDate");
                }
            }
        }
        /// <summary>
        /// Tip service that GetResult uses to report an empty result; it is looked up once, when
        /// the object is built, as the first registered IShowTipService.
        /// </summary>
        public CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
        /// <summary>
        /// ParentViewModel must be set before any result arrives, because GetResult copies its
        /// Product, and the view model itself, into every row.
        /// </summary>
        public ComForwardRfqTerminationApplyQuery(TradeViewModel tradeViewModel)
        {
            ParentViewModel = tradeViewModel;
            InitQueryList();
        }

        /// <summary>
        /// The selected item's showKey is what GenQueryRequest sends as STATUS. Order matters,
        /// because the OrderStatusList setter picks element 0 as the default.
        /// </summary>
        protected void InitQueryList()
        {
            OrderStatusList = new ObservableCollection<ComboxItem>()
                {
                 new ComboxItem("All","全部"),
                 new ComboxItem("0","新增"),
                 new ComboxItem("1","已成交"),
                 new ComboxItem("2","超时"),
                 new ComboxItem("3","拒绝"),
                 new ComboxItem("4","申请失败"),
                 new ComboxItem("5","失效")
                };
        }

        /// <summary>
        /// Shows a tip and returns false for the first rule broken, in this order: a status must be
        /// selected, then the price, settlement and application ranges are checked. A range is
        /// checked only when both ends are filled, so a single bound passes as an open range, and
        /// equal start and end dates pass.
        /// </summary>
        public override bool ValidCodition()
        {
            if (SelectedOrderStatus.IsNull())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择状态");
                return false;
            }
            // An unparseable string here throws FormatException from DateTime.Parse instead of
            // showing a tip.
            if (PriceDateStart.NotNullAndEmpty() == true && PriceDateEnd.NotNullAndEmpty() == true)
            {
                if (DateTime.Parse(PriceDateEnd) < DateTime.Parse(PriceDateStart))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "定价日开始日期不能大于定价日结束日期");
                    return false;
                }
            }
            if (SetDateStart.NotNullAndEmpty() == true && SetDateEnd.NotNullAndEmpty() == true)
            {
                if (DateTime.Parse(SetDateEnd) < DateTime.Parse(SetDateStart))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "结算日开始日期不能大于结算日结束日期");
                    return false;
                }
            }
            // Written as start > end rather than end < start, but it keeps the same rule: equal
            // dates are allowed.
            if (ApplyStartDate.NotNullAndEmpty() == true && ApplyEndDate.NotNullAndEmpty() == true)
            {
                if (DateTime.Parse(ApplyStartDate) > DateTime.Parse(ApplyEndDate))
                {
                    AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "申请日结束日期必须大于等于申请日开始日期");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Each bound is parsed on its own, so a lone bound still reaches the request in
        /// eight-digit yyyyMMdd form, and blank bounds go out as empty strings rather than null.
        /// The selected showKey is passed through unchanged, so choosing the first entry sends its
        /// key instead of leaving STATUS out.
        /// </summary>
        public override PagedQueryRequest GenQueryRequest()
        {
            FMTS_TEQIN cak = new FMTS_TEQIN()
            {
                PagedQueryPrivate = new FMTS_TEQIN_PRIVATE()
                {
                    APPLYSTARTDATE = ApplyStartDate.NotNullAndEmpty() ? DateTime.Parse(ApplyStartDate).ToString("yyyyMMdd") : "",
                    APPLYENDDATE = ApplyEndDate.NotNullAndEmpty() ? DateTime.Parse(ApplyEndDate).ToString("yyyyMMdd") : "",
                    PRICEENDDATE = PriceDateEnd.NotNullAndEmpty() ? DateTime.Parse(PriceDateEnd).ToString("yyyyMMdd") : "",
                    PRICESTARTDATE = PriceDateStart.NotNullAndEmpty() ? DateTime.Parse(PriceDateStart).ToString("yyyyMMdd") : "",
                    SETSTARTDATE = SetDateStart.NotNullAndEmpty() ? DateTime.Parse(SetDateStart).ToString("yyyyMMdd") : "",
                    SETENDDATE = SetDateEnd.NotNullAndEmpty() ? DateTime.Parse(SetDateEnd).ToString("yyyyMMdd") : "",
                    STATUS = SelectedOrderStatus.showKey

                }
            };
            return cak;
        }


        /// <summary>
        /// The first three steps undo the busy state of a running query and run before anything
        /// that reads the reply.
        /// </summary>
        public void GetResult(FMTS_TEQOU data)
        {
            BusyIndicatorVisibility = Visibility.Collapsed;
            QueryBtnEnabled = true;
            timer.Stop();
            // Cleared before the count check, so an empty reply also empties the grid instead of
            // leaving the previous page's rows.
            TerminationApplyItemList.Clear();
            int num = data.TRANSACTIONS.Count;
            // Here the tip title comes from the first merged resource dictionary, not from the
            // application resources as in ValidCodition.
            var appDictionaries = Application.Current.Resources.MergedDictionaries[0];
            if (num <= 0)
            {
                service.RealData.Show(appDictionaries["Tip"].ToString(), "无该查找范围内的成交明细单");
            }
            else
            {
                // TOTALNUM arrives as a string and sizes the pager; for example, "37" becomes
                // UpdatePage(37), and a non-numeric value throws from int.Parse.
                PagingViewModel.UpdatePage(int.Parse(data.TOTALNUM));
                data.TRANSACTIONS.ForEach(item =>
                {
                    // TradeID and APPLYSEQ both receive item.APPLYSEQ. ProductID and
                    // ParentViewModel come from the owning trade view model, not from the reply.
                    ComForwardRfqTerminationItem ComForwardRfqTerminationItem1 = new ComForwardRfqTerminationItem()
                    {
                        ProductID = ParentViewModel.Product,
                        Target = item.MARKET,
                        Price = item.PRICE,
                        TradeNum = item.TRADENUM,
                        APPLYSEQ = item.APPLYSEQ,
                        TradeID = item.APPLYSEQ,
                        ContractID = item.CONTRACTID,
                        TradeDate = item.TRADEDATE,
                        ComCode = item.COMCODE,
                        ComType = item.COMTYPE,
                        TradeDirection = item.DIRECTION,
                        DealtAmt = item.DEALTAMT,
                        SetCCY = item.SETCCY,
                        SetDate = item.SETDATE,
                        PriceDate = item.PRICEDATE,
                        ProdCode = item.PRODCODE,
                        QuoteUnit = item.QUOTEUNIT,
                        PREMATFEE = item.PREMATFEE,
                        PREMATFEECCYCODE = item.PREMATFEECCYCODE,
                        PREMATDATE = item.PREMATDATE,
                        PREMAATEFFECTDATE = item.PREMAATEFFECTDATE,
                        Status = item.STATUS,
                        ParentViewModel = ParentViewModel,
                        ApplyTime = item.APPLYTIME
                    };
                    TerminationApplyItemList.Add(ComForwardRfqTerminationItem1);
                });
            }
        }

        /// <summary>
        /// Resets the settlement and pricing date filters and empties the rows; the application
        /// dates and the status selection keep their values. The timer is stopped only if one
        /// exists.
        /// </summary>
        public void Clear()
        {
            SetDateStart = null;
            SetDateEnd = null;
            PriceDateStart = null;
            PriceDateEnd = null;
            TerminationApplyItemList.Clear();
            if (timer.NotNull())
            {
                this.timer.Stop();
            }
        }
    }
}
