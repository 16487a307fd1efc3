/*
 * Runs one forward quote card through its request cycle. InitiateFIQuoteCard binds the card to its
 * multi-item parent and resets it. SubscribeQuote sends a VALIN value-date request, and a
 * successful VALOU reply in GetValou leads to a SUBIN subscription. GetSubou then builds the tenor
 * list from the SUBOU reply, loads fixed points and fees, and starts the countdown. RefreshPrice
 * merges each QUOPO price into matching tenors, then derives the near swap points and rates,
 * either directly for a standard tenor or by interpolating between a left and a right tenor by
 * value date. Order sends a CAGIN for the chosen side, and Deal shows the CAGOU result; lockObj
 * serialises subscribing, ordering and price refresh.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.Framework.Core;



namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade
{
    public class ForwardFIQuoteCardSingleItemViewModel : FIQuoteCardSingleItemViewModelBase,IFIQuoteCardSingleItemViewModel
    {
               /// <summary>
               /// Countdown for the live quote: GetSubou starts it with the SUBOU QUOTETIME and
               /// tags it with QuoteReqID, and Init stops and hides it.
               /// </summary>
               private CounterDown counter;
        //  计时器
        public CounterDown Counter
        {
            get { return counter; }
            set 
            {
                // Like the other properties here, the setter raises PropertyChanged only when the
                // new value differs, so assigning the same instance or an equal string does not
                // refresh the binding.
                if (value != counter)
                {
                    counter = value;
                    OnPropertyChanged("Counter");
                }
            }
        }

        private string tenorValue;
        /// <summary>
        ///  交易员、销售视图的起息日前置Text
        /// </summary>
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
        /// <summary>
        ///  交易员、销售视图的起息日
        /// </summary>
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


        /// <summary>
        /// Holds the literal "SPOTDATE" until a VALOU reply or a TENOR "0" quote in the SUBOU
        /// supplies the spot value date, and Init puts the literal back.
        /// </summary>
        private string spotDate = "SPOTDATE";
        /// <summary>
        /// 01交易员 - 行情卡 - SPOT起息文本Text
        /// </summary>
        public string SPOTDATE
        {
            get { return spotDate; }
            set
            {
                if (value != spotDate)
                {
                    spotDate = value;
                    OnPropertyChanged("SPOTDATE");
                }
            }
        }



        /// <summary>
        ///  T+O 对象
        /// </summary>
        private TenorQuoteViewModel spotTenorQuoteViewModel;
        /// <summary>
        ///  T+O 对象
        /// </summary>
        public TenorQuoteViewModel SpotTenorQuoteViewModel
        {
            // GetSubou always creates this entry with Tenor "0" and adds it to NearTenorQuoteList
            // first; RefreshPrice turns its all-in prices into the spot rates that both near
            // derivations build on.
            get { return spotTenorQuoteViewModel; }
            set
            {
                if (value != spotTenorQuoteViewModel)
                {
                    spotTenorQuoteViewModel = value;
                    OnPropertyChanged("SpotTenorQuoteViewModel");
                }
            }
        }

        /// <summary> 
        /// 近左标准利差额度对象(02 交易员 - 发起报价)
        /// </summary>
        private TenorQuoteViewModel nearLeftTenorQuoteViewModel;

         /// <summary> 
        /// 近左标准利差额度对象(02 交易员 - 发起报价)
        /// </summary>
        public TenorQuoteViewModel NearLeftTenorQuoteViewModel
        {
            // Lower bracket for interpolation, taken from a quote with LRFLAG "1"; IsAvaliable
            // requires it when the tenor is not standard.
            get { return nearLeftTenorQuoteViewModel; }
            set 
            {
                if (value != nearLeftTenorQuoteViewModel)
                {
                    nearLeftTenorQuoteViewModel = value;
                    OnPropertyChanged("NearLeftTenorQuoteViewModel");
                }
            }
        }

       


        /// <summary>
        /// 近右标准利差额度对象(02 交易员 - 发起报价)
        /// </summary>
        private TenorQuoteViewModel nearRightTenorQuoteViewModel;
        /// <summary> 
        /// 近右标准利差额度对象(02 交易员 - 发起报价)
        /// </summary>
        public TenorQuoteViewModel NearRightTenorQuoteViewModel 
        {
            // Upper bracket for interpolation, taken from a quote whose LRFLAG is neither "0" nor
            // "1"; its Scene is also the scene used for both interpolated sides.
            get { return nearRightTenorQuoteViewModel; }
            set 
            {
                if (value != nearRightTenorQuoteViewModel)
                {
                    nearRightTenorQuoteViewModel = value;
                    OnPropertyChanged("NearRightTenorQuoteViewModel");
                }
            }
        }

        /// <summary>
        /// 近端利差额度对象(02 交易员 - 发起报价)
        /// </summary>
        private TenorQuoteViewModel nearTenorQuoteViewModel;
        /// <summary>
        /// 近端利差额度对象(02 交易员 - 发起报价)
        /// </summary>
        public TenorQuoteViewModel NearTenorQuoteViewModel 
        {
            // The tenor the card trades: from an LRFLAG "0" quote when one exists, otherwise built
            // from the VALOU value date. GenerateCAGIN reads its price, swap point and fee.
            get { return nearTenorQuoteViewModel; }
            set 
            {
                if (value != nearTenorQuoteViewModel)
                {
                    nearTenorQuoteViewModel = value;
                    OnPropertyChanged("NearTenorQuoteViewModel");
                }
            }
        }

        /// <summary>
        /// 价格列表
        /// </summary>
        public List<TenorQuoteViewModel> NearTenorQuoteList = new List<TenorQuoteViewModel>();
        
        /// <summary>
        /// 是否为标准期限
        /// </summary>
        public bool IsStandardTenor = false;

        #region 只读属性
        /// <summary>
        /// The six strings from here on are display copies that RefreshPrice writes after each
        /// derivation; Init empties them.
        /// </summary>
        private string spotAskRate;
        /// <summary>
        /// 02 客户 - 近端掉期点图标左边即期 - 卖出Text
        /// </summary>
        public string SpotAskRate
        {
            get { return spotAskRate; }
            set
            {
                if (value != spotAskRate)
                {
                    spotAskRate = value;
                    OnPropertyChanged("SpotAskRate");
                }
            }
        }

        private string spotBidRate;
        /// <summary>
        /// 02 客户 - 近端掉期点图标左边即期 - 买入Text
        /// </summary>
        public string SpotBidRate
        {
            get { return spotBidRate; }
            set
            {
                if (value != spotBidRate)
                {
                    spotBidRate = value;
                    OnPropertyChanged("SpotBidRate");
                }
            }
        }

        private string nearAskRate;
        /// <summary>
        /// 02 客户 - 近端掉期点图标右边近端 - 卖出Text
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
        /// 02 客户 - 近端掉期点图标右边近端 - 买入Text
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
        /// 02 客户 - 近端图标左边远端 -    卖出点差Text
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
        /// 02 客户 - 近端图标左边远端 -  买入点差Text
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
        #endregion


        /// <summary>
        /// The counter is created here, before any Init call, because Init calls Counter.Stop and
        /// would throw on a null counter.
        /// </summary>
        public ForwardFIQuoteCardSingleItemViewModel()
        {
            Counter = new CounterDown();
       
        }

        /// <summary>
        ///  初始化
        /// </summary>
        public override void Init()
        {
            // The base reset runs first, and the card-specific state below then overrides it; this
            // method also runs after unsubscribe and after VALOU or SUBOU failures, returning the
            // card to the state before a subscription.
            base.Init();

            // Buying and selling stay off until RefreshPrice has the prices it needs to derive a
            // near rate.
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
            // ParentViewModel is dereferenced throughout, so Init must not run before
            // InitiateFIQuoteCard has set it.
            ParentViewModel.SubscribeVisibility = Visibility.Visible;
            ParentViewModel.SubscribeEnabled = true;
            ParentViewModel.UnsubscribeEnabled = false;
            ParentViewModel.IsVolumnEnable = true;
            ParentViewModel.IsSwitchEnable = false;
            IsUserCheck = false;
            ParentViewModel.IsTradeMode = false;
            IsUserCheck = true;
            NoRiskControlVisibility = Visibility.Visible;
            Status = QuoteStatus.INITIATE;

            // Clearing the tenor entries matters because the null check after the quote loop in
            // GetSubou decides whether the new reply supplied a standard near tenor.
            NearLeftTenorQuoteViewModel = null;
            NearRightTenorQuoteViewModel = null;
            NearTenorQuoteViewModel = null;
            SpotTenorQuoteViewModel = null;

            // Restores the literal header texts and clears the trade date on both the card and its
            // parent.
            SPOTDATE = "SPOTDATE";
            VALUEDATE ="NearTenor";
            ParentViewModel.TRADEDATE = TRADEDATE =  "";



            ResponseInfoBorderVisibility = Visibility.Collapsed;
            FailedInfoVisi = Visibility.Collapsed;
            SuccessInfoVisi = Visibility.Collapsed;

            SpotAskRate = "";
            SpotBidRate = "";
            NearAskRate = "";
            NearBidRate = "";
            AskSwapPoint = "";
            BidSwapPoint = "";

            // NearTenorQuoteList is not emptied here; GetSubou clears it on the next successful
            // subscription.
            IsStandardTenor = false;
        }

        /// <summary>
        /// Wires a new card to its parent and copies the product, channel, tenor, currency pair and
        /// currency from the parent before the card is added back to it with AddExt.
        /// </summary>
        internal void InitiateFIQuoteCard(ForwardFIQuoteCardMultiItemViewModel MultiViewModel)
        {
            // The parent is assigned before Init because Init writes several parent properties.
            ParentViewModel = MultiViewModel;
            Init();
            Prod = MultiViewModel.ParentViewModel.PlugInInfoModel.Product;
            this.QuoteChannelName = MultiViewModel.QuoteChannelName;
            // The data service is opened on the parent's channel name; QuoteDs, quoteDs and
            // this.QuoteDs are all used for sending later.
            quoteDs = initDataService(QuoteChannelName);
            TENOR = MultiViewModel.SelectedTenor;
            CurrencyPair = MultiViewModel.CurrencyPair;
            Currency = MultiViewModel.Currency;        
            MultiViewModel.AddExt(this);
         }
 



        public override void Refresh(object param)
        {
            throw new NotImplementedException();
        }

       

        /// <summary>
        /// Re-enables switching, cancels the subscription (UnsubcribeQuote acts only while
        /// subscribed), then removes the card from the parent.
        /// </summary>
        public override void ConfirmResponse(object param)
        {
            ParentViewModel. IsSwitchEnable = true;
            UnsubcribeQuote();
            ParentViewModel.Remove();
        }

        /// <summary>
        /// Only hides the response border; status, subscription and buttons are left as they are.
        /// </summary>
        public override void Refuse(object param)
        {
            ResponseInfoBorderVisibility = Visibility.Collapsed;
        }

        

        //订阅行情，发送VALIN报文
        public override void SubscribeQuote()
        {
            // Shares lockObj with Order and RefreshPrice, so a subscription request is never built
            // while a price push or order is in progress on this card.
            lock (lockObj)
            {
                // The subscribe and volume controls stay locked and the waiting border stays
                // visible until GetValou or GetSubou answers, and their failure paths call Init to
                // unlock them.
                CanSubscribe = false;
                WaitingBorderQuoteVisibility = Visibility.Visible;
                SuccessInfoVisi = Visibility.Collapsed;
                FailedInfoVisi = Visibility.Collapsed;
                ParentViewModel.IsVolumnEnable = false;
                IsVolumnEnable = false;
                ParentViewModel.SubscribeEnabled = false;
                ParentViewModel.SubscribeVisibility = Visibility.Collapsed;
                
                // GenerateVALIN calls NewQuoteReqID for the REQID, and the card is then saved
                // against QuoteReqID, the same key that RemoveSingleItemReq uses on unsubscribe.
                FMTS_VALIN valin = GenerateVALIN();
                this.QuoteDs.SendRequestForVauleTradeDate(valin);
                DM.SaveSingleItemReq(QuoteReqID, this);
            }
        }

        /// <summary>
        /// With TenorType "1" the request carries the selected tenor key and an empty VALUEDATE.
        /// With "2" it carries NearTenor parsed in the current culture and formatted as yyyyMMdd,
        /// with an empty TENOR. Any other TenorType leaves both fields empty.
        /// </summary>
        private FMTS_VALIN GenerateVALIN()
        {
            return new FMTS_VALIN()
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
                                     TENOR = (((ForwardFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType == "1"
                                                       ? ParentViewModel.SelectedTenor.showKey
                                                       : string.Empty),
                                     VALUEDATE = (((ForwardFIQuoteCardMultiItemViewModel)ParentViewModel).TenorType == "2"
                                                      ? DateTime.Parse(((ForwardFIQuoteCardMultiItemViewModel)ParentViewModel).NearTenor).ToString("yyyyMMdd")
                                                      : string.Empty),
                                     DEALTYPE = Infrastructure.TradeMode.QUOTEMODE
                                 }
                   };
        }
        //  取消订阅


        public override void UnsubcribeQuote()
        {
            // Any status other than SUBSCRIBE makes this a no-op, so calling it again after the
            // Init below sends nothing.
            if (Status == QuoteStatus.SUBSCRIBE)
            {
                // The cancel identifies the quote by QuoteReqID and the subscription by the
                // SubscribeID taken from the SUBOU reply.
                FMTS_CANFI canfi = GenerateCANFI();
                quoteDs.UnsubscribeQuote(canfi);
                DM.RemoveSingleItemReq(QuoteReqID);
                // Init runs only after the cancel is sent and the request removed, because it
                // resets Status and the card's fields.
                Init();
            }
        }

        /// <summary>
        /// The message gets its own fresh REQID from ReqIDGen, while QUOTEID keeps the quote's
        /// request id so the cancel refers to the subscribed quote.
        /// </summary>
        public FMTS_CANFI GenerateCANFI()
        {
            FMTS_CANFI msg = new FMTS_CANFI()
                             {
                                 PRIVATE = new FMTS_CANFI_PRIVATE()
                                           {
                                               QUOTEID = this.QuoteReqID,
                                               SUBSCRIBEID = this.SubscribeID,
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
            return msg;
        }



        //获取valou起息日返回
        public void GetValou(FMTS_VALOU valou)
        {
            // Any TS other than "1", including null, is treated as a failure, so the else-if
            // branch below is reached only when TS is exactly "1".
            if (!"1".Equals(valou.PUBLIC.TS))//起息日获取异常
            {
                WaitingBorderQuoteVisibility = Visibility.Collapsed;
                var service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;
                service.Show(dic["Tip"].ToString(), valou.PUBLIC.REQID + "起息日获取异常：错误代码" + valou.PUBLIC.ERRCODE + "错误信息" + valou.PUBLIC.ERRMSG);
                ParentViewModel.IsVolumnEnable = true;
                ParentViewModel.GetSubou();
                Init();
                LogHelper.GetSystemLogger().Info(valou.PUBLIC.REQID + "起息日获取异常：错误代码" + valou.PUBLIC.ERRCODE + "错误信息" + valou.PUBLIC.ERRMSG);
              
            }
            else if (valou.PUBLIC.TS == "1")
            {
                // These values must be stored before SendSubin, because GenerateSUBIN copies
                // VALUEDATE, TRADEDATE, MMTATenor and BusiType into the subscription; RefreshPrice
                // also uses VALUEDATE for a non-standard near tenor.
                VALUEDATE= valou.PUBLIC.VALUEDATE;
                TRADEDATE = valou.PUBLIC.DEALDATE;
                ParentViewModel.TRADEDATE = valou.PUBLIC.DEALDATE;
                MMTATenor = valou.PUBLIC.TENOR;
                BusiType = valou.PUBLIC.BUSITYPE;
                SPOTDATE = valou.PUBLIC.SPOTDATE;
                SendSubin();
            }
        }

        /// <summary>
        /// Business type from the last successful VALOU, echoed into the SUBIN; Init does not reset
        /// it.
        /// </summary>
        public string BusiType = "";

        //发出Subin订阅
        private void SendSubin()
        {

            // GenerateSUBIN replaces the request id, so the card is saved again under the new
            // QuoteReqID.
            FMTS_SUBIN subin = GenerateSUBIN();
            quoteDs.SubscribeQuote(subin);
            DM.SaveSingleItemReq(QuoteReqID, this);
        }
        /// <summary>
        /// Builds the subscription from the VALOU results. DEALAMT drops thousands separators from
        /// Volumn and reparses the result, so "1,000,000" becomes "1000000"; a blank or non-numeric
        /// volume throws FormatException.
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
                    QURUSERBRANCH = this. branch
                },
                PRIVATE = new SUBIN_PRIVATE()
                {
                    CURRPAIR = this.CurrencyPair,
                    DEALAMT = (double.Parse(Volumn.Replace(",", ""))).ToString(),
                    DEALCCY = Currency,
                    PRODUCTID = Prod,
                    TENOR = MMTATenor,
                    BUSITYPE=BusiType,
                    TRADEDATE = TRADEDATE,
                    VALUEDATE= VALUEDATE
                }
            };
            return subin;




        }

    

        /// <summary>
        /// Subou获取成功
        /// </summary>
        /// <param name="msg"></param>
        public override void GetSubou(FMTS_SUBOU msg)
        {
           
            // The tip title comes from the first merged resource dictionary of the running
            // application.
            var dic = System.Windows.Application.Current.Resources.MergedDictionaries[0];
            WaitingBorderQuoteVisibility = System.Windows.Visibility.Collapsed;
            // On failure the card is reset with Init before the parent's GetSubou is called, which
            // is the reverse of the order in GetValou's failure path.
            if (!("1".Equals(msg.TS)))
            {
              
                var service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData; ;
                service.Show(dic["Tip"].ToString(), ProdConverterHandler.GetProductName(Prod) + "订阅号" + msg.REQID + "订阅异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG + "请重新发起订阅");
                ParentViewModel.IsVolumnEnable = true;
                Init();
                ParentViewModel.GetSubou();
            }
            else
            {
                // Success marks the card SUBSCRIBE, which is the only status that lets
                // UnsubcribeQuote send a cancel.
                ParentViewModel.IsSwitchEnable = true;
                Status = QuoteStatus.SUBSCRIBE;
                SubscribeID = msg.SUBSCRIBEID;

                ParentViewModel.SubscribeVisibility = Visibility.Collapsed;
                ParentViewModel.UnsubscribeEnabled = true;

                // The list is rebuilt from this reply, so entries from an earlier subscription are
                // discarded.
                this.NearTenorQuoteList.Clear();
                // Decimal counts become format strings; for example RATEDEC "4" and POINTDEC "2"
                // give "{0:f4}", "{0:f2}" and ShowPointDec 4-2=2, which means "{0:f2}" for
                // displayed swap points. Non-integer counts throw on int.Parse.
                RateDecFormat = "{0:f" + msg.RATEDEC + "}";
                RateDec = msg.RATEDEC;
                PointDecFormat = "{0:f" + msg.POINTDEC + "}";
                PointDec = msg.POINTDEC;
                ShowPointDec = (int.Parse(RateDec) - int.Parse(PointDec)).ToString();
                ShowPointDecFormat = "{0:f" + ShowPointDec + "}";

                SpotRateDecFormat = "{0:f" + msg.SPOTRATEDEC + "}";
                SpotRateDec = msg.SPOTRATEDEC;
                SpotPointDecFormat = "{0:f" + msg.SPOTPOINTDEC + "}";
                SpotPointDec = msg.SPOTPOINTDEC;

                //  生成T+0对象
                SpotTenorQuoteViewModel = new TenorQuoteViewModel()
                {
                    Tenor = "0"
                };
                // The spot entry is always the first list element, so a QUOPO with TENOR "0" finds
                // it.
                NearTenorQuoteList.Add(SpotTenorQuoteViewModel);

                // 点差的期限编码
                var tenorForPoint = msg.TENOR;

                // Only tenors with JYFLAG "1" are read. A quote with TENOR "0" fills the spot
                // entry and then also falls into the LRFLAG classification below, so it creates a
                // near, left or right entry as well.
                msg.TENORLIST.Where(s => s.JYFLAG == "1").Foreach(i =>
                {
                    i.QUOTELIST.Foreach(quote =>
                    {
                        if (quote.TENOR == "0")
                        {
                            //  T+0
                            SpotTenorQuoteViewModel.Tenor = quote.TENOR;
                            SpotTenorQuoteViewModel.ValueDate = quote.VALUEDATE;
                            SPOTDATE = quote.VALUEDATE;
                            SpotTenorQuoteViewModel.POINTDEC = msg.SPOTPOINTDEC;
                        }
                        // LRFLAG "0" marks the standard near tenor, "1" the left bracket, and any
                        // other value, null included, the right bracket. A later quote with the
                        // same flag replaces the property, but the earlier entry stays in the
                        // list.
                        if (quote.LRFLAG == "0")
                        {
                            //  生成近端
                            NearTenorQuoteViewModel = new TenorQuoteViewModel()
                            {
                                Tenor = quote.TENOR,
                                ValueDate = quote.VALUEDATE,
                                POINTDEC = msg.POINTDEC
                            };

                            this.NearTenorQuoteList.Add(NearTenorQuoteViewModel);
                            //  将标准期限设定为true
                            this.IsStandardTenor = true;
                        }
                        else if (quote.LRFLAG == "1")
                        {
                            // 生成近端靠左
                            NearLeftTenorQuoteViewModel = new TenorQuoteViewModel()
                            {
                                Tenor = quote.TENOR,
                                ValueDate = quote.VALUEDATE,
                                POINTDEC = msg.POINTDEC
                            };

                            this.NearTenorQuoteList.Add(NearLeftTenorQuoteViewModel);
                        }
                        else
                        {
                            //  生成近端靠右
                            NearRightTenorQuoteViewModel = new TenorQuoteViewModel()
                            {
                                Tenor = quote.TENOR,
                                ValueDate = quote.VALUEDATE,
                                POINTDEC = msg.POINTDEC
                            };

                            this.NearTenorQuoteList.Add(NearRightTenorQuoteViewModel);
                        }
                    });
                });

                // When no LRFLAG "0" quote arrived, the near entry comes from the VALOU value date
                // and tenor and IsStandardTenor stays false, so RefreshPrice will interpolate it
                // between the left and right entries.
                if (!NearTenorQuoteViewModel.NotNull())
                {
                    //  按起息日生成近端
                    NearTenorQuoteViewModel = new TenorQuoteViewModel()
                    {
                        ValueDate = VALUEDATE,
                        Tenor = MMTATenor,
                        POINTDEC = msg.POINTDEC
                    };

                    this.NearTenorQuoteList.Add(NearTenorQuoteViewModel);
                }

                // Fixed points and fees are copied to every list entry whose Tenor matches, so
                // duplicate tenors all receive the same values.
                msg.POINTLIST.ForEach(point =>
                {
                    NearTenorQuoteList.Where(tenor => tenor.Tenor == point.TENOR) .Foreach(tenorQuote =>
                    {
                        if (tenorQuote.NotNull())
                        {
                            tenorQuote.AskFeept = point.ASKFEEPT;
                            tenorQuote.AskPoint = point.ASKPOINT;
                            tenorQuote.BidFeept = point.BIDFEEPT;
                            tenorQuote.BidPoint = point.BIDPOINT;
                        }
                        else
                        {
                            //缺少价格
                            LogHelper.GetDebugLogger().Debug(tenorQuote.Tenor);
                        }
                    });
                });

                // The point row for the reply's own TENOR is then applied to the near entry; this
                // also covers a near entry built from the value date, whose MMTATenor may match no
                // row above.
                var parenttenor = msg.POINTLIST.FirstOrDefault(p => p.TENOR == tenorForPoint);
                this.NearTenorQuoteViewModel.AskPoint = parenttenor.ASKPOINT;
                this.NearTenorQuoteViewModel.AskFeept = parenttenor.ASKFEEPT;
                this.NearTenorQuoteViewModel.BidPoint = parenttenor.BIDPOINT;
                this.NearTenorQuoteViewModel.BidFeept = parenttenor.BIDFEEPT;

                // The countdown length comes from QUOTETIME parsed as int.
                this.Counter.ReqId = this.QuoteReqID;
                this.Counter.Begin(int.Parse(msg.QUOTETIME));
                this.Counter.CounterVisibility = Visibility.Visible;
            }
        }

        //生成CAGIN下单报文
        //CAGINVIEW为下单视图类型
        public override void Order(object param)
        {
            // Shares lockObj with RefreshPrice, so the CAGIN is built from one consistent set of
            // derived rates.
            lock (lockObj)
            {
                this.WaitingBorderTradeVisibility = System.Windows.Visibility.Visible;
                ParentViewModel.IsSwitchEnable = false;
                IsUserCheck = false;
                ParentViewModel.IsTradeMode = false;
                NoRiskControlVisibility = Visibility.Visible;
                // The button parameter is the direction string ("0" or "1"), passed on to
                // GenerateCAGIN and sent as DIRECTION.
                var side = param as string;
                FMTS_CAGIN cagin = GenerateCAGIN(side);
                QuoteDs.SendOrderRequest(cagin);
                // The card is saved under the CAGIN's own REQID, not QuoteReqID.
                DM.SaveSingleItemReq(cagin.PUBLIC.REQID, this);
            }

        }

        /// <summary>
        /// Chooses the side's prices from the near and spot entries derived by RefreshPrice.
        /// </summary>
        public FMTS_CAGIN GenerateCAGIN(string side)
        {

            string price;
            string swapPoint;
            string spotRate;
            string sc;
            // Ask prices apply when the base currency is traded with side "0" or the other
            // currency with side "1". Base with "1", non-base with "0" and any other side value
            // fall to bid.
            if ((IsBaseCCY() && side == "0") || (!IsBaseCCY() && side == "1"))
            {
                price = NearTenorQuoteViewModel.AskRate;
                swapPoint = NearTenorQuoteViewModel.AskShowSwapPoint;
                spotRate = SpotTenorQuoteViewModel.AskRate;
                sc = NearTenorQuoteViewModel.AskFeept;
                
            }
            else
            {
                price = NearTenorQuoteViewModel.BidRate;
                swapPoint = NearTenorQuoteViewModel.BidShowSwapPoint;
                spotRate = SpotTenorQuoteViewModel.BidRate;
                sc = NearTenorQuoteViewModel.BidFeept;
            }
            // PRICE has thousands separators removed; QUOTETIME is the near entry's time, which
            // RefreshPrice sets to the earliest of its source quote times.
            return new FMTS_CAGIN()
                   {
                       PRIVATE = new FMTS_CAGIN_PRIVATE()
                                 {
                                     CURRPAIR = CurrencyPair,
                                     DEALAMT = Volumn.Replace(",", ""),
                                     DEALCCY = Currency,
                                     DIRECTION = side,
                                     PRICE = price.Replace(",", "").ToString(),
                                     SALEPOINT = sc,
                                     SWAPPOINT = swapPoint,
                                     PRODUCTID = Prod,
                                     RISKID = RISKID,
                                     SUBSCRIBEID = SubscribeID,
                                     TENOR = MMTATenor,
                                     TRADEDATE = TRADEDATE,
                                     VALUEDATE= VALUEDATE,
                                     SPOTRATE=spotRate,
                                     QUOTETIME = NearTenorQuoteViewModel.QuoteTime
                                 },
                       PUBLIC = new FMTS_CAGIN_PUBLIC()
                                {
                                    QURUSER = UserId,
                                    QURUSERBRANCH = Branch,
                                    REQID = ReqIDGen.GenReqID(),
                                    REQTIME = DateTime.Now.ToString()
                                }
                   };
        }

        //覆盖父类方法，报价用(推送价格)
        public override void RefreshPrice(FMTS_QUOPO quopo)
        {

            // Shares lockObj with SubscribeQuote and Order, so a push never interleaves with
            // building an order.
            lock (lockObj)
            {
              // Every list entry whose Tenor equals the push's TENOR is updated, and after each
              // one the derived near prices are recomputed once the required inputs are available.
              NearTenorQuoteList.Where(quote => quote.Tenor == quopo.TENOR) .Foreach(tenorQuote =>
                {
                    // For spot, ASK/BID are all-in rates and the swap points are zero. AskRate =
                    // ASK + (AskPoint·Scene + AskFeept)/10^SpotPointDec; BidRate subtracts the
                    // same term built from bid values.
                    if (quopo.TENOR == "0")
                    {

                        tenorQuote.AskAllInRate = quopo.ASK;
                        tenorQuote.BidAllInRate = quopo.BID;

                        tenorQuote.AskSwapPoint = "0";
                        tenorQuote.BidSwapPoint = "0";

                        tenorQuote.Scene = quopo.SCENE;
                        // For example, ASK 6.5000, AskPoint 2, Scene 1, AskFeept 3 and
                        // SpotPointDec 4 give (2+3)/10000 = 0.0005, so with "{0:f4}" AskRate is
                        // "6.5005"; the same bid figures on BID 6.4990 give "6.4985".
                        tenorQuote.AskRate = string.Format(SpotRateDecFormat,(decimal.Parse(tenorQuote.AskAllInRate) + ((decimal.Parse(tenorQuote.AskPoint) * decimal.Parse(tenorQuote.Scene)) + decimal.Parse(tenorQuote.AskFeept)) / (decimal)Math.Pow(10, double.Parse(SpotPointDec))  ));
                        tenorQuote.BidRate =string.Format(SpotRateDecFormat, (decimal.Parse(tenorQuote.BidAllInRate) + -1 * ((decimal.Parse(tenorQuote.BidPoint) * decimal.Parse(tenorQuote.Scene) + decimal.Parse(tenorQuote.BidFeept)) / (decimal)Math.Pow(10, double.Parse(SpotPointDec)))));
                        tenorQuote.QuoteTime = quopo.QUOTETIME;
                        tenorQuote.Avaliable = true;
                    }
                    else
                    {

                        // Non-spot pushes only store the raw swap points, scene and time; rates
                        // for these tenors are derived only through the near entry below.
                        tenorQuote.AskSwapPoint = quopo.ASK;
                        tenorQuote.BidSwapPoint = quopo.BID;
                        tenorQuote.QuoteTime = quopo.QUOTETIME;
                        tenorQuote.Scene = quopo.SCENE;
                        tenorQuote.Avaliable = true;
                    }

                    // Interpolation needs left, right and spot all present and available (see
                    // IsAvaliable); until then nothing is derived and the buy and sell buttons
                    // keep their state.
                    if (!IsStandardTenor && IsAvaliable())
                    {
                        // Fraction of the left-to-right date span covered by the near date, all
                        // dates parsed as yyyyMMdd. For example, 15 days from left to near over 30
                        // days from left to right gives 0.5. Equal left and right dates make the
                        // divisor zero, and the decimal division throws.
                        decimal dayDiff = ((decimal)(DateTime.ParseExact(NearTenorQuoteViewModel.ValueDate, "yyyyMMdd", new CultureInfo("zh-CN"),
                                           DateTimeStyles.AllowWhiteSpaces) -
                         DateTime.ParseExact(NearLeftTenorQuoteViewModel.ValueDate, "yyyyMMdd", new CultureInfo("zh-CN"),
                                      DateTimeStyles.AllowWhiteSpaces)).Days /
                        (DateTime.ParseExact(NearRightTenorQuoteViewModel.ValueDate, "yyyyMMdd", new CultureInfo("zh-CN"),
                                       DateTimeStyles.AllowWhiteSpaces) -
                         DateTime.ParseExact(NearLeftTenorQuoteViewModel.ValueDate, "yyyyMMdd", new CultureInfo("zh-CN"),
                                      DateTimeStyles.AllowWhiteSpaces)).Days);

                        // The ask side adds the near entry's fee and scaled point to the
                        // interpolated value and uses the right entry's Scene. The result is
                        // formatted to ShowPointDec decimals and then combined with the spot ask
                        // rate by GetRate.
                        string askSwapPoint = CaculateSwapPoint(dayDiff, NearRightTenorQuoteViewModel.AskSwapPoint, NearLeftTenorQuoteViewModel.AskSwapPoint, NearTenorQuoteViewModel.AskPoint, NearRightTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.AskFeept, 1);
                        NearTenorQuoteViewModel.AskShowSwapPoint =string.Format(ShowPointDecFormat, decimal.Parse(askSwapPoint));
                        NearTenorQuoteViewModel.AskRate = GetRate(SpotTenorQuoteViewModel.AskRate, NearTenorQuoteViewModel.AskShowSwapPoint, 1);

                        // The bid side passes -1, so the fee and scaled point are subtracted and
                        // GetRate receives the spot bid rate.
                        string bidSwapPoint = CaculateSwapPoint(dayDiff, NearRightTenorQuoteViewModel.BidSwapPoint, NearLeftTenorQuoteViewModel.BidSwapPoint, NearTenorQuoteViewModel.BidPoint, NearRightTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.BidFeept, -1);
                        NearTenorQuoteViewModel.BidShowSwapPoint =string.Format(ShowPointDecFormat, decimal.Parse(bidSwapPoint));
                        NearTenorQuoteViewModel.BidRate = GetRate(SpotTenorQuoteViewModel.BidRate, NearTenorQuoteViewModel.BidShowSwapPoint, -1);

                         // The derived quote takes the earliest of the spot, left and right times,
                         // which are parsed as long.
                         NearTenorQuoteViewModel.QuoteTime =  (new List<long>()
                                                        {
                                                            long.Parse(SpotTenorQuoteViewModel.QuoteTime), 
                                                            long.Parse(NearLeftTenorQuoteViewModel.QuoteTime),
                                                            long.Parse(NearRightTenorQuoteViewModel.QuoteTime)
                                                        }).Min().ToString();

                        // Once the display copies are refreshed, both trade buttons are enabled on
                        // every successful recomputation.
                        SpotAskRate = SpotTenorQuoteViewModel.AskRate;
                        SpotBidRate = SpotTenorQuoteViewModel.BidRate;
                        NearAskRate = NearTenorQuoteViewModel.AskRate;
                        NearBidRate = NearTenorQuoteViewModel.BidRate;
                        AskSwapPoint = NearTenorQuoteViewModel.AskShowSwapPoint;
                        BidSwapPoint = NearTenorQuoteViewModel.BidShowSwapPoint;

                        EnableBuy();
                        EnableSell(); 
                    }
                    else if (IsStandardTenor && SpotTenorQuoteViewModel.Avaliable && NearTenorQuoteViewModel.Avaliable)
                    {
                        // For a standard tenor the pushed swap points belong to the near entry
                        // itself, so only spot and near availability are required and no
                        // interpolation is done.
                        NearTenorQuoteViewModel.AskShowSwapPoint = GetStandardSwapPoint(ShowPointDecFormat, NearTenorQuoteViewModel.AskSwapPoint, NearTenorQuoteViewModel.AskPoint, NearTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.AskFeept, 1);
                        NearTenorQuoteViewModel.BidShowSwapPoint = GetStandardSwapPoint(ShowPointDecFormat, NearTenorQuoteViewModel.BidSwapPoint, NearTenorQuoteViewModel.BidPoint, NearTenorQuoteViewModel.Scene, NearTenorQuoteViewModel.BidFeept, -1);

                        NearTenorQuoteViewModel.AskRate = GetRate(SpotTenorQuoteViewModel.AskRate, NearTenorQuoteViewModel.AskShowSwapPoint, 1);
                        NearTenorQuoteViewModel.BidRate = GetRate(SpotTenorQuoteViewModel.BidRate, NearTenorQuoteViewModel.BidShowSwapPoint, -1);

                        // The time is the earlier of the near and spot quote times.
                        NearTenorQuoteViewModel.QuoteTime = (new List<long>()
                                                        {
                                                            long.Parse(NearTenorQuoteViewModel.QuoteTime), 
                                                            long.Parse(SpotTenorQuoteViewModel.QuoteTime),
                                                        }).Min().ToString();

                        SpotAskRate = SpotTenorQuoteViewModel.AskRate;
                        SpotBidRate = SpotTenorQuoteViewModel.BidRate;
                        NearAskRate = NearTenorQuoteViewModel.AskRate;
                        NearBidRate = NearTenorQuoteViewModel.BidRate;
                        AskSwapPoint = NearTenorQuoteViewModel.AskShowSwapPoint;
                        BidSwapPoint = NearTenorQuoteViewModel.BidShowSwapPoint;

                        EnableBuy();
                        EnableSell(); 
                    }
                });
            }
        }

        /// <summary>
        /// Result = left + (right − left)·dayDiff + side·(fee + point·scene). For example, left 10,
        /// right 30, dayDiff 0.5, fee 3, point 2 and scene 1 give 20 + 5 = 25 on the ask side (side
        /// 1) and 20 − 5 = 15 on the bid side (side −1).
        /// </summary>
        private string CaculateSwapPoint(decimal dayDiff, string rightSwapPoint, string leftSwapPoint, string rightPoint, string scene, string rightFeept, decimal side)
        {
            return (((decimal.Parse(rightSwapPoint) - decimal.Parse(leftSwapPoint)) * dayDiff) +
                    decimal.Parse(leftSwapPoint) +
                    side *
                    (decimal.Parse(rightFeept) + decimal.Parse(rightPoint) * decimal.Parse(scene))).ToString();
        }
        
        /// <summary>
        /// The near entry itself is not checked; only the two brackets and spot are.
        /// </summary>
        private bool IsAvaliable()
        {
            // A missing bracket, for example when the SUBOU had no LRFLAG "1" quote, returns
            // false, so interpolation never runs for that subscription.
            if (NearLeftTenorQuoteViewModel.NotNull() && NearRightTenorQuoteViewModel.NotNull() && SpotTenorQuoteViewModel.NotNull())
            {
                return NearLeftTenorQuoteViewModel.Avaliable && NearRightTenorQuoteViewModel.Avaliable &&
                       SpotTenorQuoteViewModel.Avaliable;
            }
            else
            {
                return false;
            }
        }


        //成交
        public override void Deal(FMTS_CAGOU cagou)
        {
            // The response border is shown and RISKID and TradeID are cleared for both outcomes.
            IShowTipService service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;
            WaitingBorderTradeVisibility = Visibility.Collapsed;
            ResponseInfoBorderVisibility = Visibility.Visible;
            RISKID = "";
            TradeID = "";
            // Only TS "1" counts as a deal: the status returns to INITIATE and the success message
            // is shown.
            if (cagou.TS == "1")
            {
                Status = QuoteStatus.INITIATE;
                SuccessInfoVisi = Visibility.Visible;
                FailedInfoVisi = Visibility.Collapsed;
                NoRiskControlVisibility = Visibility.Visible;
                RISKID = string.Empty;
                ResponseInfo = "已成交";
                // The tenor in the message is the selected tenor's name when TenorType is "1";
                // otherwise it is NearTenor reformatted as yyyyMMdd.
                service.Show(dic["Tip"].ToString(), string.Format("{0}交易号{1},币种对{2} 交易币种{3} 买卖方向{4} 交易金额{5}价格{6} 期限{7}交易成功", ProdConverterHandler.GetProductName(Prod), cagou.TRADE_ID, CurrencyPair, Currency, ParseDirection(cagou.BASEDIRECTION), Volumn, cagou.DEAL_RATE, ((ForwardFIQuoteCardMultiItemViewModel)this.ParentViewModel).TenorType == "1" ? this.ParentViewModel.SelectedTenor.showName :DateTime.Parse(((ForwardFIQuoteCardMultiItemViewModel)this.ParentViewModel).NearTenor).ToString("yyyyMMdd")));
            }
            else
            {
                // On failure Status is left unchanged, and the tip reports FMTSTRADE_ID together
                // with the error code and message.
                SuccessInfoVisi = Visibility.Collapsed;
                FailedInfoVisi = Visibility.Visible;
                service.Show(dic["Tip"].ToString(), string.Format("{0}交易号{1}交易失败,错误代码{2}错误信息{3}", ProdConverterHandler.GetProductName(Prod), cagou.FMTSTRADE_ID, cagou.ERRCODE, cagou.ERRMSG), true);
            }
           
        }

    }
    
}
