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
    public class ComForwardRfqViewModel : ComRfqViewModelBase, IDataErrorInfo
    {
        public ComForwardRfqViewModel(ObservableCollection<string> targetList,
            ObservableCollection<Commodity> productList, string productid
            , DistributeDataServiceBase quoteDs, ComTradeViewModelBase parentViewModel)
        {
            // The lists are copied, so later changes here do not alter the caller's collections.
            TargetList = new ObservableCollection<string>(targetList);
            TotalProductList = new ObservableCollection<Commodity>(productList);
          
            ProductID = productid;
            SelectTargetCommand = new BasicCommand<object>(SelectTargetChanged);
            SelectProductCommand = new BasicCommand<object>(SelectProductChanged);
            SendRfqCommand = new BasicCommand<object>(SendRfq, (obj) => CanSendRfq());
            NumChangedCommand = new BasicCommand<object>(NumChanged);
            SendDealCommand = new BasicCommand<object>(SendDealt);
            SendRejectCommand = new BasicCommand<object>(SendReject);
            QuoteDs = quoteDs;
            dataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            ParentViewModel = parentViewModel;
            AuthCommand=new BasicCommand<object>(Auth);
            // The trade mode is fixed at "2" for this view model.
            TrdMode = "2";
        }

        protected override void ClearProductInfo()
        {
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
            // Cal is cleared twice; DayRuleCollection is emptied in place rather than replaced.
            Cal = null;
            DayRuleCollection.Clear();
            Cal = null;
            TradeNum = "";
            DealtAmt = null;
        }

        public override void GetProductInfo(FMTS_PDQOU pdqou)
        {
            // Only status "1" fills the fields; any other status leaves the previous values
            // untouched and shows the error code and message.
            if (pdqou.TS == "1")
            {
                #region 根据产品不同填充相应字段
                SetCCY = pdqou.SETCCY;
                TradeDate = pdqou.TRADEDATE;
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
                // Among the day rules, the one flagged "0" becomes the default selection; if none
                // is flagged, the selection stays null and CanSendRfq blocks sending.
                SelectedDayRule = pdqou.DAYRULES.Where(dayrule => dayrule.SELECTFLAG == "0").FirstOrDefault();
                Cal = pdqou.CAL;
                DayRuleCollection = new ObservableCollection<DAYRULE>(pdqou.DAYRULES);
                #endregion
            }
            else
            {
                string error = ProdConverterHandler.GetProductName(ParentViewModel.PlugInInfoModel.Product);
                service.RealData.Show(dic["Tip"].ToString(), error + "获取产品信息失败:错误代码" + pdqou.ERRCODE + "错误信息" + pdqou.ERRMSG);
            }
        }

        protected override void SendRfq(object param)
        {
            //判断交易数量
            if (TradeNum=="0")
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "交易数量不能为0");
                return;
            }
            // Settlement date must come after the pricing date, and pricing after the trade date;
            // the first failing rule stops the request before a client ID is generated.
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
            // A new client ID per request ties the outgoing message, the list row and the later
            // deal or reject to this quote.
            ClientID = ReqIDGen.GenReqID();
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
            // The confirm button is disabled only after the request is handed off, so a second
            // request cannot be sent for the same quote.
            QuoteDs.SendRfqRequest(msg);
            IsBtnConfirmEnable = false;
            ComRfqItemBase rfqItem = new ComForwardRfqItem()
            {
                Target = SelectedTarget,
                ClientID = ClientID,
                ComCode = ComCode,
                ComType = ComType,
               
                ContractID = "",
                DealtAmt = DealtAmt.ToString(),
                OrderStatus = "询价申请中",

                ProdCode = SelectedProduct.Name,
                QuoteUnit = QuoteUnit,
                CcyUnit = CcyUnit,
                SetCCY = SetCCY,
                Tenor = Tenor,
                TradeDate = TradeDate,
                PriceDate = PriceDate,
                SetDate = SetDate,

                TradeDirection = Side,
                TradeNum = TradeNum,
            };
            rfqItem.ComRfqViewModel = this;
            // The row is added to the parent list with status "询价申请中" and a back reference to this
            // view model, so later replies can update it through the list.
            ParentViewModel.ComRfqItemCollection.Add(rfqItem);
            // Registering the request ID routes the server reply back to the parent view model.
            dataManager.SaveReqID(msg.PUBLIC.REQID, ParentViewModel);
        }



        /// <summary>
        /// obj supplies the operation type; it must not be null because ToString is called on it.
        /// </summary>
        protected override void SendDealt(object obj)
        {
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
            // Deal and reject are both disabled once an answer is sent, so only one reply goes out
            // per price.
            IsBtnDealEnable = false;
            IsBtnRejectEnable = false;
            dataManager.SaveReqID(ccin.PUBLIC.REQID, ParentViewModel);
            // The row is looked up by ClientID; if it was already removed, only the flashing stop
            // is skipped.
            var rfqRow = ParentViewModel.ComRfqItemCollection.Where(item => item.ClientID == ClientID).FirstOrDefault();
            if (rfqRow.NotNull())
            {
                rfqRow.Flash = false;
            }
        }

        private void SendReject(object obj)
        {
            FMTS_CODIN ccin = new FMTS_CODIN
            {
                PUBLIC = Util.GetCommonIn(ClientID),
                PRIVATE = new FMTS_CODIN_PRIVATE
                {
                    PRODUCTID = ProductID,
                    OPERTYPE = obj.ToString()
                }
            };

            // A reject is sent only while connected; when offline nothing happens and the buttons
            // stay enabled.
            if (QuoteDs.State.ISCONNECTED)
            {
                QuoteDs.SendDealRequest(ccin);
                IsBtnDealEnable = false;
                IsBtnRejectEnable = false;
                var rfqrow = ParentViewModel.ComRfqItemCollection.Where(item => item.ClientID == ClientID).FirstOrDefault();
                if (rfqrow.NotNull())
                {
                    rfqrow.Flash = false;
                    // A rejected quote is dropped from the list and its timer stopped, unlike an
                    // accepted deal, which stays listed.
                    ParentViewModel.ComRfqItemCollection.Remove(rfqrow);
                    TerminateTimer();
                }
                string content = string.Format(ProdConverterHandler.GetProductName(ParentViewModel.PlugInInfoModel.Product) + "询价单号{0}：产品名称{1},商品名称{2},商品类型{3},期限{4},交易日{5},定价日{6}，结算日{7},买卖方向{8},交易数量（手）{9},交易数量{10}{11},价格{12}{13},结算币种{14},已拒绝该笔询价"
         , TradeID, SelectedProduct.Name, ComCode, ComType, Tenor, TradeDate, PriceDate, SetDate, SideConverterHandler.ConverterSide(Side), TradeNum, DealtAmt, QuoteUnit, Price, CcyUnit, SetCCY);
                service.RealData.Show(dic["Tip"].ToString(), content);
                LogHelper.GetSystemLogger().Info(content);
            }
        }

        protected override void NumChanged(object obj)
        {
            // Amount is recomputed only when both quantity and ratio are present; if either is
            // empty the previous DealtAmt is kept unchanged.
            if (TradeNum.NotNullAndEmpty() && TradeRatio.NotNullAndEmpty())
            {
                decimal? amt;
                try
                {
                    // Quantity times reference ratio, e.g. TradeNum "3" and TradeRatio "10" give
                    // DealtAmt 30. A quantity typed with thousands separators such as "1,000"
                    // makes decimal.Parse throw, so DealtAmt becomes null, while SendRfq strips
                    // commas only when building TRADENUM.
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

        public override void GetPrice(FMTS_CRFDT msg)
        {
            Price = msg.RATE;
            MarketTime = msg.MARKETTIME;
            ConfirmVisibility = Visibility.Collapsed;
            // Receiving a price swaps the confirm area for the deal area and enables accept and
            // reject.
            DealVisibility = Visibility.Visible;
            IsBtnDealEnable = true;
            IsBtnRejectEnable = true;
            TradeID = msg.TRADEID;
            // MarketTime must parse as a long; a non-numeric value throws before the countdown
            // starts.
            Begin(long.Parse(MarketTime));
        }

        protected override bool CanSendRfq()
        {
            return SelectedProduct.NotNull() && SetCCY.NotNullAndEmpty() && TradeDate.NotNullAndEmpty()
                && PriceDate.NotNullAndEmpty() &&
               SetDate.NotNullAndEmpty() && TradeNum.NotNullAndEmpty()
               && QuoteUnit.NotNullAndEmpty() && Cal.NotNull() && TradeRatio.NotNullAndEmpty() && SelectedDayRule.NotNull()
               && ComCode.NotNullAndEmpty() && ComType.NotNullAndEmpty() && QuoteCCY.NotNullAndEmpty() && QuoteUnit.NotNullAndEmpty();

        }

        public void Auth(object param)
        {
            var args = new TradeViewModelArgs { TradeId = TradeID, TradeViewModel = ParentViewModel };
            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(args);
        }

        public override void SaveReqID(string reqid)
        {
            dataManager.SaveReqID(reqid, ParentViewModel);
        }

        /// <summary>
        /// No object-level error is reported; validation is per property through the indexer.
        /// </summary>
        public string Error
        {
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
                        // A null note is accepted; only notes longer than 128 characters are
                        // flagged, and every other column is always valid.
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
