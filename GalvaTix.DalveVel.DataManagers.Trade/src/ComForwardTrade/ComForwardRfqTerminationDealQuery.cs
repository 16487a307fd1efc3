/*
 * Holds the filters for a paged search of completed early-termination deals, checks them, builds
 * an FMTS_TDQIN request and maps the FMTS_TDQOU reply into DealItemList. Unlike the application
 * search, it has no status filter, and its trade-date range starts at today's date, which Clear
 * restores. The flow is ValidCodition, then GenQueryRequest, then GetResult when the reply
 * arrives. GetResult stops the timer; if the timer fires first, RfqTimer_Elapsed stops it, shows a
 * tip and hides the busy indicator.
 */
using System;
using System.Linq;
using System.Windows;

using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Interface;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    public class ComForwardRfqTerminationDealQuery : QueryBaseViewModel, IQuery<FMTS_TDQOU>
    {
        /// <summary>
        /// Assigned in the constructor; GetResult needs it to report an empty result.
        /// </summary>
        public CrossDomainData<IShowTipService> service;

        /// <summary>
        /// Both trade dates default to today in yyyy/MM/dd form, so an untouched search sends a
        /// one-day range with identical start and end; Clear restores the same values.
        /// </summary>
        private string dealStartDate = DateTime.Now.ToString("yyyy/MM/dd");

        private string dealEndDate = DateTime.Now.ToString("yyyy/MM/dd");
        /// <summary>
        /// Price and settlement filters start null and are sent as empty strings unless filled.
        /// </summary>
        private string priceDateStart;
        private string priceDateEnd;
        private string setDateStart;
        private string setDateEnd;
        public string DealStartDate
        {
            get { return dealStartDate; }
            set
            {
                if (value != dealStartDate)
                {
                    dealStartDate = value;
                    OnPropertyChanged("DealStartDate");
                }
            }
        }

        public string DealEndDate
        {
            get { return dealEndDate; }
            set
            {
                if (value != dealEndDate)
                {
                    dealEndDate = value;
                    OnPropertyChanged("DealEndDate");
                }
            }
        }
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
        public ComForwardRfqTerminationDealQuery(TradeViewModel tradeViewModel)
        {
            FileName = "同业做市提前终止成交明细";
            ParentViewModel = tradeViewModel;
            service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
        }
        /// <summary>
        /// Shows a tip and returns false for the first reversed range, checking trade, price and
        /// settlement dates in that order. A range with one blank end passes, and so do equal
        /// dates. Unparseable text throws from DateTime.Parse instead of producing a tip.
        /// </summary>
        public override bool ValidCodition()
        {
            if (DealStartDate.NotNullAndEmpty() == true)
            {
                // The && short-circuits, so DealEndDate is parsed only when it is non-empty.
                if (DealEndDate.NotNullAndEmpty() && (DateTime.Parse(DealEndDate) < DateTime.Parse(DealStartDate)))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "成交开始日期不能大于成交结束日期");
                    return false;
                }
            }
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
            return true;
        }
        /// <summary>
        /// Every non-empty date, whatever form it was typed in, is re-emitted as yyyyMMdd, and
        /// blank ones become empty strings. No status field is sent.
        /// </summary>
        public override PagedQueryRequest GenQueryRequest()
        {
            var dak = new FMTS_TDQIN()
            {
                PagedQueryPrivate = new FMTS_TDQIN_PRIVATE()
                {
                    PRICESTARTDATE = PriceDateStart.NotNullAndEmpty() ? DateTime.Parse(PriceDateStart).ToString("yyyyMMdd") : "",
                    PRICEENDDATE = PriceDateEnd.NotNullAndEmpty() ? DateTime.Parse(PriceDateEnd).ToString("yyyyMMdd") : "",
                    SETSTARTDATE = SetDateStart.NotNullAndEmpty() ? DateTime.Parse(SetDateStart).ToString("yyyyMMdd") : "",
                    SETENDDATE = SetDateEnd.NotNullAndEmpty() ? DateTime.Parse(SetDateEnd).ToString("yyyyMMdd") : "",
                    TRADESTARTDATE = DealStartDate.NotNullAndEmpty() ? DateTime.Parse(DealStartDate).ToString("yyyyMMdd") : "",
                    TRADEENDDATE = DealEndDate.NotNullAndEmpty() ? DateTime.Parse(DealEndDate).ToString("yyyyMMdd") : "",
                    
                }
            };
            return dak;
        }

        /// <summary>
        /// Like the application query, it first hides the busy indicator, re-enables the query
        /// button and stops the timer. It then sizes the pager from TOTALNUM with int.Parse and
        /// adds one row per transaction.
        /// </summary>
        public void GetResult(FMTS_TDQOU data)
        {
            BusyIndicatorVisibility = Visibility.Collapsed;
            QueryBtnEnabled = true;
            timer.Stop();
            int num = data.TRANSACTIONS.Count;
            var appDictionaries = Application.Current.Resources.MergedDictionaries[0];
            if (num <= 0)
            {
                service.RealData.Show(appDictionaries["Tip"].ToString(), "无该查找范围内的成交明细单");
            }
            else
            {
                PagingViewModel.UpdatePage(int.Parse(data.TOTALNUM));
                // Rows are appended to DealItemList, which Clear empties.
                data.TRANSACTIONS.ForEach(item =>
                {
                    // These rows carry CcyUnit, PROFIT from CLR_PROFIT and TERMINATIONTRADETIME
                    // from DEALTIME, but no ProductID, Status or ParentViewModel. TradeID repeats
                    // APPLYSEQ.
                    ComForwardRfqTerminationItem ComForwardRfqTerminationItem1 = new ComForwardRfqTerminationItem()
                    {
                        Target = item.MARKET,
                        Price = item.PRICE,
                        TradeNum = item.TRADENUM,
                        APPLYSEQ = item.APPLYSEQ,
                        TradeID = item.APPLYSEQ,
                        ContractID = item.CONTRACTID,
                        TradeDate =item.TRADEDATE,
                        ComCode = item.COMCODE,
                        ComType = item.COMTYPE,
                        TradeDirection = item.DIRECTION,
                        DealtAmt = item.DEALTAMT,
                        SetCCY = item.SETCCY,
                        SetDate = item.SETDATE,
                        PriceDate = item.PRICEDATE,
                        ProdCode = item.PRODCODE,
                        QuoteUnit = item.QUOTEUNIT,
                        CcyUnit = item.CCYUNIT,
                        PREMATFEE= item.PREMATFEE,
                        PROFIT = item.CLR_PROFIT,
                        PREMATDATE = item.PREMATDATE,
                        PREMATFEECCYCODE = item.PREMATFEECCYCODE,
                        PREMAATEFFECTDATE=item.PREMAATEFFECTDATE,
                        TERMINATIONTRADETIME = item.DEALTIME,
                    };
                    DealItemList.Add(ComForwardRfqTerminationItem1);
                });
            }
        }


        /// <summary>
        /// A System.Timers handler can run off the UI thread, so the dialog is marshalled with
        /// Dispatcher.Invoke. Invoke is synchronous, so the busy indicator is hidden only after the
        /// delegate returns. The message text is the LangKey_View108 resource.
        /// </summary>
        public void RfqTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.timer.Stop();
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), Application.Current.Resources["LangKey_View108"].ToString());
            }));
            this.BusyIndicatorVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Restores both trade dates to today and empties the rows; the price and settlement
        /// filters keep their values. The timer is stopped only when it exists.
        /// </summary>
        public void Clear()
        {
            DealStartDate = System.DateTime.Now.ToString("yyyy/MM/dd");
            DealEndDate = System.DateTime.Now.ToString("yyyy/MM/dd"); ;
            DealItemList.Clear();
            if (timer.NotNull())
            {
                this.timer.Stop();
            }
        }
    }
}
