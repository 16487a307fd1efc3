/*
 * View model for a commodity forward RFQ (request-for-quote) window. The constructor copies the
 * target and product lists, wires the UI commands and fixes TrdMode to "2". GetProductInfo fills
 * the product fields from a product query reply, and ClearProductInfo blanks them again.
 * NumChanged derives the dealt amount from the entered quantity and the trade ratio. The
 * IDataErrorInfo members check only the length of the trade note.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.StatusBar;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// Implements IDataErrorInfo so that a view bound to Note can show the length error produced by
    /// the indexer below.
    /// </summary>
    public class ComForwardRfqViewModel : ComRfqViewModelBase, IDataErrorInfo
    {
        public ComForwardRfqViewModel(ObservableCollection<string> targetList,
            ObservableCollection<Commodity> productList, string productid
            , DistributeDataServiceBase quoteDs, ComTradeViewModelBase parentViewModel)
        {
            // Both lists are copied into new collections, so adding or removing items here leaves
            // the caller's collections unchanged.
            TargetList = new ObservableCollection<string>(targetList);
            TotalProductList = new ObservableCollection<Commodity>(productList);
          
            ProductID = productid;
            SelectTargetCommand = new BasicCommand<object>(SelectTargetChanged);
            SelectProductCommand = new BasicCommand<object>(SelectProductChanged);
            // SendRfq is enabled only while CanSendRfq returns true, which is checked on each
            // can-execute query.
            SendRfqCommand = new BasicCommand<object>(SendRfq, (obj) => CanSendRfq());
            NumChangedCommand = new BasicCommand<object>(NumChanged);
            SendDealCommand = new BasicCommand<object>(SendDealt);
            SendRejectCommand = new BasicCommand<object>(SendReject);
            QuoteDs = quoteDs;
            // The trade data manager is looked up for the current AppDomain; SaveReqID hands
            // request IDs to it.
            dataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            ParentViewModel = parentViewModel;
            AuthCommand=new BasicCommand<object>(Auth);
            TrdMode = "2";
        }

        protected override void ClearProductInfo()
        {
            // Blanks every field that GetProductInfo fills, plus the entered quantity and the
            // derived dealt amount.
            SetCCY = "";
            TradeDate = "";
            PriceDate = "";
            MMTAPriceDate = "";
            MMTASetDate = "";
            MMTATradeDate = "";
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
        }

        public override void GetProductInfo(FMTS_PDQOU pdqou)
        {
            // TS of "1" means the reply carries product data. Any other value is reported through
            // ERRCODE and ERRMSG instead.
            if (pdqou.TS == "1")
            {
                #region 根据产品不同填充相应字段
                SetCCY = pdqou.SETCCY;
                TradeDate = pdqou.TRADEDATE;
                // The MMTA date fields get the same trade, price and settlement dates as the plain
                // fields.
                MMTATradeDate = pdqou.TRADEDATE;
                PriceDate = pdqou.PRICEDATE;
                MMTAPriceDate = pdqou.PRICEDATE;
                MMTASetDate = pdqou.SETDATE;
                SetDate = pdqou.SETDATE;
                Tenor = pdqou.TENOR; //期限
                TradeRatio = pdqou.TRADERATIO; //参考比例
                ComCode = pdqou.COMCODE; //商品代码                                
                ComType = pdqou.COMTYPE; //商品类型
                QuoteCCY = pdqou.QUOTECCY; //交易货币
                QuoteUnit = pdqou.QUOTEUNIT; //交易单位
                CcyUnit = pdqou.CCYUNIT; //结算/计价货币
                // The default day rule is the first one with SELECTFLAG "0", or null if none is
                // flagged.
                SelectedDayRule = pdqou.DAYRULES.Where(dayrule => dayrule.SELECTFLAG == "0").FirstOrDefault();
                Cal = pdqou.CAL;
                DayRuleCollection = new ObservableCollection<DAYRULE>(pdqou.DAYRULES);
                #endregion
            }
            else
            {
                // The error message begins with the product name, taken from the parent view
                // model's plug-in info.
                string error = ProdConverterHandler.GetProductName(ParentViewModel.PlugInInfoModel.Product);
                service.RealData.Show(dic["Tip"].ToString(), error + "获取产品信息失败:错误代码" + pdqou.ERRCODE + "错误信息" + pdqou.ERRMSG);
            }
        }

        protected override void NumChanged(object obj)
        {
            // If either value is null or empty, DealtAmt keeps its previous value rather than
            // being cleared.
            if (TradeNum.NotNullAndEmpty() && TradeRatio.NotNullAndEmpty())
            {
                decimal? amt;
                try
                {
                    // For example, TradeNum "5" and TradeRatio "1000" give 5000. A parse failure
                    // or an overflow is caught and sets DealtAmt to null.
                    amt = decimal.Parse(TradeNum) * decimal.Parse(TradeRatio);
                    DealtAmt = amt;
                }
                catch (Exception)
                {
                    amt = null;
                    DealtAmt = amt;
                }
            }

        }

        public override void SaveReqID(string reqid)
        {
            // Pairs the request ID with the parent view model in the trade data manager.
            dataManager.SaveReqID(reqid, ParentViewModel);
        }

        public string Error
        {
            // Returns null, so no object-level error is ever reported.
            get { return null; }
        }

        /// <summary>
        /// 交易备注的验证
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                switch (columnName)
                {
                    case "Note":
                        // A null note, or one of at most 128 characters, gives an empty string,
                        // which means valid. Every column other than Note is always valid.
                        if (Note != null && Note.Length > 128)
                        {
                            result = "交易附言长度不能超过128.";
                        }
                        break;
                }
                return result;
            }
        }
    }
}
