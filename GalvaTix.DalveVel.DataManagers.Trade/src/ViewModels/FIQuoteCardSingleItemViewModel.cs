/*
 * Runs one quote card for a single currency pair and tenor: it subscribes to streaming prices,
 * shows adjusted bid and ask rates, places orders and reports trade results. InitiateFIQuoteCard
 * must run first; it links the card to its multi-item parent, resets the card, opens the quote
 * data service and registers the card with the parent. Subscribing takes two round trips.
 * SubscribeQuote asks for value and trade dates, GetValou then sends the subscription, and
 * GetSubou stores the decimal places and spread points from the reply. Each later price push goes
 * through RefreshPrice and formatRate. Order and Deal send an order and show its result, and
 * UnsubcribeQuote cancels the subscription and resets the card. RefreshPrice, Order and
 * SubscribeQuote all lock on lockObj, and each outgoing request ID is saved in DM so the reply can
 * be routed back to this card.
 */
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.PlugInFramework.Core;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class FIQuoteCardSingleItemViewModel : FIQuoteCardSingleItemViewModelBase, IFIQuoteCardSingleItemViewModel
    {
        #region 属性设置
        /// <summary>
        /// 买点差
        /// </summary>
        private string BIDSALEPOINT;

        /// <summary>
        /// 卖点差
        /// </summary>
        private string ASKSALEPOINT;

        /// <summary>
        /// 买点差
        /// </summary>
        private string BIDFEEPT;

        /// <summary>
        /// 卖点差
        /// </summary>
        private string ASKFEEPT;

        /// <summary>
        /// QUOTETIME
        /// </summary>
        private string QUOTETIME;

        /// <summary>
        /// 远端品种值
        /// </summary>
        private string rate;
        /// <summary>
        /// Fires a change notification only when the new string differs from the stored one, so
        /// setting the same value again does not refresh bindings.
        /// </summary>
        public string RATE
        {
            get
            {
                return rate;
            }
            set
            {
                if (value != rate)
                {
                    rate = value;
                    OnPropertyChanged("RATE");
                }
            }
        }

        /// <summary>
        /// 即期报价值
        /// </summary>
        private string spot_rate;
        /// <summary>
        /// Same change-only notification as RATE, for the spot value.
        /// </summary>
        public string SPOT_RATE
        {
            get
            {
                return spot_rate;
            }
            set
            {
                if (value != spot_rate)
                {
                    spot_rate = value;
                    OnPropertyChanged("SPOT_RATE");
                }
            }
        }
        #endregion
        /// <summary>
        /// Tip service from the interaction container, shown through its RealData in GetValou; Deal
        /// and GetSubou look the service up again on their own.
        /// </summary>
        protected CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();

        /// <summary>
        /// Filled from the VALOU reply in GetValou and copied into BUSITYPE of the SUBIN request
        /// that follows it.
        /// </summary>
        public string BusiType = "";

        /// <summary>
        /// 构造方法
        /// </summary>
        public FIQuoteCardSingleItemViewModel()
        {
            // A new card starts as INITIATE, which is also the state Init returns it to.
            Status = DalveVel.Infrastructure.QuoteStatus.INITIATE;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            //重置生成数据，重置界面

            //置买入和卖出报价不可用
            DisableBuy();
            // Both quote buttons stay disabled until formatRate receives a nonzero rate for that
            // side.
            DisableSell();

            //交易量可用
            IsVolumnEnable = true;
            //刷新不可用
            IsRefreshEnable = false;
            // SubscribeQuote sets this to false while a subscription is in progress.
            CanSubscribe = true;

            WaitingBorderTradeVisibility = Visibility.Collapsed;
            WaitingBorderQuoteVisibility = Visibility.Collapsed;
            WaitingBorderRiskVisibility = Visibility.Collapsed;


            //价格不上涨
            AskDownVisibility = Visibility.Collapsed;
            BidDownVisibility = Visibility.Collapsed;

            //价格不下跌
            AskUpVisibility = Visibility.Collapsed;
            BidUpVisibility = Visibility.Collapsed;

            //可订阅
            ParentViewModel.SubscribeVisibility = Visibility.Visible;

            //订阅可用
            ParentViewModel.SubscribeEnabled = true;
            ParentViewModel.UnsubscribeEnabled = false;
            ParentViewModel.IsVolumnEnable = true;
            ParentViewModel.IsSwitchEnable = false;

            // IsUserCheck is false only while IsTradeMode is reset, and it is set back to true
            // right after; Order uses the same sequence.
            IsUserCheck = false;
            ParentViewModel.IsTradeMode = false;
            IsUserCheck = true;

            NoRiskControlVisibility = System.Windows.Visibility.Visible;

            // Zeroing the rates means the first price after a reset always shows an up arrow for
            // any positive rate, because RefreshPrice compares it with zero.
            OrigionAskRate = 0;
            OrigionBidRate = 0;
            NewAskRate = 0;
            NewBidRate = 0;
            AskRateBody = string.Empty;
            AskRateHead = string.Empty;
            AskRateTail = string.Empty;
            BidRateBody = string.Empty;
            BidRateHead = string.Empty;
            BidRateTail = string.Empty;

            // With RateDec empty, formatRate does nothing until GetSubou fills in the decimal
            // places from the subscription reply.
            RateDec = "";
            PointDec = "";

            ResponseInfoBorderVisibility = System.Windows.Visibility.Collapsed;
            FailedInfoVisi = System.Windows.Visibility.Collapsed;
            SuccessInfoVisi = System.Windows.Visibility.Collapsed;

            AskDownVisibility = AskUpVisibility = BidUpVisibility = BidDownVisibility = Visibility.Collapsed;

            // The quote borders cover the price until formatRate has a nonzero rate to display.
            BidQuoteBorderVisibility = AskQuoteBorderVisibility = Visibility.Visible;

            //可订阅
            Status = DalveVel.Infrastructure.QuoteStatus.INITIATE;
        }

        /// <summary>
        /// 初始化FIQCSIVM
        /// </summary>
        /// <param name="MultiViewModel">FIQCMIVM</param>
        internal void InitiateFIQuoteCard(FIQuoteCardMultiItemViewModel MultiViewModel)
        {
            // ParentViewModel is assigned first because Init writes several of the parent's
            // properties.
            ParentViewModel = MultiViewModel;
            base.Init();
            Init();
            Prod = MultiViewModel.ParentViewModel.PlugInInfoModel.Product;
            TradeType = MultiViewModel.ParentViewModel.PlugInInfoModel.TradeType;
            QuoteChannelName = MultiViewModel.QuoteChannelName;
            // quoteDs is bound to the parent's channel name and is used later for subscribing and
            // unsubscribing.
            quoteDs = initDataService(QuoteChannelName);

            // Copies the key and display name into a new ComboxItem rather than sharing the
            // parent's tenor object.
            TENOR = new ComboxItem(MultiViewModel.Tenor.showKey, MultiViewModel.Tenor.showName);
            CurrencyPair = MultiViewModel.CurrencyPair;
            Currency = MultiViewModel.Currency;
            // Registers this card with the multi-item parent once its fields are set.
            MultiViewModel.AddExt(this);
        }

        /// <summary>
        /// An acknowledged response lets the parent enable switching to the trade view.
        /// </summary>
        public override void ConfirmResponse(object param)
        {
            //更换成交易界面
            ParentViewModel.IsSwitchEnable = true;
        }

        /// <summary>
        /// 聚焦时被触发
        /// </summary>
        /// <param name="param"></param>
        public override void Refresh(object param)
        {
        }

        /// <summary>
        /// 生成风控请求
        /// </summary>
        /// <returns></returns>
        public FMTS_RSKIN GenerateFMTS_RSKIN()
        {
            // Builds a risk request from the current pair, currency and volume. Volumn has its
            // commas removed and is reparsed as a double, so "1,000,000" is sent as "1000000"; any
            // volume that does not parse throws here.
            FMTS_RSKIN rskin = new FMTS_RSKIN()
            {
                PRIVATE = new FMTS_RSKIN_PRIVATE()
                {
                    CCYPAIR = CurrencyPair,
                    DEALCCY = Currency,
                    VOLUMN = double.Parse(Volumn.Replace(",", "")).ToString()
                },
                PUBLIC = new FMTS_RSKIN_PUBLIC()
                {
                    BRANCH = branch,
                    PROD = Prod,
                    REQID = RiskReqID,
                    REQTIME = DateTime.Now.ToString(),
                    TRADETYPE = TradeType,
                    USERID = userid,
                    TRADESUBTYPE = ""
                }
            };
            return rskin;
        }

        /// <summary>
        /// 取消订阅
        /// </summary>
        public override void UnsubcribeQuote()
        {
            // Acts only on a subscribed card. It sends the cancel request, drops the pending
            // QuoteReqID from DM, then resets the card through Init, which sets Status back to
            // INITIATE.
            if (Status == DalveVel.Infrastructure.QuoteStatus.SUBSCRIBE)
            {
                FMTS_CANFI fmt = GenerateCANFI();
                quoteDs.UnsubscribeQuote(fmt);
                DM.RemoveSingleItemReq(QuoteReqID);
                Init();
            }
        }

        /// <summary>
        /// 生成CANFI
        /// </summary>
        /// <returns></returns>
        public FMTS_CANFI GenerateCANFI()
        {
            // Cancels by both QUOTEID and SUBSCRIBEID and sends a fixed REMARK of "1". The request
            // gets its own new REQID, separate from QuoteReqID.
            FMTS_CANFI fmts = new FMTS_CANFI()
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

            return fmts;
        }
        /// <summary>
        /// 取消风控
        /// </summary>
        public override void ReleaseRiskControl()
        {
            // Passes false to ApplyRiskControl to release rather than apply the risk control.
            ApplyRiskControl(false);
        }

        public override void RefreshPrice(DalveVel.Infrastructure.Communication.Quote.FMTS_QUOPO quopo)
        {
            // Runs on a thread-pool task, so the caller returns before the prices change. The lock
            // keeps this update from interleaving with Order, which reads the rate pieces.
            Task t = new TaskFactory().StartNew(() =>
            {
                lock (lockObj)
                {
                    // Each push refreshes the subscription ID and quote time, and Order later
                    // sends both in the CAGIN.
                    SubscribeID = quopo.SUBSCRIBEID;
                    //交易时间
                    QUOTETIME = quopo.QUOTETIME;

                    //**************买入价**********************
                    OrigionBidRate = NewBidRate;

                    // Spread in price units is (fee point + SCENE × sale point) / 10^PointDec. For
                    // example, fee "2", SCENE "1", sale point "3" and PointDec "4" give (2 + 3) /
                    // 10000 = 0.0005. This needs GetSubou to have set the point fields and
                    // PointDec first, otherwise double.Parse throws.
                    decimal bidPointRate = (decimal)((double.Parse(BIDFEEPT) + double.Parse(quopo.SCENE) * double.Parse(BIDSALEPOINT)) / Math.Pow(10, double.Parse(PointDec)));
                    // The client bid is the market bid minus the spread, rounded to RateDec
                    // places. For example, 6.1234 − 0.0005 with RateDec "4" gives 6.1229.
                    NewBidRate = decimal.Parse((decimal.Parse(quopo.BID) - bidPointRate).ToString("f" + RateDec));

                    // Compares with the previous displayed bid to choose the arrow: up if higher,
                    // none if equal, down if lower.
                    if (OrigionBidRate < NewBidRate)
                    {
                        BidDownVisibility = Visibility.Collapsed;
                        BidUpVisibility = Visibility.Visible;
                    }
                    else if (OrigionBidRate == NewBidRate)
                    {
                        BidDownVisibility = Visibility.Collapsed;
                        BidUpVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        BidDownVisibility = Visibility.Visible;
                        BidUpVisibility = Visibility.Collapsed;
                    }

                    //**************卖出价***********************
                    OrigionAskRate = NewAskRate;

                    // Ask spread uses the same formula as the bid, with the ask fee and sale
                    // points.
                    decimal askPointRate = (decimal)((double.Parse(ASKFEEPT) + double.Parse(quopo.SCENE) * double.Parse(ASKSALEPOINT)) / Math.Pow(10, double.Parse(PointDec)));
                    // The client ask is the market ask plus the spread, so the ask moves away from
                    // the bid. For example, 6.1240 + 0.0005 gives 6.1245.
                    NewAskRate = decimal.Parse((decimal.Parse(quopo.ASK) + askPointRate).ToString("f" + RateDec));

                    // Arrow selection for the ask works the same way as for the bid.
                    if (OrigionAskRate < NewAskRate)
                    {
                        AskDownVisibility = Visibility.Collapsed;
                        AskUpVisibility = Visibility.Visible;
                    }
                    else if (OrigionAskRate == NewAskRate)
                    {
                        AskDownVisibility = Visibility.Collapsed;
                        AskUpVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        AskDownVisibility = Visibility.Visible;
                        AskUpVisibility = Visibility.Collapsed;
                    }

                    // Splits both new rates into display pieces; this also writes NewBidRate and
                    // NewAskRate back from those pieces.
                    FormatRate();
                }
            });
        }

        /// <summary>
        /// Formats the bid first, then the ask, using the rates RefreshPrice just computed.
        /// </summary>
        public void FormatRate()
        {
            formatRate(NewBidRate, true);
            formatRate(NewAskRate, false);
        }

        /// <summary>
        /// Splits a rate into head, body and tail strings, so the body can be shown apart from the
        /// leading and trailing digits, and enables that side's quote button.
        /// </summary>
        public void formatRate(decimal rate, bool isBid)
        {
            // The digit layout is looked up per currency pair in the top-level view model's
            // decimal configuration.
            var config = ParentViewModel.ParentViewModel.DecimalConfigViewModel.DecimalConfigItemCollection.FirstOrDefault(d => d.CurrencyPair == CurrencyPair);
            if (StringExtensions.NotNullAndEmpty(RateDec))
            {
                int rateDec = int.Parse(RateDec);
                // Formatting only runs when the body has at most 6 digits, the tail at most 2, and
                // the tail is no longer than the rate's decimal places; otherwise the display
                // keeps its old values.
                if (config.BodyLength <= 6 && config.TailLength <= 2 && config.TailLength <= rateDec)
                {

                    // A zero rate hides the price behind its border and disables that side instead
                    // of showing "0".
                    if (0 == rate)
                    {
                        if (isBid)
                        {
                            BidQuoteBorderVisibility = Visibility.Visible;
                            IsBidQuoteEnable = false;
                        }
                        else
                        {
                            AskQuoteBorderVisibility = Visibility.Visible;
                            IsAskQuoteEnable = false;
                        }
                    }
                    else
                    {
                        // Digits are counted with the point removed, and indexOfPoint remembers
                        // where to put it back. For example, 6.1229 with RateDec 4 gives allNumber
                        // "61229" and indexOfPoint 1.
                        string tempRate = rate.ToString("f" + RateDec);
                        string tail = string.Empty;
                        string body = string.Empty;
                        string head = string.Empty;
                        int indexOfPoint = tempRate.IndexOf('.');
                        string allNumber = tempRate.Replace(".", string.Empty);

                        if (config.TailLength > 0)
                        {
                            // The tail is the last TailLength digits; with TailLength 1, "61229"
                            // gives tail "9".
                            tail = allNumber.Substring(allNumber.Length - config.TailLength, config.TailLength);
                        }

                        int bodyLength = config.BodyLength;
                        // If enough digits remain, the body is the BodyLength digits before the
                        // tail and the head is everything left over. With BodyLength 2, that gives
                        // body "22" and head "61".
                        if (!(allNumber.Length - config.TailLength - config.BodyLength < 0))
                        {
                            body = allNumber.Substring(allNumber.Length - config.TailLength - config.BodyLength, config.BodyLength);
                            if (allNumber.Length - config.TailLength - config.BodyLength != 0)
                            {
                                head = allNumber.Substring(0, allNumber.Length - config.BodyLength - config.TailLength);
                            }
                        }
                        else
                        {
                            // If there are too few digits, the body shrinks to what is left and
                            // the head stays empty. For example, "123" with tail 1 and body 4
                            // gives bodyLength 4 + (3 − 1 − 4) = 2, so body "12" and tail "3".
                            bodyLength += allNumber.Length - config.TailLength - config.BodyLength;
                            body = allNumber.Substring(0, bodyLength);
                        }

                        // The decimal point goes back into whichever piece holds position
                        // indexOfPoint. Head "61" with index 1 becomes "6.1"; with an empty head
                        // and body "12", the body becomes "1.2".
                        if (head.Length >= indexOfPoint)
                        {
                            head = head.Insert(indexOfPoint, ".");
                        }
                        else if (head.Length + body.Length >= indexOfPoint)
                        {
                            body = body.Insert(indexOfPoint - head.Length, ".");
                        }
                        else if (head.Length + body.Length + tail.Length >= indexOfPoint)
                        {
                            tail = tail.Insert(indexOfPoint - head.Length - body.Length, ".");
                        }

                        if (isBid)
                        {
                            BidQuoteBorderVisibility = Visibility.Collapsed;
                            BidRateBody = body;
                            BidRateHead = head;
                            BidRateTail = tail;
                            // NewBidRate is rebuilt from the joined pieces, so the next
                            // RefreshPrice compares against exactly the rate that was shown.
                            NewBidRate = decimal.Parse(BidRateHead + BidRateBody + BidRateTail);
                            IsBidQuoteEnable = true;
                        }
                        else
                        {
                            AskQuoteBorderVisibility = Visibility.Collapsed;
                            AskRateBody = body;
                            AskRateHead = head;
                            AskRateTail = tail;
                            // Same write-back for the ask.
                            NewAskRate = decimal.Parse(AskRateHead + AskRateBody + AskRateTail);
                            IsAskQuoteEnable = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据交易算法T计算交易金额
        /// </summary>
        public void InitTrdaAlgorithmTrade() { }

        /// <summary>
        /// Maps the codes "1" to "6" to side labels and returns "Unknown" for any other value,
        /// including null.
        /// </summary>
        public string ParseSide(string p)
        {
            switch (p)
            {
                case "1":
                    return "Buy";
                case "2":
                    return "Sell";
                case "3":
                    return "Sell/Buy";
                case "4":
                    return "Buy/Sell";
                case "5":
                    return "Lend(indepositdeals)";
                case "6":
                    return "Borrow(indepositdeals)";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="param"></param>
        public override void Order(object param)
        {
            // Order locks on the same object as RefreshPrice, so the rate pieces it reads cannot
            // change in the middle of building the order.
            lock (lockObj)
            {
                WaitingBorderTradeVisibility = Visibility.Visible;
                ParentViewModel.IsSwitchEnable = false;
                IsUserCheck = false;
                ParentViewModel.IsTradeMode = false;
                IsUserCheck = true;
                NoRiskControlVisibility = System.Windows.Visibility.Visible;
                string side = param as string;
                FMTS_CAGIN CAGIN;
                // Side "0" on a base-currency card, or side "1" on a card that is not base
                // currency, uses the displayed ask and the ask fee point. Every other combination
                // uses the bid.
                if ((side == "0" && IsBaseCCY()) || (side == "1" && (!IsBaseCCY())))
                {
                    CAGIN = GenerateCAGIN(side, AskRateHead + AskRateBody + AskRateTail, ASKFEEPT);
                }
                else
                {
                    CAGIN = GenerateCAGIN(side, BidRateHead + BidRateBody + BidRateTail, BIDFEEPT);
                }
                // The order's REQID is saved in DM after sending, so the CAGOU reply can be routed
                // back to Deal on this card.
                QuoteDs.SendOrderRequest(CAGIN);
                DM.SaveSingleItemReq(CAGIN.PUBLIC.REQID, this);
            }
        }

        /// <summary>
        /// generate CAGIN
        /// </summary>
        /// <param name="side">Transaction direction</param>
        /// <param name="price">transaction rate</param>
        /// <param name="point">sale point</param>
        /// <returns></returns>
        public FMTS_CAGIN GenerateCAGIN(string side, string price, string point)
        {
            // DEALAMT is Volumn with its commas removed but not reparsed. The point argument goes
            // out as SALEPOINT, and RISKID, SUBSCRIBEID, the dates and QUOTETIME come from the
            // card's current state.
            return new FMTS_CAGIN()
            {
                PRIVATE = new FMTS_CAGIN_PRIVATE()
                {
                    CURRPAIR = CurrencyPair,
                    DEALAMT = Volumn.Replace(",", ""),
                    DEALCCY = Currency,
                    DIRECTION = side,
                    PRICE = price.ToString(),
                    SALEPOINT = point,
                    PRODUCTID = Prod,
                    RISKID = RISKID,
                    SUBSCRIBEID = SubscribeID,
                    TENOR = TENOR.showKey,
                    TRADEDATE = TRADEDATE,
                    VALUEDATE = VALUEDATE,
                    QUOTETIME = QUOTETIME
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

        /// <summary>
        /// 交易处理
        /// </summary>
        /// <param name="cagou"></param>
        /// <returns></returns>
        public override void Deal(FMTS_CAGOU cagou)
        {
            // Handles the order reply. It clears the trade wait and risk and trade IDs, returns
            // the card to SUBSCRIBE whatever the result, and reports the outcome in a tip.
            var service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;
            WaitingBorderTradeVisibility = System.Windows.Visibility.Collapsed;
            ResponseInfoBorderVisibility = System.Windows.Visibility.Visible;
            Status = DalveVel.Infrastructure.QuoteStatus.SUBSCRIBE;
            RISKID = "";
            TradeID = "";
            // TS "1" means success; the tip lists the trade ID, pair, currency, direction, volume,
            // deal rate and tenor. Any other TS shows FMTSTRADE_ID with the error code and
            // message.
            if (cagou.TS == "1")
            {
                SuccessInfoVisi = System.Windows.Visibility.Visible;
                FailedInfoVisi = System.Windows.Visibility.Collapsed;
                NoRiskControlVisibility = System.Windows.Visibility.Visible;
                RISKID = string.Empty;
                service.Show(dic["Tip"].ToString(), string.Format("{0}交易号{1},币种对{2} 交易币种{3} 买卖方向{4} 交易金额{5}价格{6} 期限{7}交易成功",
                    ProdConverterHandler.GetProductName(Prod), cagou.TRADE_ID, CurrencyPair, Currency, ParseDirection(cagou.BASEDIRECTION), Volumn, cagou.DEAL_RATE, TENOR.showName));
            }
            else
            {
                SuccessInfoVisi = System.Windows.Visibility.Collapsed;
                FailedInfoVisi = System.Windows.Visibility.Visible;
                service.Show(dic["Tip"].ToString(), string.Format("{0}交易号{1}交易失败,错误代码{2}错误信息{3}", 
                    ProdConverterHandler.GetProductName(Prod), cagou.FMTSTRADE_ID, cagou.ERRCODE, cagou.ERRMSG), true);
            }
        }


        /// <summary>
        /// 订阅
        /// </summary>
        public override void SubscribeQuote()
        {
            // Starts the subscription by asking for value and trade dates first; the actual SUBIN
            // is sent from GetValou only when that reply succeeds.
            lock (lockObj)
            {
                CanSubscribe = false;
                WaitingBorderQuoteVisibility = System.Windows.Visibility.Visible;
                SuccessInfoVisi = System.Windows.Visibility.Collapsed;
                FailedInfoVisi = System.Windows.Visibility.Collapsed;
                ParentViewModel.IsVolumnEnable = false;
                IsVolumnEnable = false;
                ParentViewModel.SubscribeEnabled = false;
                FMTS_VALIN valin = GenerateFMTS_VALIN();
                // The VALIN REQID is saved in DM so the VALOU reply reaches GetValou on this card.
                QuoteDs.SendRequestForVauleTradeDate(valin);
                DM.SaveSingleItemReq(valin.PUBLIC.REQID, this);
            }
        }

        /// <summary>
        /// 生成FMTS_VALIN
        /// </summary>
        /// <returns></returns>
        public FMTS_VALIN GenerateFMTS_VALIN()
        {
            // BUSITYPE and DEALTYPE are fixed at "1". The user and branch come from DataCenter,
            // and REQTIME is set as a DateTime rather than a string.
            FMTS_VALIN fmts = new FMTS_VALIN()
            {
                PRIVATE = new FMTS_VALIN_PRIVATE()
                {
                    CURRPAIR = CurrencyPair,
                    PROD = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                    TENOR = TENOR.showKey,
                    BUSITYPE = "1",
                    DEALTYPE = "1"
                },
                PUBLIC = new FMTS_VALIN_PUBLIC()
                {
                    REQID = ReqIDGen.GenReqID(),
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
            return fmts;
        }
        /// <summary>
        /// 获取valou处理
        /// </summary>
        /// <param name="msg"></param>
        public void GetValou(FMTS_VALOU msg)
        {
            // Any TS other than "1" is a failure: it hides the wait border, shows and logs the
            // error, re-enables the parent's volume input and hands control back to the parent's
            // GetSubou.
            if (!"1".Equals(msg.PUBLIC.TS))
            {
                WaitingBorderQuoteVisibility = Visibility.Collapsed;
                service.RealData.Show(dic["Tip"].ToString(), msg.PUBLIC.REQID + "起息日获取异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
                ParentViewModel.IsVolumnEnable = true;
                ParentViewModel.GetSubou();
                LogHelper.GetSystemLogger().Info(msg.PUBLIC.REQID + "起息日获取异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
            }
            else
            {
                // Stores the dates, tenor and business type that GenerateSUBIN copies into the
                // subscription request.
                VALUEDATE = msg.PUBLIC.VALUEDATE;
                TRADEDATE = msg.PUBLIC.DEALDATE;
                ParentViewModel.TRADEDATE = msg.PUBLIC.DEALDATE;
                MMTATenor = msg.PUBLIC.TENOR;
                BusiType = msg.PUBLIC.BUSITYPE;

                SendSubin();
            }
        }

        /// <summary>
        /// GenerateSUBIN creates a new QuoteReqID, and that ID is what gets registered in DM, so
        /// the SUBOU reply and a later cancel both use it.
        /// </summary>
        private void SendSubin()
        {
            FMTS_SUBIN sub = GenerateSUBIN();
            quoteDs.SubscribeQuote(sub);
            DM.SaveSingleItemReq(QuoteReqID, this);
        }

        /// <summary>
        /// GenerateSUBIN
        /// </summary>
        /// <returns>SUBIN信息</returns>
        public FMTS_SUBIN GenerateSUBIN()
        {
            // Each subscription gets a fresh QuoteReqID, which replaces the one the cancel request
            // and DM rely on.
            NewQuoteReqID();
            FMTS_SUBIN SUBIN = new FMTS_SUBIN
            {
                PUBLIC = new SUBIN_PUBLIC
                {
                    REQID = QuoteReqID,
                    REQTIME = DateTime.Now.ToString(),
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = branch
                },
                PRIVATE = new SUBIN_PRIVATE
                {
                    CURRPAIR = CurrencyPair,
                    DEALAMT = double.Parse(Volumn.Replace(",", "")).ToString(),
                    DEALCCY = Currency,
                    PRODUCTID = Prod,
                    TENOR = TENOR.showKey,
                    TRADEDATE = TRADEDATE,
                    VALUEDATE = VALUEDATE,
                    BUSITYPE = BusiType

                }
            };
            return SUBIN;
        }

        /// <summary>
        /// 获取subou处理
        /// </summary>
        /// <param name="msg"></param>
        public override void GetSubou(FMTS_SUBOU msg)
        {
            // The tip title comes from the first merged application resource dictionary.
            ResourceDictionary collection = Application.Current.Resources.MergedDictionaries[0];
            WaitingBorderQuoteVisibility = Visibility.Collapsed;
            // A failed SUBOU reports the error, re-enables the parent's volume input and returns
            // control to the parent; the card stays unsubscribed.
            if (!"1".Equals(msg.TS))
            {
                InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData.Show(collection["Tip"].ToString(), ProdConverterHandler.GetProductName(Prod) + "订阅号" + msg.REQID + "订阅异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG + "请重新发起订阅");
                ParentViewModel.IsVolumnEnable = true;
                ParentViewModel.GetSubou();
            }
            else
            {
                ParentViewModel.IsSwitchEnable = true;

                SubscribeID = msg.SUBSCRIBEID;
                // Success marks the card SUBSCRIBE, which UnsubcribeQuote requires, and swaps the
                // parent's subscribe control for unsubscribe.
                Status = DalveVel.Infrastructure.QuoteStatus.SUBSCRIBE;
                ParentViewModel.SubscribeVisibility = Visibility.Collapsed;
                ParentViewModel.UnsubscribeEnabled = true;

                SubscribeID = msg.SUBSCRIBEID;
                // RateDec and PointDec must be set here before prices arrive, because RefreshPrice
                // and formatRate parse them.
                RateDecFormat = "{0:f" + msg.RATEDEC + "}";
                RateDec = msg.RATEDEC;
                PointDecFormat = "{0:f" + msg.POINTDEC + "}";
                PointDec = msg.POINTDEC;
                TENORLIST = msg.TENORLIST;
                // Only the first POINTLIST entry supplies the fee and sale points used in every
                // later price adjustment.
                BIDSALEPOINT = msg.POINTLIST.FirstOrDefault().BIDPOINT;
                BIDFEEPT = msg.POINTLIST.FirstOrDefault().BIDFEEPT;
                ASKSALEPOINT = msg.POINTLIST.FirstOrDefault().ASKPOINT;
                ASKFEEPT = msg.POINTLIST.FirstOrDefault().ASKFEEPT;
            }
        }
    }
}
