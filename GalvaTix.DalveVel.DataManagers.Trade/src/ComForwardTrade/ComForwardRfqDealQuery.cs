/*
 * Backs the deal query screen. It keeps pricing, settlement and deal-date filters plus a trade
 * mode, validates them, builds an FMTS_CTQIN request, and loads FMTS_CTQOU replies into
 * DealItemCollection as ComDealItem rows. Deal dates start as today's date, so a fresh or cleared
 * screen asks for today's deals unless the user changes the range. Results arrive either through
 * GetResult or through the UpdateData override, and both take the same steps: stop the timer,
 * clear rows, hide the busy indicator, re-enable the query button, then add one row per
 * transaction.
 */
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Interface;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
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
    /// 同业做市 成交界面查询Viewmodel类
    /// </summary>
    public class ComForwardRfqDealQuery : QueryBaseViewModel, IQuery<FMTS_CTQOU>
    {
        /// <summary>
        /// 定价日 开始
        /// </summary>
        string priceDateStart;

        /// <summary>
        /// 定价日 结束
        /// </summary>
        string priceDateEnd;

        /// <summary>
        /// 结算日 开始
        /// </summary>
        string setDateStart;

        /// <summary>
        /// 结算日 结束
        /// </summary>
        string setDateEnd;

        /// <summary>
        /// 交易类型（"1":点击成交; "2":询价实时成交; "3":询价挂单；"All":全部）
        /// </summary>
        ComboxItem selectedTrdMode;

        /// <summary>
        /// 成交日 开始
        /// </summary>
        string dealStartDate = DateTime.Now.ToString("yyyy/MM/dd");

        /// <summary>
        /// 成交日 结束
        /// </summary>
        string dealEndDate = DateTime.Now.ToString("yyyy/MM/dd");

        /// <summary>
        /// 交易类型为点击成交，询价实时成交，询价挂单
        /// </summary>
        ObservableCollection<ComboxItem> trdModeList = new ObservableCollection<ComboxItem>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tradeViewModel">ViewModel 顶层ViewModel</param>
        public ComForwardRfqDealQuery(TradeViewModel tradeViewModel)
        {
            // The parent view model is set first. The inherited service field is then looked up
            // from the interaction container, taking the first registered IShowTipService.
            this.ParentViewModel = tradeViewModel;
            this.FileName = "同业做市成交明细";
            this.service = InteractionServiceContainer
                                                                .Instance
                                                                .GetInteractionServices<IShowTipService>().FirstOrDefault();
            // Replacing the empty field-initialised list with a new instance passes the setter's
            // != check, so SelectedTrdMode becomes "All". The showKey values "1" to "3" are what
            // TRDMODE carries.
            this.TrdModeList = new ObservableCollection<ComboxItem>
                                   {
                                        new ComboxItem{showKey="All",showName="全部"},
                                        new ComboxItem{showKey="1",showName="点击成交"},
                                        new ComboxItem{showKey="2",showName="询价实时成交"},
                                        new ComboxItem{showKey="3",showName="询价挂单"}
                                   };
        }

        /// <summary>
        /// 定价日 开始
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
        /// 定价日 结束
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
        /// 结算日 开始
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
        /// 结算日 结束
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
        /// 成交日 开始
        /// </summary>
        public string DealStartDate
        {
            get { return this.dealStartDate; }
            set
            {
                // String != compares text, so setting the same day again raises no notification.
                // The stored text must stay parseable by DateTime.Parse for ValidCodition and
                // GenQueryRequest.
                if (value != this.dealStartDate)
                {
                    this.dealStartDate = value;
                    this.OnPropertyChanged("DealStartDate");
                }
            }
        }

        /// <summary>
        /// 成交日 结束
        /// </summary>
        public string DealEndDate
        {
            get { return this.dealEndDate; }
            set
            {
                if (value != this.dealEndDate)
                {
                    this.dealEndDate = value;
                    this.OnPropertyChanged("DealEndDate");
                }
            }
        }

        /// <summary>
        /// 交易类型为点击成交，询价实时成交，询价挂单
        /// </summary>
        public ObservableCollection<ComboxItem> TrdModeList
        {
            get { return this.trdModeList; }
            set
            {
                if (value != this.trdModeList)
                {
                    this.trdModeList = value;
                    this.OnPropertyChanged("TrdModeList");
                    // PropertyChanged for the list fires before the first entry is selected. A
                    // null or empty list leaves the old selection, which GenQueryRequest still
                    // sends.
                    if (this.TrdModeList.NotNull() && this.TrdModeList.Count > 0)
                    {
                        this.SelectedTrdMode = this.TrdModeList[0];
                    }
                }
            }
        }

        /// <summary>
        /// 所选的交易类型
        /// </summary>
        public ComboxItem SelectedTrdMode
        {
            get { return this.selectedTrdMode; }
            set
            {
                if (value != this.selectedTrdMode)
                {
                    this.selectedTrdMode = value;
                    this.OnPropertyChanged("SelectedTrdMode");
                }
            }
        }

        /// <summary>
        /// 查询条件验证
        /// </summary>
        /// <returns>bool 验证通过-true；不通过-false</returns>
        public override bool ValidCodition()
        {
            // Each pair is checked only when both bounds are set, equal bounds pass, and the first
            // inverted pair stops the check with one alert. Because the deal dates default to
            // today, that pair is checked unless the user blanks one bound.
            if (PriceDateStart.NotNullAndEmpty() && PriceDateEnd.NotNullAndEmpty())
            {
                if (DateTime.Parse(PriceDateStart) > DateTime.Parse(PriceDateEnd))
                {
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
            if (DealStartDate.NotNullAndEmpty() && DealEndDate.NotNullAndEmpty())
            {
                // An unreadable date makes DateTime.Parse throw FormatException instead of showing
                // the alert.
                if (DateTime.Parse(DealStartDate) > DateTime.Parse(DealEndDate))
                {
                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "成交结束日期必须大于等于成交开始日期");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 生成查询报文
        /// </summary>
        /// <returns>查询报文</returns>
        public override PagedQueryRequest GenQueryRequest()
        {
            // Dates are normalised to yyyyMMdd, and unset ones become empty strings. The deal
            // range goes out as STARTDATE and ENDDATE. TRDMODE takes the selected mode's showKey,
            // so SelectedTrdMode must be non-null.
            FMTS_CTQIN queryData = new FMTS_CTQIN()
            {
                PagedQueryPrivate = new FMTS_CTQIN_PRIVATE
                 {
                     PRICESTARTDATE = PriceDateStart.NotNullAndEmpty() ? DateTime.Parse(PriceDateStart).ToString("yyyyMMdd") : "",
                     PRICEENDDATE = PriceDateEnd.NotNullAndEmpty() ? DateTime.Parse(PriceDateEnd).ToString("yyyyMMdd") : "",

                     SETSTARTDATE = SetDateStart.NotNullAndEmpty() ? DateTime.Parse(SetDateStart).ToString("yyyyMMdd") : "",
                     SETENDDATE = SetDateEnd.NotNullAndEmpty() ? DateTime.Parse(SetDateEnd).ToString("yyyyMMdd") : "",

                     STARTDATE = DealStartDate.NotNullAndEmpty() ? DateTime.Parse(DealStartDate).ToString("yyyyMMdd") : "",
                     ENDDATE = DealEndDate.NotNullAndEmpty() ? DateTime.Parse(DealEndDate).ToString("yyyyMMdd") : "",
                     TRDMODE = SelectedTrdMode.showKey
                 }
            };
            return queryData;
        }

        /// <summary>
        /// 获取查询结果
        /// </summary>
        /// <param name="data">查询结果报文</param>
        public void GetResult(FMTS_CTQOU data)
        {
            // Resetting the timer, rows, busy indicator and query button before the count check
            // keeps the screen usable after an empty reply.
            this.timer.Stop();
            this.DealItemCollection.Clear();
            this.BusyIndicatorVisibility = Visibility.Collapsed;
            this.QueryBtnEnabled = true;
            // Unlike the application reply, the rows and the total sit under PRIVATE in this
            // reply.
            int num = data.PRIVATE.TRANSACTIONS.Count;
            ResourceDictionary mr = Application.Current.Resources.MergedDictionaries[0];
            // On an empty reply the tip is shown and the method returns before UpdatePage, leaving
            // the pager's previous total.
            if (num <= 0)
            {
                service.RealData.Show(mr["Tip"].ToString(), "无该查找范围内的成交明细单");
                return;
            }
            // int.Parse needs TOTALNUM to be numeric text; "120", for example, sets the pager's
            // total to 120.
            this.PagingViewModel.UpdatePage(int.Parse(data.PRIVATE.TOTALNUM));

            data.PRIVATE.TRANSACTIONS.ForEach((eachOrder) =>
            {
                // Mapping from the transaction to display fields is done by ComDealItem.Init.
                ComDealItem comDealItem = new ComDealItem();
                comDealItem.Init(eachOrder);
                this.DealItemCollection.Add(comDealItem);
            });
        }

        /// <summary>
        /// 清除查询条件
        /// </summary>
        public void Clear()
        {
            // The '/' in a .NET custom format becomes the current culture's date separator, and
            // DateTime.Parse reads it back under the same culture. Only the deal range, rows and
            // timer are reset here.
            DealStartDate = DateTime.Now.ToString("yyyy/MM/dd");
            DealEndDate = DateTime.Now.ToString("yyyy/MM/dd");
            this.DealItemCollection.Clear();
            if (this.timer.NotNull())
            {
                this.timer.Stop();
            }
        }

        /// <summary>
        /// Override of the base hook that receives a PagedQueryResponse. It takes the same steps as
        /// GetResult, reading PRIVATE from the response.
        /// </summary>
        public override void UpdateData(PagedQueryResponse data)
        {
            this.timer.Stop();
            this.DealItemCollection.Clear();
            this.BusyIndicatorVisibility = Visibility.Collapsed;
            this.QueryBtnEnabled = true;

            int num = data.PRIVATE.TRANSACTIONS.Count;
            ResourceDictionary mr = Application.Current.Resources.MergedDictionaries[0];
            if (num <= 0)
            {
                service.RealData.Show(mr["Tip"].ToString(), "无该查找范围内的成交明细单");
                return;
            }

            data.PRIVATE.TRANSACTIONS.ForEach((eachOrder) =>
            {
                // UpdatePage runs inside the loop with the same TOTALNUM on every pass, so n rows
                // mean n identical calls. The pager ends with the same total GetResult would set.
                this.PagingViewModel.UpdatePage(int.Parse(data.PRIVATE.TOTALNUM));
                ComDealItem comDealItem = new ComDealItem();
                comDealItem.Init(eachOrder);
                this.DealItemCollection.Add(comDealItem);
            });
        }
    }

}
