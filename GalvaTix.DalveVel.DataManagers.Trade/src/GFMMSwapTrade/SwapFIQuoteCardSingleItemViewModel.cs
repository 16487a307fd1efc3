/*
 * Drives one FX swap quote card from its value-date request to its trade result. SubscribeQuote
 * sends a value-date request, and GetValou checks the returned dates before SendSubin subscribes.
 * GetSubou then builds the spot, near and far tenor quote models from the subscription reply, and
 * RefreshPrice recomputes near and far all-in rates and the card's swap points on each price push.
 * Order and GenerateCAGIN turn those figures into an order, and Deal shows the outcome;
 * UnsubcribeQuote, ConfirmResponse and the error paths return the card to its starting state
 * through Init. SubscribeQuote, RefreshPrice and Order serialize on lockObj, and every reply is
 * routed back by the id this card registers with DM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.Framework.Core;
using System.Windows;
using log4net;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using System.Globalization;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade
{
    /// <summary>
    /// Single quote card for a two-leg swap. The parent it casts to must be a
    /// SwapFIQuoteCardMultiItemViewModel, and it is attached through InitiateFIQuoteCard.
    /// </summary>
    public class SwapFIQuoteCardSingleItemViewModel : FIQuoteCardSingleItemViewModelBase, IFIQuoteCardSingleItemViewModel
    {
        /// <summary>
        /// Placeholder text shown until GetSubou replaces it with the value date of the spot (TENOR
        /// "0") quote. Init writes the same placeholder back.
        /// </summary>
        private string spotDate = "SPOTDATE";
        /// <summary>
        /// Card-level bid swap point, set by RefreshPrice as (far bid rate − near ask rate) ×
        /// 10^PointDec. GenerateCAGIN sends it as DEALSWAPPOINT on the near-ask side.
        /// </summary>
        private string bidSwapPoint;
        public string BidSwapPoint
        {
            get { return bidSwapPoint; }
            set
            {
                if (value != bidSwapPoint)
                {
                    bidSwapPoint = value;
                    OnPropertyChanged("BidSwapPoint");
                }
            }
        }

        /// <summary>
        /// Card-level ask swap point, set by RefreshPrice as (far ask rate − near bid rate) ×
        /// 10^PointDec. GenerateCAGIN sends it as DEALSWAPPOINT on the near-bid side.
        /// </summary>
        private string askSwapPoint;
        public string AskSwapPoint
        {
            get { return askSwapPoint; }
            set
            {
                if (value != askSwapPoint)
                {
                    askSwapPoint = value;
                    OnPropertyChanged("AskSwapPoint");
                }
            }
        }

        /// <summary>
        /// Countdown shown while a subscription is live. GetSubou starts it with the reply's
        /// QUOTETIME, and Init stops and hides it.
        /// </summary>
        private CounterDown counter;

        public CounterDown Counter
        {
            get { return counter; }
            set
            {
                if (value != counter)
                {
                    counter = value;
                    OnPropertyChanged("Counter");
                }
            }
        }

        private string tenorValue;

        public string TenorValue
        {
            get { return tenorValue; }
            set
            {
                if (value != tenorValue)
                {
                    tenorValue = value;
                    OnPropertyChanged("TenorValue");
                }
            }
        }

        private string tenorValue2;

        public string TenorValue2
        {
            get { return tenorValue2; }
            set
            {
                if (value != tenorValue2)
                {
                    tenorValue2 = value;
                    OnPropertyChanged("TenorValue2");
                }
            }
        }

        //即期起息日
        public string SPOTDATE
        {
            // Holds the spot quote's value date after GetSubou, or the placeholder otherwise.
            get { return spotDate; }
            set { if (value != spotDate) { spotDate = value; OnPropertyChanged("SPOTDATE"); } }
        }

        /// <summary>
        /// Copied from FarTenorQuoteViewModel.AskRate only when the spot, near and far models are
        /// all available. Init clears it to an empty string.
        /// </summary>
        private string farAskRate;
        /// <summary>
        /// 远端卖价
        /// </summary>
        public string FarAskRate
        {
            get { return farAskRate; }
            set
            {
                if (value != farAskRate)
                {
                    farAskRate = value;
                    OnPropertyChanged("FarAskRate");
                }
            }
        }

        private string farBidRate;
        /// <summary>
        /// 远端买价
        /// </summary>
        public string FarBidRate
        {
            get { return farBidRate; }
            set
            {
                if (value != farBidRate)
                {
                    farBidRate = value;
                    OnPropertyChanged("FarBidRate");
                }
            }
        }

        private string nearAskRate;
        /// <summary>
        /// 近端卖价
        /// </summary>
        public string NearAskRate
        {
            get { return nearAskRate; }
            set
            {
                if (value != nearAskRate)
                {
                    nearAskRate = value;
                    OnPropertyChanged("NearAskRate");
                }
            }
        }

        private string nearBidRate;
        /// <summary>
        /// 近端买价
        /// </summary>
        public string NearBidRate
        {
            get { return nearBidRate; }
            set
            {
                if (value != nearBidRate)
                {
                    nearBidRate = value;
                    OnPropertyChanged("NearBidRate");
                }
            }
        }

        /// <summary>
        /// Spot model, always Tenor "0". RefreshPrice prices it from all-in rates, and the near and
        /// far legs are priced off its AskRate and BidRate.
        /// </summary>
        private TenorQuoteViewModel spotTenorQuoteViewModel;
        /// <summary>
        /// Left and right models bracket a near tenor that has no exact quote; their swap points
        /// are interpolated by day count into NearTenorQuoteViewModel.
        /// </summary>
        private TenorQuoteViewModel nearLeftTenorQuoteViewModel;
        private TenorQuoteViewModel nearRightTenorQuoteViewModel;
        /// <summary>
        /// Model for the requested near leg. It comes from an LRFLAG "0" quote, or from a fallback
        /// built out of MMTATenor and VALUEDATE.
        /// </summary>
        private TenorQuoteViewModel nearTenorQuoteViewModel;
        /// <summary>
        /// Far-leg counterparts of the three near fields, filled from JYFLAG "2" entries and
        /// interpolated in the same way.
        /// </summary>
        private TenorQuoteViewModel farLeftTenorQuoteViewModel;
        private TenorQuoteViewModel farRightTenorQuoteViewModel;
        private TenorQuoteViewModel farTenorQuoteViewModel;

        public TenorQuoteViewModel SpotTenorQuoteViewModel
        {
            get { return spotTenorQuoteViewModel; }
            set { if (value != spotTenorQuoteViewModel) { spotTenorQuoteViewModel = value; OnPropertyChanged("SpotTenorQuoteViewModel"); } }
        }
        public TenorQuoteViewModel NearLeftTenorQuoteViewModel
        {
            get { return nearLeftTenorQuoteViewModel; }
            set { if (value != nearLeftTenorQuoteViewModel) { nearLeftTenorQuoteViewModel = value; OnPropertyChanged("NearLeftTenorQuoteViewModel"); } }
        }
        public TenorQuoteViewModel NearRightTenorQuoteViewModel
        {
            get { return nearRightTenorQuoteViewModel; }
            set { if (value != nearRightTenorQuoteViewModel) { nearRightTenorQuoteViewModel = value; OnPropertyChanged("NearRightTenorQuoteViewModel"); } }
        }
        public TenorQuoteViewModel NearTenorQuoteViewModel
        {
            get { return nearTenorQuoteViewModel; }
            set { if (value != nearTenorQuoteViewModel) { nearTenorQuoteViewModel = value; OnPropertyChanged("NearTenorQuoteViewModel"); } }
        }
        public TenorQuoteViewModel FarLeftTenorQuoteViewModel
        {
            get { return farLeftTenorQuoteViewModel; }
            set { if (value != farLeftTenorQuoteViewModel) { farLeftTenorQuoteViewModel = value; OnPropertyChanged("FarLeftTenorQuoteViewModel"); } }
        }
        public TenorQuoteViewModel FarRightTenorQuoteViewModel
        {
            get { return farRightTenorQuoteViewModel; }
            set { if (value != farRightTenorQuoteViewModel) { farRightTenorQuoteViewModel = value; OnPropertyChanged("FarRightTenorQuoteViewModel"); } }
        }
        public TenorQuoteViewModel FarTenorQuoteViewModel
        {
            get { return farTenorQuoteViewModel; }
            set { if (value != farTenorQuoteViewModel) { farTenorQuoteViewModel = value; OnPropertyChanged("FarTenorQuoteViewModel"); } }
        }



        /// <summary>
        /// Counter is created here rather than in Init, because Init calls Counter.Stop and would
        /// otherwise hit a null.
        /// </summary>
        public SwapFIQuoteCardSingleItemViewModel()
        {
            Counter = new CounterDown();

        }
        /// <summary>
        /// Returns the card to its state before subscribing. It is called by InitiateFIQuoteCard,
        /// by UnsubcribeQuote and by the error paths of GetValou and GetSubou. ParentViewModel must
        /// already be set, because many lines write to it.
        /// </summary>
        public override void Init()
        {
            base.Init();
           
            // Buy and sell stay disabled until RefreshPrice has priced spot, near and far
            // together.
            DisableBuy();
            DisableSell();
            IsVolumnEnable = true;
            IsRefreshEnable = false;
            CanSubscribe = true;
            Counter.Stop();
            Counter.CounterVisibility = Visibility.Collapsed;
            WaitingBorderTradeVisibility = Visibility.Collapsed;
            WaitingBorderQuoteVisibility = Visibility.Collapsed;
            WaitingBorderRiskVisibility = Visibility.Collapsed;
            AskDownVisibility = Visibility.Collapsed;
            BidDownVisibility = Visibility.Collapsed;
            AskUpVisibility = Visibility.Collapsed;
            BidUpVisibility = Visibility.Collapsed;
            ParentViewModel.SubscribeVisibility = Visibility.Visible;
            ParentViewModel.SubscribeEnabled = true;
            ParentViewModel.UnsubscribeEnabled = false;
            ParentViewModel.IsVolumnEnable = true;
            ParentViewModel.IsSwitchEnable = false;
            // IsUserCheck is held false while ParentViewModel.IsTradeMode is written, and set back
            // to true afterwards.
            IsUserCheck = false;
            
            ParentViewModel.IsTradeMode = false;
            IsUserCheck = true;
            NoRiskControlVisibility = Visibility.Visible;
            Status = QuoteStatus.INITIATE;
            // With these models null, RefreshPrice skips all leg pricing until the next successful
            // GetSubou rebuilds them. The spot model is null-checked first.
            NearLeftTenorQuoteViewModel = null;
            NearRightTenorQuoteViewModel = null;
            NearTenorQuoteViewModel = null;
            SpotTenorQuoteViewModel = null;
            // Labels written back as placeholders; GetValou and GetSubou overwrite them with real
            // dates.
            SPOTDATE = "SPOTDATE";
            VALUEDATE = "NearTenor";
            BidSwapPoint = "";
            AskSwapPoint = "";
            FarLeftTenorQuoteViewModel = null;
            FarRightTenorQuoteViewModel = null;
            FarTenorQuoteViewModel = null;
            VALUEDATE2 = "FarTenor";
            // Chained assignment clears the trade date on both the card and its parent.
            ParentViewModel.TRADEDATE = TRADEDATE = "";
            ResponseInfoBorderVisibility = Visibility.Collapsed;
            FailedInfoVisi = Visibility.Collapsed;
            SuccessInfoVisi = Visibility.Collapsed;
            FarAskRate = "";
            FarBidRate = "";
            NearAskRate = "";
            NearBidRate = "";
            AskSwapPoint = "";
            BidSwapPoint = "";
            
            // Both flags are cleared so that GetSubou sets them only when a new reply carries an
            // exact (LRFLAG "0") quote for that leg.
            IsNearStandardTenor = IsFarStandardTenor = false;

        }
        
        /// <summary>
        /// Swaps the two button captions depending on IsBaseCCY. This mirrors GenerateCAGIN, which
        /// also chooses near-ask or near-bid pricing from IsBaseCCY together with the side value.
        /// </summary>
        public override void ChangeSide()
        {
            if (IsBaseCCY())
            {
                BuyText = "S/B";
                SellText = "B/S";
            }
            else
            {
                BuyText = "B/S";
                SellText = "S/B";
            }
        }
        /// <summary>
        /// Every tenor model of the current subscription. GetSubou rebuilds it, and RefreshPrice
        /// finds a push's targets by matching Tenor. The spot model can be listed more than once,
        /// since GetSubou adds it again when a TENOR "0" quote arrives.
        /// </summary>
        public List<TenorQuoteViewModel> TenorQuoteList = new List<TenorQuoteViewModel>();

        /// <summary>
        /// True when the subscription reply gave an exact quote for that leg, so RefreshPrice uses
        /// GetStandardSwapPoint. When false, it interpolates between the left and right models.
        /// </summary>
        public bool IsNearStandardTenor = false;
        public bool IsFarStandardTenor = false;
        /// <summary>
        /// Business type from the value-date reply, passed on in the subscription request.
        /// </summary>
        public string BusiType = "";

        /// <summary>
        /// Re-enables switching, cancels the subscription if one is live, then removes this card
        /// from the parent.
        /// </summary>
        public override void ConfirmResponse(object param)
        {
            ParentViewModel.IsSwitchEnable = true;
            UnsubcribeQuote();
            ParentViewModel.Remove();
        }

        /// <summary>
        /// Hides only the response panel. Status and the subscription stay unchanged.
        /// </summary>
        public override void Refuse(object param)
        {
            ResponseInfoBorderVisibility = Visibility.Collapsed;            
        }

        /// <summary>
        /// 聚焦时被触发
        /// </summary>
        public override void Refresh(object param)
        {
        }

        

        /// <summary>
        /// Builds a request from the current card fields. STATUS is "TRADEMODE" or "QUOTEMODE"
        /// depending on the flag, and REQID is a fresh ReqIDGen id rather than QuoteReqID.
        /// </summary>
        public override FMTS_CLIIN GenerateCLIIN(bool IsTradeMode)
        {
            FMTS_CLIIN cliin = new FMTS_CLIIN()
            {
                PRIVATE = new FMTS_CLIIN_PRIVATE()
                {
                    CURRPAIR = CurrencyPair,
                    DEALCCY = Currency,
                    PRODUCTID = Prod,
                    RISKID = RISKID,
                    SUBSCRIBEID = SubscribeID,
                    TENOR = MMTATenor,
                    TRADEDATE = TRADEDATE,
                    VALUEDATE = VALUEDATE,
                    TENOR2 = MMTATenor2,
                    VALUEDATE2 = VALUEDATE2,
                    STATUS = IsTradeMode ? TradeMode.TRADEMODE.ToString() : TradeMode.QUOTEMODE.ToString()
                },
                PUBLIC = new FMTS_CLIIN_PUBLIC()
                {
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    REQID = ReqIDGen.GenReqID(),
                    QURUSERBRANCH = Branch,
                    REQTIME = DateTime.Now.ToString()
                }
            };
            return cliin;
        }

        /// <summary>
        /// First step of the subscription flow: lock the inputs, show the waiting panel and send
        /// the value-date request. The card is registered under QuoteReqID after GenerateVALIN has
        /// run, because GenerateVALIN renews that id, so GetValou's reply routes back here.
        /// </summary>
        public override void SubscribeQuote()
        {
            lock (lockObj)
            {
                CanSubscribe = false;
                WaitingBorderQuoteVisibility = Visibility.Visible;
                SuccessInfoVisi = Visibility.Collapsed;
                FailedInfoVisi = Visibility.Collapsed;
                ParentViewModel.IsVolumnEnable = false;
                IsVolumnEnable = false;
                ParentViewModel.SubscribeEnabled = false;
                ParentViewModel.SubscribeVisibility = Visibility.Collapsed;
                FMTS_VALIN valin = GenerateVALIN();
                QuoteDs.SendRequestForVauleTradeDate(valin);
                DM.SaveSingleItemReq(QuoteReqID, this);
            }
        }

        /// <summary>
        /// Tenor type "1" sends the selected tenor key and an empty date. Type "2" sends the chosen
        /// date, parsed with DateTime.Parse and reformatted as yyyyMMdd, with an empty tenor. Any
        /// other type leaves both empty. Each leg is decided on its own, so the near leg can be a
        /// tenor and the far leg a date.
        /// </summary>
        private FMTS_VALIN GenerateVALIN()
        {
            FMTS_VALIN valin = new FMTS_VALIN()
            {
                PUBLIC = new FMTS_VALIN_PUBLIC()
                {
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQID = NewQuoteReqID()
                },
                PRIVATE = new FMTS_VALIN_PRIVATE()
                {
                    PROD = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                    CURRPAIR = CurrencyPair,
                    TENOR = ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType == "1" ? ParentViewModel.SelectedTenor.showKey : string.Empty,
                    TENOR2 = ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType2 == "1" ? ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).SelectedTenor2.showKey : string.Empty,
                    VALUEDATE = ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType == "2" ? DateTime.Parse(((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).NearTenor).ToString("yyyyMMdd") : string.Empty,
                    VALUEDATE2 = ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType2 == "2" ? DateTime.Parse(((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).FarTenor).ToString("yyyyMMdd") : string.Empty,
                    DEALTYPE = TradeMode.QUOTEMODE
                }
            };
            return valin;
        }

        /// <summary>
        /// Value-date reply handler. When TS is "1" it also checks the dates locally, and it either
        /// resets the card with a tip or stores the dates and tenors and sends the subscription.
        /// </summary>
        public void GetValou(FMTS_VALOU valou)
        {
            //交易日分布检查
            if ("1".Equals(valou.PUBLIC.TS))
            {
                // The near value date must be strictly earlier than the far one, so equal dates
                // also fail. On failure, TS is rewritten to "-1" so the reply drops into the error
                // branch below.
                if (DateTime.ParseExact(valou.PUBLIC.VALUEDATE, "yyyyMMdd", new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces) >= DateTime.ParseExact(valou.PUBLIC.VALUEDATE2, "yyyyMMdd", new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces))
                {
                    valou.PUBLIC.ERRCODE = "1";
                    valou.PUBLIC.ERRMSG = string.Format("远端起息日{1}必须大于近端起息日{0}", valou.PUBLIC.VALUEDATE, valou.PUBLIC.VALUEDATE2);
                    valou.PUBLIC.TS = "-1";
                }
                // The near value date may equal the deal date but not precede it. If both checks
                // fail, this message replaces the first one.
                if (DateTime.ParseExact(valou.PUBLIC.VALUEDATE, "yyyyMMdd", new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces) < DateTime.ParseExact(valou.PUBLIC.DEALDATE, "yyyyMMdd", new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces))
                {
                    valou.PUBLIC.ERRCODE = "1";
                    valou.PUBLIC.ERRMSG = string.Format("近端起息日{1}必须大于等于交易日{0}", valou.PUBLIC.DEALDATE, valou.PUBLIC.VALUEDATE);
                    valou.PUBLIC.TS = "-1";
                }
            }
            // Failure path: report, let the parent refresh its own state, then Init. The else-if
            // below is reached only when TS is "1".
            if (!"1".Equals(valou.PUBLIC.TS))
            {
                WaitingBorderQuoteVisibility = Visibility.Collapsed;
                CrossDomainData<IShowTipService> data2 = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
                IShowTipService service = data2.RealData;
                service.Show(dic["Tip"].ToString(), valou.PUBLIC.REQID + "起息日获取异常：错误代码" + valou.PUBLIC.ERRCODE + "错误信息" + valou.PUBLIC.ERRMSG);
                ParentViewModel.IsVolumnEnable = true;
                ParentViewModel.GetSubou();
                Init();
                ILog systemLog = LogHelper.GetSystemLogger();
                systemLog.Info(valou.PUBLIC.REQID + "起息日获取异常：错误代码" + valou.PUBLIC.ERRCODE + "错误信息" + valou.PUBLIC.ERRMSG);
            }
            else if (valou.PUBLIC.TS == "1")
            {
                // These stored values feed GenerateSUBIN, the fallback tenor models in GetSubou
                // and later the order in GenerateCAGIN.
                VALUEDATE = valou.PUBLIC.VALUEDATE;
                VALUEDATE2 = valou.PUBLIC.VALUEDATE2;
                TRADEDATE = valou.PUBLIC.DEALDATE;
                ParentViewModel.TRADEDATE = valou.PUBLIC.DEALDATE;
                MMTATenor = valou.PUBLIC.TENOR;
                MMTATenor2 = valou.PUBLIC.TENOR2;
                BusiType = valou.PUBLIC.BUSITYPE;
                SendSubin();
            }
        }

        /// <summary>
        /// Builds and sends the subscription, then registers the card under the QuoteReqID renewed
        /// inside GenerateSUBIN, so GetSubou's reply routes back here.
        /// </summary>
        private void SendSubin()
        {
            FMTS_SUBIN subin = GenerateSUBIN();
            quoteDs.SubscribeQuote(subin);
            DM.SaveSingleItemReq(QuoteReqID, this);
        }


        /// <summary>
        /// NewQuoteReqID runs before QuoteReqID is read for REQID. DEALAMT strips thousands
        /// separators and round-trips through double, e.g. "1,000,000.50" becomes "1000000.5". An
        /// empty Volumn throws in double.Parse.
        /// </summary>
        public FMTS_SUBIN GenerateSUBIN()
        {
            NewQuoteReqID();
            FMTS_SUBIN subin = new FMTS_SUBIN()
            {
                PUBLIC = new SUBIN_PUBLIC()
                {
                    REQID = QuoteReqID,
                    REQTIME = DateTime.Now.ToString(),
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = this.branch
                },
                PRIVATE = new SUBIN_PRIVATE()
                {
                    CURRPAIR = CurrencyPair,
                    DEALAMT = double.Parse(Volumn.Replace(",", "")).ToString(),
                    DEALCCY = Currency,
                    PRODUCTID = Prod,
                    TENOR = MMTATenor,
                    BUSITYPE = BusiType,

                    TRADEDATE = TRADEDATE,
                    VALUEDATE = VALUEDATE,
                    TENOR2 = MMTATenor2,
                    VALUEDATE2 = VALUEDATE2,
                }
            };
            return subin;
        }
        /// <summary>
        /// Subscription reply. On failure it reports and resets. On success it records the
        /// SubscribeID, builds the decimal formats, rebuilds TenorQuoteList and the spot, near and
        /// far models, copies point margins onto them, and starts the countdown.
        /// </summary>
        public override void GetSubou(FMTS_SUBOU msg)
        {
            ResourceDictionary rd = Application.Current.Resources.MergedDictionaries[0];
            WaitingBorderQuoteVisibility = Visibility.Collapsed;
            if (!"1".Equals(msg.TS))
            {
                var data2 = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
                IShowTipService service = data2.RealData;
                service.Show(rd["Tip"].ToString(), ProdConverterHandler.GetProductName(Prod) + "订阅号" + msg.REQID + "订阅异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG + "请重新发起订阅");
                ParentViewModel.IsVolumnEnable = true;
                Init();
                ParentViewModel.GetSubou();
            }
            else
            {
                ParentViewModel.IsSwitchEnable = true;
                Status = QuoteStatus.SUBSCRIBE;
                SubscribeID = msg.SUBSCRIBEID;
                ParentViewModel.SubscribeVisibility = Visibility.Collapsed;
                ParentViewModel.UnsubscribeEnabled = true;
                TenorQuoteList.Clear();
                RateDec = msg.RATEDEC;
                RateDecFormat = "{0:f" + msg.RATEDEC + "}";
                PointDec = msg.POINTDEC;
                PointDecFormat = "{0:f" + msg.POINTDEC + "}";

                // Swap points are shown with RATEDEC − POINTDEC decimals. For example, RATEDEC "6"
                // and POINTDEC "4" give ShowPointDec "2" and format "{0:f2}".
                ShowPointDec = (int.Parse(RateDec) - int.Parse(PointDec)).ToString();
                ShowPointDecFormat = "{0:f" + ShowPointDec + "}";


                SpotRateDecFormat = "{0:f" + msg.SPOTRATEDEC + "}";
                SpotRateDec = msg.SPOTRATEDEC;
                SpotPointDecFormat = "{0:f" + msg.SPOTPOINTDEC + "}";
                SpotPointDec = msg.SPOTPOINTDEC;

                // The spot model is always created and listed, even if no TENOR "0" quote arrives,
                // because RefreshPrice prices both legs off it.
                SpotTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = "0" };
                TenorQuoteList.Add(SpotTenorQuoteViewModel);
                //近端报价列表
                msg.TENORLIST.Where(s => s.JYFLAG == "1").Foreach(i =>
                {
                    i.QUOTELIST.Foreach(quote =>
                    {
                        if (quote.TENOR == "0")
                        {
                            SpotTenorQuoteViewModel.Tenor = quote.TENOR;
                            SpotTenorQuoteViewModel.ValueDate = quote.VALUEDATE;
                            SPOTDATE = quote.VALUEDATE;
                            TenorQuoteList.Add(SpotTenorQuoteViewModel);
                            SpotTenorQuoteViewModel.POINTDEC = msg.SPOTPOINTDEC;
                        }
                        // LRFLAG "0" is the exact near tenor. "1" is the left bracket, and any
                        // other value is the right bracket. If several quotes share a flag, the
                        // last one wins the field, but all of them stay in TenorQuoteList.
                        if (quote.LRFLAG == "0")
                        {
                            NearTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = quote.TENOR, ValueDate = quote.VALUEDATE };
                            TenorQuoteList.Add(NearTenorQuoteViewModel);
                            NearTenorQuoteViewModel.POINTDEC = msg.POINTDEC;
                            IsNearStandardTenor = true;
                        }
                        else if (quote.LRFLAG == "1")
                        {
                            NearLeftTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = quote.TENOR, ValueDate = quote.VALUEDATE };
                            TenorQuoteList.Add(NearLeftTenorQuoteViewModel);
                            NearLeftTenorQuoteViewModel.POINTDEC = msg.POINTDEC;
                        }
                        else
                        {
                            NearRightTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = quote.TENOR, ValueDate = quote.VALUEDATE };
                            TenorQuoteList.Add(NearRightTenorQuoteViewModel);
                            NearRightTenorQuoteViewModel.POINTDEC = msg.POINTDEC;
                        }
                    });
                });
                // With no exact near quote, a near model is built from the tenor and value date
                // returned by GetValou. RefreshPrice will interpolate its swap points.
                if (NearTenorQuoteViewModel == null)
                {
                    NearTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = MMTATenor, ValueDate = VALUEDATE, POINTDEC = msg.POINTDEC };
                    TenorQuoteList.Add(NearTenorQuoteViewModel);
                }

                //远端报价列表
                msg.TENORLIST.Where(s => s.JYFLAG == "2").Foreach(i =>
                {
                    i.QUOTELIST.Foreach(quote =>
                    {
                        if (quote.LRFLAG == "0")
                        {
                            FarTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = quote.TENOR, ValueDate = quote.VALUEDATE };
                            TenorQuoteList.Add(FarTenorQuoteViewModel);
                            FarTenorQuoteViewModel.POINTDEC = msg.POINTDEC;
                            IsFarStandardTenor = true;
                        }
                        else if (quote.LRFLAG == "1")
                        {
                            FarLeftTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = quote.TENOR, ValueDate = quote.VALUEDATE };
                            TenorQuoteList.Add(FarLeftTenorQuoteViewModel);
                            FarLeftTenorQuoteViewModel.POINTDEC = msg.POINTDEC;
                        }
                        else
                        {
                            FarRightTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = quote.TENOR, ValueDate = quote.VALUEDATE };
                            TenorQuoteList.Add(FarRightTenorQuoteViewModel);
                            FarRightTenorQuoteViewModel.POINTDEC = msg.POINTDEC;
                        }
                    });
                });
                if (FarTenorQuoteViewModel == null)
                {
                    FarTenorQuoteViewModel = new TenorQuoteViewModel() { Tenor = MMTATenor2, ValueDate = VALUEDATE2, POINTDEC = msg.POINTDEC };
                    TenorQuoteList.Add(FarTenorQuoteViewModel);
                }
                // Copies each POINTLIST margin onto every listed model with the same Tenor,
                // including the left and right brackets.
                msg.POINTLIST.ForEach(point =>
                {
                    TenorQuoteList.Where(tenor => tenor.Tenor == point.TENOR).Foreach(tenorQuote =>
                        {
                            tenorQuote.AskFeept = point.ASKFEEPT;
                            tenorQuote.AskPoint = point.ASKPOINT;
                            tenorQuote.BidFeept = point.BIDFEEPT;
                            tenorQuote.BidPoint = point.BIDPOINT;
                        });
                });

                //点差
                string tenorForPoint = msg.TENOR;
                POINTCOLL pointForNear = msg.POINTLIST.Where(p => p.TENOR == tenorForPoint).FirstOrDefault();
                NearTenorQuoteViewModel.AskPoint = pointForNear.ASKPOINT;
                NearTenorQuoteViewModel.AskFeept = pointForNear.ASKFEEPT;
                NearTenorQuoteViewModel.BidPoint = pointForNear.BIDPOINT;
                NearTenorQuoteViewModel.BidFeept = pointForNear.BIDFEEPT;

                string farTenorForPoint = msg.TENOR2;
                POINTCOLL pointForFar = msg.POINTLIST.Where(p => p.TENOR == farTenorForPoint).FirstOrDefault();
                FarTenorQuoteViewModel.AskPoint = pointForFar.ASKPOINT;
                FarTenorQuoteViewModel.AskFeept = pointForFar.ASKFEEPT;
                FarTenorQuoteViewModel.BidPoint = pointForFar.BIDPOINT;
                FarTenorQuoteViewModel.BidFeept = pointForFar.BIDFEEPT;

                Counter.ReqId = QuoteReqID;
                // QUOTETIME is parsed as an int, so a non-numeric value throws here, after the
                // models have already been built.
                Counter.Begin(int.Parse(msg.QUOTETIME));
                Counter.CounterVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Price push handler, run under lockObj. It first stores the push on every model whose
        /// Tenor matches. Once the spot, near and far structures are complete and available, it
        /// recomputes both legs and the card-level swap points, and only then enables buy and sell.
        /// </summary>
        public override void RefreshPrice(FMTS_QUOPO quopo)
        {
            lock (lockObj)
            {
                TenorQuoteList.Where(quote => quote.Tenor == quopo.TENOR).Foreach(tenorQuote =>
                    {
                        // A spot push carries all-in rates, and the margin is added in pips. For
                        // example, ASK 7.1000, AskPoint 2, Scene 1, AskFeept 3 and SpotPointDec 4
                        // give 7.1000 + (2×1+3)/10^4 = 7.1005. The bid side subtracts its margin
                        // the same way. A near leg whose Tenor is "0" is priced here directly.
                        if (quopo.TENOR == "0")
                        {
                            tenorQuote.AskAllInRate = quopo.ASK;
                            tenorQuote.BidAllInRate = quopo.BID;
                            tenorQuote.AskSwapPoint = "0";
                            tenorQuote.BidSwapPoint = "0";
                            tenorQuote.Scene = quopo.SCENE;
                            tenorQuote.AskRate = string.Format(SpotRateDecFormat, decimal.Parse(tenorQuote.AskAllInRate) + ((decimal.Parse(tenorQuote.AskPoint) * decimal.Parse(tenorQuote.Scene) + decimal.Parse(tenorQuote.AskFeept)) / (decimal)Math.Pow(10.0, double.Parse(SpotPointDec))));
                            tenorQuote.BidRate = string.Format(SpotRateDecFormat, decimal.Parse(tenorQuote.BidAllInRate) + (-1 * ((decimal.Parse(tenorQuote.BidPoint) * decimal.Parse(tenorQuote.Scene) + decimal.Parse(tenorQuote.BidFeept)) / (decimal)Math.Pow(10.0, double.Parse(SpotPointDec)))));
                            tenorQuote.QuoteTime = quopo.QUOTETIME;
                            tenorQuote.Avaliable = true;
                        }
                        else
                        {
                            // A forward push carries raw swap points. Margins are applied later,
                            // in CaculateSwapPoint or GetStandardSwapPoint.
                            tenorQuote.AskSwapPoint = quopo.ASK;
                            tenorQuote.BidSwapPoint = quopo.BID;
                            tenorQuote.QuoteTime = quopo.QUOTETIME;
                            tenorQuote.Scene = quopo.SCENE;
                            tenorQuote.Avaliable = true;
                        }
                    });
                if (SpotTenorQuoteViewModel != null )
                {
                    // The near leg needs either its exact model or both brackets. The far check
                    // below applies the same rule.
                    if ((IsNearStandardTenor && NearTenorQuoteViewModel != null) || (!IsNearStandardTenor && NearLeftTenorQuoteViewModel != null && NearRightTenorQuoteViewModel != null))
                    {
                        if ((IsFarStandardTenor && FarTenorQuoteViewModel != null) || (!IsFarStandardTenor && FarLeftTenorQuoteViewModel != null && FarRightTenorQuoteViewModel != null))
                        {
                            // Interpolated near leg: the ask side adds its margin (side 1) and is
                            // applied to the spot ask. The bid side subtracts (side −1) and is
                            // applied to the spot bid. Its QuoteTime is the smallest of the spot
                            // and bracket times.
                            if (!IsNearStandardTenor && SpotTenorQuoteViewModel.Avaliable && IsNearAvaliable())
                            {
                                decimal dayDiff = GetDateDiff(NearTenorQuoteViewModel.ValueDate, NearLeftTenorQuoteViewModel.ValueDate, NearRightTenorQuoteViewModel.ValueDate);
                                string askPointStr = CaculateSwapPoint(dayDiff, NearRightTenorQuoteViewModel.AskSwapPoint, NearLeftTenorQuoteViewModel.AskSwapPoint,
                                    NearTenorQuoteViewModel.AskPoint, NearRightTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.AskFeept, 1);
                                NearTenorQuoteViewModel.AskShowSwapPoint = string.Format(ShowPointDecFormat, decimal.Parse(askPointStr));
                                NearTenorQuoteViewModel.AskRate = GetRate(SpotTenorQuoteViewModel.AskRate, NearTenorQuoteViewModel.AskShowSwapPoint, 1);

                                string bidPointStr = CaculateSwapPoint(dayDiff, NearRightTenorQuoteViewModel.BidSwapPoint, NearLeftTenorQuoteViewModel.BidSwapPoint,
                                    NearTenorQuoteViewModel.BidPoint, NearRightTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.BidFeept, -1);
                                NearTenorQuoteViewModel.BidShowSwapPoint = string.Format(ShowPointDecFormat, decimal.Parse(bidPointStr));
                                NearTenorQuoteViewModel.BidRate = GetRate(SpotTenorQuoteViewModel.BidRate, NearTenorQuoteViewModel.BidShowSwapPoint, -1);
                                NearTenorQuoteViewModel.QuoteTime = new List<long> { long.Parse(SpotTenorQuoteViewModel.QuoteTime), long.Parse(NearLeftTenorQuoteViewModel.QuoteTime), long.Parse(NearRightTenorQuoteViewModel.QuoteTime) }.Min().ToString();
                                NearTenorQuoteViewModel.Avaliable = true;
                            }
                            else if (IsNearStandardTenor && SpotTenorQuoteViewModel.Avaliable && NearTenorQuoteViewModel.Avaliable && NearTenorQuoteViewModel.Tenor != "0")
                            {
                                NearTenorQuoteViewModel.AskShowSwapPoint = GetStandardSwapPoint(ShowPointDecFormat, NearTenorQuoteViewModel.AskSwapPoint,
                                    NearTenorQuoteViewModel.AskPoint, NearTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.AskFeept, 1);
                                NearTenorQuoteViewModel.AskRate = GetRate(SpotTenorQuoteViewModel.AskRate, NearTenorQuoteViewModel.AskShowSwapPoint, 1);
                                NearTenorQuoteViewModel.BidShowSwapPoint = GetStandardSwapPoint(ShowPointDecFormat, NearTenorQuoteViewModel.BidSwapPoint,
                                    NearTenorQuoteViewModel.BidPoint, NearTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.BidFeept, -1);
                                NearTenorQuoteViewModel.BidRate = GetRate(SpotTenorQuoteViewModel.BidRate, NearTenorQuoteViewModel.BidShowSwapPoint, -1);
                                NearTenorQuoteViewModel.QuoteTime = new List<long> { long.Parse(NearTenorQuoteViewModel.QuoteTime), long.Parse(SpotTenorQuoteViewModel.QuoteTime) }.Min().ToString();
                                NearTenorQuoteViewModel.Avaliable = true;
                            }
                            // The far leg pairs the opposite way from the near leg: the far ask is
                            // built on the spot bid with side −1, and the far bid on the spot ask
                            // with side 1. The swap points themselves still use margin sign 1 for
                            // ask and −1 for bid.
                            if (!IsFarStandardTenor && SpotTenorQuoteViewModel.Avaliable && IsFarAvaliable())
                            {
                                decimal dayDiff = GetDateDiff(FarTenorQuoteViewModel.ValueDate, FarLeftTenorQuoteViewModel.ValueDate, FarRightTenorQuoteViewModel.ValueDate);
                                string farAskPointStr = CaculateSwapPoint(dayDiff, FarRightTenorQuoteViewModel.AskSwapPoint, FarLeftTenorQuoteViewModel.AskSwapPoint,
                                    FarTenorQuoteViewModel.AskPoint, FarRightTenorQuoteViewModel.Scene, FarTenorQuoteViewModel.AskFeept, 1);
                                FarTenorQuoteViewModel.AskShowSwapPoint = string.Format(ShowPointDecFormat, decimal.Parse(farAskPointStr));
                                FarTenorQuoteViewModel.AskRate = GetRate(SpotTenorQuoteViewModel.BidRate, FarTenorQuoteViewModel.AskShowSwapPoint, -1);

                                string farBidPointStr = CaculateSwapPoint(dayDiff, FarRightTenorQuoteViewModel.BidSwapPoint, FarLeftTenorQuoteViewModel.BidSwapPoint,
                                    FarTenorQuoteViewModel.BidPoint, FarRightTenorQuoteViewModel.Scene, FarTenorQuoteViewModel.BidFeept, -1);
                                FarTenorQuoteViewModel.BidShowSwapPoint = string.Format(ShowPointDecFormat, decimal.Parse(farBidPointStr));
                                FarTenorQuoteViewModel.BidRate = GetRate(SpotTenorQuoteViewModel.AskRate, FarTenorQuoteViewModel.BidShowSwapPoint, 1);
                                FarTenorQuoteViewModel.QuoteTime = new List<long> { long.Parse(SpotTenorQuoteViewModel.QuoteTime), long.Parse(FarLeftTenorQuoteViewModel.QuoteTime), long.Parse(FarRightTenorQuoteViewModel.QuoteTime) }.Min().ToString();
                                FarTenorQuoteViewModel.Avaliable = true;
                            }
                            else if (IsFarStandardTenor && SpotTenorQuoteViewModel.Avaliable && FarTenorQuoteViewModel.Avaliable && FarTenorQuoteViewModel.Tenor != "0")
                            {
                                FarTenorQuoteViewModel.AskShowSwapPoint = GetStandardSwapPoint(ShowPointDecFormat, FarTenorQuoteViewModel.AskSwapPoint,
                                    FarTenorQuoteViewModel.AskPoint, FarTenorQuoteViewModel.Scene, FarTenorQuoteViewModel.AskFeept, 1);
                                FarTenorQuoteViewModel.AskRate = GetRate(SpotTenorQuoteViewModel.BidRate, FarTenorQuoteViewModel.AskShowSwapPoint, -1);
                                FarTenorQuoteViewModel.BidShowSwapPoint = GetStandardSwapPoint(ShowPointDecFormat, FarTenorQuoteViewModel.BidSwapPoint,
                                    FarTenorQuoteViewModel.BidPoint, FarTenorQuoteViewModel.Scene, FarTenorQuoteViewModel.BidFeept, -1);
                                FarTenorQuoteViewModel.BidRate = GetRate(SpotTenorQuoteViewModel.AskRate, FarTenorQuoteViewModel.BidShowSwapPoint, 1);
                                FarTenorQuoteViewModel.QuoteTime = new List<long> { long.Parse(FarTenorQuoteViewModel.QuoteTime), long.Parse(SpotTenorQuoteViewModel.QuoteTime) }.Min().ToString();
                            }

                            // Card swap points in points. For example, a far bid of 7.1250, a near
                            // ask of 7.1020 and PointDec "4" give 0.0230×10^4 = 230, shown as
                            // "230.00" with "{0:f2}".
                            if (NearTenorQuoteViewModel.Avaliable && FarTenorQuoteViewModel.Avaliable && SpotTenorQuoteViewModel.Avaliable)
                            {
                                BidSwapPoint = string.Format(ShowPointDecFormat, (decimal.Parse(FarTenorQuoteViewModel.BidRate) - decimal.Parse(NearTenorQuoteViewModel.AskRate)) * (decimal)Math.Pow(10.0, double.Parse(PointDec)));
                                AskSwapPoint = string.Format(ShowPointDecFormat,(decimal.Parse(FarTenorQuoteViewModel.AskRate) - decimal.Parse(NearTenorQuoteViewModel.BidRate)) * (decimal)Math.Pow(10.0, double.Parse(PointDec)));

                                NearAskRate = NearTenorQuoteViewModel.AskRate;
                                NearBidRate = NearTenorQuoteViewModel.BidRate;
                                FarAskRate = FarTenorQuoteViewModel.AskRate;
                                FarBidRate = FarTenorQuoteViewModel.BidRate;
                                EnableBuy();
                                EnableSell();
                            }
                        }
                    }

                    

                }
                
            }
            
        }
        /// <summary>
        /// Fraction of the bracket interval covered by the requested date: (requested − left) /
        /// (right − left) in whole days. The first parameter is the requested date despite its
        /// local name. For example, 15 days after the left date in a 30-day bracket gives 0.5.
        /// Equal bracket dates make the divisor zero, and decimal division throws
        /// DivideByZeroException.
        /// </summary>
        public decimal GetDateDiff(string valuedate, string leftValuedate, string rightValuedate)
        {
            var leftValuedateTime = DateTime.ParseExact(valuedate, "yyyyMMdd", new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces);
            var leftValuedateTime2 = DateTime.ParseExact(leftValuedate, "yyyyMMdd", new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces);
            var rightValuedateTime = DateTime.ParseExact(rightValuedate, "yyyyMMdd", new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces);

            decimal daydiff = ((decimal)(leftValuedateTime - leftValuedateTime2).Days) / ((decimal)(rightValuedateTime - leftValuedateTime2).Days);
            return daydiff;
        }

        /// <summary>
        /// Linear interpolation plus margin: (right − left) × dayDiff + left + side × (feept +
        /// point × scene). Callers pass the target leg's point and feept and the right bracket's
        /// Scene. For example, left 20, right 50, dayDiff 0.5, feept 1, point 2, scene 1 give 38
        /// for side 1 and 32 for side −1.
        /// </summary>
        private string CaculateSwapPoint(decimal dayDiff, string rightSwapPoint, string leftSwapPoint, string rightPoint, string scene, string rightFeept,decimal side)
        {
            return ((decimal.Parse(rightSwapPoint) - decimal.Parse(leftSwapPoint)) * dayDiff + decimal.Parse(leftSwapPoint) + side*(decimal.Parse(rightFeept) + decimal.Parse(rightPoint) * decimal.Parse(scene))).ToString();
        }
        /// <summary>
        /// True only when both near brackets and the spot model exist and have each received a
        /// push.
        /// </summary>
        private bool IsNearAvaliable()
        {
            
            if (NearLeftTenorQuoteViewModel != null && NearRightTenorQuoteViewModel != null && SpotTenorQuoteViewModel != null)
            {
                return NearLeftTenorQuoteViewModel.Avaliable && NearRightTenorQuoteViewModel.Avaliable && SpotTenorQuoteViewModel.Avaliable;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Far-leg counterpart of IsNearAvaliable.
        /// </summary>
        private bool IsFarAvaliable()
        {
            if (FarLeftTenorQuoteViewModel != null && FarRightTenorQuoteViewModel != null && SpotTenorQuoteViewModel != null)
            {
                return FarLeftTenorQuoteViewModel.Avaliable && FarRightTenorQuoteViewModel.Avaliable && SpotTenorQuoteViewModel.Avaliable;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only while subscribed. It sends the cancel, drops the routing entry for QuoteReqID,
        /// then resets. In any other status nothing happens, including no Init.
        /// </summary>
        public override void UnsubcribeQuote()
        {
            if (Status == QuoteStatus.SUBSCRIBE)
            {
                FMTS_CANFI canfi = GenerateCANFI();
                quoteDs.UnsubscribeQuote(canfi);
                DM.RemoveSingleItemReq(QuoteReqID);
                Init();
            }
        }

        /// <summary>
        /// QUOTEID is the QuoteReqID used by the subscription request, paired with the SubscribeID
        /// from its reply. REMARK is fixed at "1".
        /// </summary>
        public FMTS_CANFI GenerateCANFI()
        {
            FMTS_CANFI canfi = new FMTS_CANFI()
            {
                PRIVATE = new FMTS_CANFI_PRIVATE()
                {
                    QUOTEID = QuoteReqID,
                    SUBSCRIBEID = SubscribeID,
                    REMARK = "1"
                },
                PUBLIC = new FMTS_CANFI_PUBLIC()
                {
                    QURUSER = UserId,
                    QURUSERBRANCH = Branch,
                    REQID = ReqIDGen.GenReqID(),
                    REQTIME = DateTime.Now.ToString()
                }
            };
            return canfi;
        }

        /// <summary>
        /// param is the direction string passed to GenerateCAGIN. The card is registered under the
        /// order's REQID so that Deal's reply routes back here.
        /// </summary>
        public override void Order(object param)
        {
            lock (lockObj)
            {
                WaitingBorderTradeVisibility = Visibility.Visible;
                ParentViewModel.IsSwitchEnable = false;
                IsUserCheck = false;
                ParentViewModel.IsTradeMode = false;
                NoRiskControlVisibility = Visibility.Visible;
                string side = param as string;
                FMTS_CAGIN cagin = GenerateCAGIN(side);
                QuoteDs.SendOrderRequest(cagin);
                DM.SaveSingleItemReq(cagin.PUBLIC.REQID, this);
            }
        }

        /// <summary>
        /// Picks one consistent set of figures for the direction. The first branch trades the near
        /// ask, far bid and spot ask together with BidSwapPoint, which RefreshPrice derived from
        /// that same pair. The second branch mirrors this with near bid, far ask, spot bid and
        /// AskSwapPoint. It relies on RefreshPrice having filled these models, which is also what
        /// enables the buttons.
        /// </summary>
        public FMTS_CAGIN GenerateCAGIN(string side)
        {
            string askAllInRate;
            string bidAllInRate;
            string askFeept;
            string bidFeept;
            string askAllInSwapPoint;
            string bidAllInSwapPoint;
            string bidAllInSwapPoint2;
            string askAllInRate2;
            if ((IsBaseCCY() && side == "0") || (!IsBaseCCY() && side == "1"))
            {
                //询买
                askAllInRate = this.NearTenorQuoteViewModel.AskRate;
                askAllInSwapPoint=this.NearTenorQuoteViewModel.AskShowSwapPoint;
                askAllInRate2 = this.SpotTenorQuoteViewModel.AskRate;
                
                askFeept = this.NearTenorQuoteViewModel.AskFeept;
                bidFeept = this.FarTenorQuoteViewModel.BidFeept;
                bidAllInSwapPoint = this.BidSwapPoint;
                bidAllInSwapPoint2 = this.FarTenorQuoteViewModel.BidShowSwapPoint;
                bidAllInRate = this.FarTenorQuoteViewModel.BidRate;
            }
            else
            {
                //询卖             
                askAllInRate = this.NearTenorQuoteViewModel.BidRate;

                askAllInSwapPoint = this.NearTenorQuoteViewModel.BidShowSwapPoint;                
                askAllInRate2 = this.SpotTenorQuoteViewModel.BidRate;

                askFeept = this.NearTenorQuoteViewModel.BidFeept;
                bidFeept = this.FarTenorQuoteViewModel.AskFeept;
                bidAllInSwapPoint = this.AskSwapPoint;
                bidAllInSwapPoint2 = this.FarTenorQuoteViewModel.AskShowSwapPoint;
                bidAllInRate = this.FarTenorQuoteViewModel.AskRate;
            }

            // DEALAMT and PRICE2 have their commas stripped. QUOTETIME is the smaller of the near
            // and far quote times.
            FMTS_CAGIN cagin = new FMTS_CAGIN()
            {
                PRIVATE = new FMTS_CAGIN_PRIVATE()
                {
                    CURRPAIR = CurrencyPair,
                    DEALAMT = Volumn.Replace(",", ""),
                    DEALCCY = Currency,
                    DIRECTION = side,
                    PRICE = askAllInRate,
                    SALEPOINT = askFeept,
                    SWAPPOINT = askAllInSwapPoint,
                    FSALEPOINT = bidFeept,
                    DEALSWAPPOINT = bidAllInSwapPoint,
                    PRICE2 = bidAllInRate.Replace(",", ""),
                    TENOR2 = MMTATenor2,
                    SWAPPOINT2 = bidAllInSwapPoint2,

                    PRODUCTID = Prod,
                    RISKID = RISKID,
                    SUBSCRIBEID = SubscribeID,
                    TENOR = MMTATenor,
                    TRADEDATE = TRADEDATE,
                    VALUEDATE = VALUEDATE,
                    VALUEDATE2 = VALUEDATE2,
                    SPOTRATE = askAllInRate2,
                    QUOTETIME = new List<long> { long.Parse(NearTenorQuoteViewModel.QuoteTime), long.Parse(FarTenorQuoteViewModel.QuoteTime) }.Min().ToString(),
                },
                PUBLIC = new FMTS_CAGIN_PUBLIC()
                {
                    QURUSER = UserId,
                    QURUSERBRANCH = Branch,
                    REQID = ReqIDGen.GenReqID(),
                    REQTIME = DateTime.Now.ToString()
                }
            };
            return cagin;
        }

        /// <summary>
        /// Order reply. RISKID and TradeID are cleared in both cases. Success sets Status to
        /// INITIATE and shows the trade details. Failure sets Status back to SUBSCRIBE, so
        /// UnsubcribeQuote will still send a cancel.
        /// </summary>
        public override void Deal(FMTS_CAGOU cagou)
        {
            IShowTipService service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;
            WaitingBorderTradeVisibility = Visibility.Collapsed;
            ResponseInfoBorderVisibility = Visibility.Visible;
            RISKID = "";
            TradeID = "";
            if (cagou.TS == "1")
            {
                Status = QuoteStatus.INITIATE;
                SuccessInfoVisi = Visibility.Visible;
                FailedInfoVisi = Visibility.Collapsed;
                NoRiskControlVisibility = Visibility.Visible;
                RISKID = string.Empty;
                ResponseInfo = "已成交";
                // Each leg's tenor text is the tenor's showName when its type is "1". Otherwise it
                // is the chosen date re-parsed and shown as yyyyMMdd.
                service.Show(dic["Tip"].ToString(), string.Format("{0}交易号{1},币种对{2} 交易币种{3} 买卖方向{4} 交易金额{5}近端价格{6} 近端期限{7}远端价格{8}远端期限{9}交易成功", ProdConverterHandler.GetProductName(Prod), cagou.TRADE_ID, CurrencyPair, Currency, ParseDirection(cagou.BASEDIRECTION), Volumn, cagou.DEAL_RATE, ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType == "1" ? ParentViewModel.SelectedTenor.showName : DateTime.Parse(((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).NearTenor).ToString("yyyyMMdd"), cagou.DEAL_RATE2, ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType2 == "1" ? ((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).SelectedTenor2.showName : DateTime.Parse(((SwapFIQuoteCardMultiItemViewModel)ParentViewModel).FarTenor).ToString("yyyyMMdd")));

            }
            else
            {
                Status = QuoteStatus.SUBSCRIBE;
                SuccessInfoVisi = Visibility.Collapsed;
                FailedInfoVisi = Visibility.Visible;
                service.Show(dic["Tip"].ToString(), string.Format("{0}交易号{1}交易失败,错误代码{2}错误信息{3}", ProdConverterHandler.GetProductName(Prod), cagou.FMTSTRADE_ID, cagou.ERRCODE, cagou.ERRMSG), true);
            }
        }

        /// <summary>
        /// Direction "0" shows as "B/S". Every other value, including null, shows as "S/B".
        /// </summary>
        protected override string ParseDirection(string direction)
        {
            if (direction == "0")
            {
                return "B/S";
            }
            else
            {
                return "S/B";
            }
        }

        /// <summary>
        /// Attaches the card to its parent. ParentViewModel must be assigned before Init, because
        /// Init writes to it. The quote data service is then built from the parent's channel name,
        /// and the card registers itself with the parent last.
        /// </summary>
        internal void InitiateFIQuoteCard(SwapFIQuoteCardMultiItemViewModel MultiViewModel)
        {
            ParentViewModel = MultiViewModel;
            Init();
            Prod = MultiViewModel.ParentViewModel.PlugInInfoModel.Product;
            QuoteChannelName = MultiViewModel.QuoteChannelName;
            quoteDs = initDataService(QuoteChannelName);
            TENOR = MultiViewModel.SelectedTenor;
            CurrencyPair = MultiViewModel.CurrencyPair;
            Currency = MultiViewModel.Currency;
            MultiViewModel.AddExt(this);
        }
    }
}
