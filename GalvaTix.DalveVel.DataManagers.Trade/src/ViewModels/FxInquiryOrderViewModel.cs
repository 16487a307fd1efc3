/*
 * View model for one foreign-exchange pending-order card. It either builds a new order from a
 * parent quote card (Initiate) or shows an existing order read-only (InitData). Confirm checks the
 * inputs, builds a FMTS_10020 request from the selected order type, tenor, currency, volume and
 * prices, sends it through QuoteDs, and registers its request id with the trade data manager.
 * Cancel and BuyCommand send FMTS_10030 requests for the same TradeId that differ only in
 * OPERTYPE. GenerateFMTS_10011 applies the auto-answer reply. A worker thread counts PriceTimeout
 * down once per second; when it reaches zero it disables the buttons and removes the card's RFQ
 * item on the UI dispatcher, while RejectCommand sends a refusal and aborts that thread.
 */
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.PlugInFramework.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// Many members used here (TradeViewModel, ParentViewModel, QuoteDs, PriceTimeout,
    /// rfqItemSample, Dispatcher, the Is*Enable flags) come from FxFrqViewModelBase; this class
    /// adds the pending-order fields and the message building.
    /// </summary>
    public class FxInquiryOrderViewModel : FxFrqViewModelBase
    {
        /// <summary>
        /// Countdown thread created by TimeOutThread and stopped by RejectCommand and StopThread;
        /// it stays null until TimeOutThread runs with a non-empty PriceTimeout, and only the most
        /// recently started thread is kept.
        /// </summary>
        protected Thread thread = null;
        public string MMTATenor = string.Empty;

        /// <summary>
        /// Resolved once when the field is initialised, taking the first registered
        /// IShowTipService; its RealData shows the tips in GenerateFMTS_10011, RejectCommand and
        /// StartTimeOut, separately from showTipService, which Initiate sets.
        /// </summary>
        protected CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
        /// <summary>
        /// Main order type chosen by the user; its showKey "3" switches validation and message
        /// building to the two-leg OCO form that uses orderType1 and orderType2.
        /// </summary>
        private ComboxItem orderType;
        private ComboxItem orderType1;
        private ComboxItem orderType2;
        /// <summary>
        /// price belongs to the single-leg order, while price1 and price2 are the two OCO legs; all
        /// three stay strings with possible thousands commas until GenerateFMTS_10020 strips the
        /// commas.
        /// </summary>
        private string price;
        private string price1;
        private string price2;
        private string cancelReqId;
        private string buyReqId;
        /// <summary>
        /// The main list gets three entries including OCO, but the leg list gets only keys "1" and
        /// "2", so a leg can never itself be an OCO order.
        /// </summary>
        private ObservableCollection<ComboxItem> orderTypeList = new ObservableCollection<ComboxItem>();
        private ObservableCollection<ComboxItem> orderTypeList1 = new ObservableCollection<ComboxItem>();
        private string orderTradeDirection;
        private string orderTradeDirection1;
        private string orderTradeDirection2;
        private DateTime? orderValidTime;

        private Visibility _singleOrderVisibility = Visibility.Collapsed;
        private Visibility _oCOorderVisibility = Visibility.Collapsed;
        private Visibility _orderTimeVisibility = Visibility.Visible;

        /// <summary>
        /// Raw flag copied from the FMTS_10011 reply and sent back unchanged as AUTODEALFLAG in
        /// FMTS_10020; AutoAnswer holds only the display text.
        /// </summary>
        public string Autodictemp;// 是否自动应答

        private string autoAnswer;

        private string autoAnswerTime;

        private string currPair;

        private int rateDecimal;

        private string tradeStatus = "0";

        private string tradeStatusName;

        private string trustDate;

        private string opertype = "0";

        private string reqID; 

        private string authFlag;

        /// <summary>
        /// Toggled by ButtonControl together with the other input flags; starts disabled.
        /// </summary>
        private bool detailEnabled = false;

        private bool orderTypeEnabled = true;

        private string tradeDate;

        private string valueDate;

        private string ocoSide;

        /// <summary>
        /// These three visibilities are not set directly by the card; the TradeDate, ValueDate and
        /// OcoSide setters switch them whenever those values become empty or non-empty.
        /// </summary>
        private Visibility tradeDateVisibility=Visibility.Collapsed;

        private Visibility valueDateVisibility = Visibility.Collapsed;

        private Visibility ocoSideVisibility = Visibility.Collapsed;

        /// <summary>
        /// Chains to the parameterless constructor first, so AuthCommand and DM exist before
        /// TradeViewModel is stored; InitData, Cancel, BuyCommand and RejectCommand all read
        /// TradeViewModel, so cards for existing orders need this constructor.
        /// </summary>
        public FxInquiryOrderViewModel(TradeViewModelBase tradeViewModel)
            : this()
        {
            TradeViewModel = tradeViewModel;
        }

        public FxInquiryOrderViewModel()
            : base()
        {
            // Binds the authorisation button to Auth, which only publishes an event.
            AuthCommand = new BasicCommand<object>(Auth);
            DataCenter dataCenter = DataCenter.Instance;
            // DM holds the TradeDataManager for the current AppDomain; the request ids registered
            // with it are how incoming replies find this card.
            DM = dataCenter.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
        }

        /// <summary>
        /// Sets up a card for a new order from its parent quote card. The order of steps matters:
        /// ParentViewModel must be assigned before InitTenorList, which reads
        /// ParentViewModel.ParentViewModel.TenorCollection, and the tenor list must exist before
        /// SelectedTenor is matched against it.
        /// </summary>
        public virtual void Initiate(FIQuoteCardMultiItemViewModelBase MultiViewModel)
        {
            init();
            QuoteChannelName = MultiViewModel.QuoteChannelName;
            QuoteDs = initDataService(MultiViewModel.QuoteChannelName);
            showTipService = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;
            // dic is the first merged resource dictionary; every tip later uses dic["Tip"] as its
            // title, so that key must exist there.
            dic = Application.Current.Resources.MergedDictionaries[0];
            ParentViewModel = MultiViewModel;
            CcyPair = MultiViewModel.CurrencyPair;
            InitTenorList();
            // The pair is split on '.', so "USD.CAD" adds "USD" then "CAD"; a pair with no '.'
            // makes Split return one element, and the [1] index throws IndexOutOfRangeException.
            DealCurrencyList.Add(CcyPair.Split('.')[0]);
            DealCurrencyList.Add(CcyPair.Split('.')[1]);
            InitOrderTypeList();
            InitOrderTypeList1();
            ValidReqId = MultiViewModel.ValidReqId;
            // Matched by showKey, so FirstOrDefault gives null when the parent's tenor was removed
            // from this list; for example, tenor "902" on USD.CAD leaves SelectedTenor null, and
            // NotEmptyValidMsg then blocks Confirm.
            SelectedTenor=TenorList.Where(s => s.showKey == MultiViewModel.Tenor.showKey).FirstOrDefault();
            DealCurrency = MultiViewModel.Currency;
            // Validity time defaults to the moment the card is initialised.
            OrderValidTime = DateTime.Now;
        }

        /// <summary>
        /// Loads an existing order for display and locks all inputs. Unlike Initiate, it reduces
        /// the tenor list to the order's own tenor, matches order types by display name, and takes
        /// the data service channel from TradeViewModel instead of a parent card.
        /// </summary>
        public virtual void InitData(InquiryOrderItem orderitem)
        {

            CcyPair = orderitem.CcyPair;
            // Builds a one-item tenor list whose key and name are both the stored tenor string, so
            // SelectedTenor always resolves to it.
            InitSelectedTenorList((orderitem.Tenor));
            DealCurrencyList.Add(CcyPair.Split('.')[0]);
            DealCurrencyList.Add(CcyPair.Split('.')[1]);
            TradeStatus = orderitem.OrderStatusDic;
            InitOrderTypeList();
            InitOrderTypeList1();
            // Stays null if the order's deal currency is neither side of the pair.
            DealCurrency = (DealCurrencyList.Where(s => s == orderitem.DealCurrency)).FirstOrDefault();
            Volumn = orderitem.Volumn;
            // Order types are looked up by showName, not showKey, so the stored order must carry
            // the same display text as InitOrderTypeList; any other text leaves OrderType null.
            OrderType = OrderTypeList.Where(s => s.showName == orderitem.OrderType).FirstOrDefault();
            OrderType1 = OrderTypeList1.Where(s => s.showName == orderitem.OrderType1).FirstOrDefault();
            Price = orderitem.Price1;
            Price1 = orderitem.Price1;
            OrderTradeDirection1 = orderitem.TradeDirection1;
            OrderTradeDirection2 = orderitem.TradeDirection2;
            OrderType2 = OrderTypeList1.Where(s => s.showName == orderitem.OrderType2).FirstOrDefault();
            Price2 = orderitem.Price2;
            // DateTime.Parse throws FormatException on text it cannot read and
            // ArgumentNullException on null, so an order without a valid validity time stops
            // InitData at this point, leaving the later fields unset.
            OrderValidTime = DateTime.Parse(orderitem.OrderValidTime);
            BranchCode = orderitem.BranchId;
            Branch = orderitem.BranchName;
            AutoAnswer = orderitem.AutoFlag;
            // An existing order can be viewed but not edited, so direction, currency, volume,
            // tenor and order type are all disabled.
            BuyRadioButtonEnabled = false;
            SellRadioButtonEnabled = false;
            DealCurrencyEnabled = false;
            VolumnEnabled = false;
            TenorEnabled = false;
            OrderTypeEnabled = false;
            QuoteDs = initDataService(TradeViewModel.QuoteChannelName);
            TradeId = orderitem.TradeId;
            OcoSide = orderitem.OcoSide;
            ValueDate = orderitem.ValueDate;
            TradeDate = orderitem.TradeDate;
            AutoAnswerTime = orderitem.AutoAnswerTime;
        }

        /// <summary>
        /// If NotEmptyValidMsg fails, the method returns silently with no message to the user. On
        /// success it sends the order and registers the new request id twice, once against the
        /// multi-item parent card and once against that card's parent, then switches the buttons to
        /// the waiting state.
        /// </summary>
        public override void Confirm(object param)
        {
            
            if (NotEmptyValidMsg())
            {
                // QuoteReqId must be generated before GenerateFMTS_10020 because that method
                // copies it into PUBLIC.REQID.
                QuoteReqId = ReqIDGen.GenReqID();
                RfqTime = DateTime.Now.ToString();
                FMTS_10020 msg = GenerateFMTS_10020();
                QuoteDs.SendRequestForTradeMsg(msg);
                DM.SaveMutilViewModelReq(QuoteReqId, ParentViewModel);
                DM.SaveReqID(QuoteReqId, ParentViewModel.ParentViewModel);
                ButtonControl("1");
            }
        }

        /// <summary>
        /// Switches between two button states by exact string comparison: "1" shows submit and
        /// reject and locks the inputs, and any other value, including null, restores confirm and
        /// close and unlocks them.
        /// </summary>
        public void ButtonControl(String flag)
        {
            if (flag == "1")
            {
                ConfirmVisibility = Visibility.Collapsed;
                BuySubmitVisibility = Visibility.Visible;
                CloseVisibility = Visibility.Collapsed;
                BuyRejectVisibility = Visibility.Visible;
                BuyRadioButtonEnabled = false;
                SellRadioButtonEnabled = false;
                DealCurrencyEnabled = false;
                VolumnEnabled = false;
                TenorEnabled = false;
                DetailEnabled = false;
            }
            else
            {
                ConfirmVisibility = Visibility.Visible;
                BuySubmitVisibility = Visibility.Collapsed;
                CloseVisibility = Visibility.Visible;
                BuyRejectVisibility = Visibility.Collapsed;
                BuyRadioButtonEnabled = true;
                SellRadioButtonEnabled = true;
                DealCurrencyEnabled = true;
                VolumnEnabled = true;
                TenorEnabled = true;
                DetailEnabled = true;
            }
        }

        /// <summary>
        /// Sends a FMTS_10030 with OPERTYPE "1" for this TradeId. It maps the new CancelReqId to
        /// this instance so the reply can be routed back, then disables the cancel button so the
        /// request cannot be sent twice while waiting.
        /// </summary>
        public override void Cancel(object param)
        {
            RfqTime = DateTime.Now.ToString();
            CancelReqId = ReqIDGen.GenReqID();
            FMTS_10030 msg = new FMTS_10030
            {
                PRIVATE = new FMTS_10030_PRIVATE()
                {
                    PROD = TradeViewModel.PlugInInfoModel.Product,
                    TRADEID = TradeId,
                    OPERTYPE = "1",
                },
                PUBLIC = new FMTS_COMMONIN()
                {
                    REQID = CancelReqId,
                    USERID = DataCenter.Instance.GetData("USERID").ToString(),
                    BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = (DateTime.Now).ToString("yyyy/MM/dd HH:mm:ss")
                }
            };

            QuoteDs.SendRequestForCancelMsg(msg);
            DM.TradeidTofxInquiryOrderViewModel[CancelReqId] = this;
            DM.SaveReqID(CancelReqId, TradeViewModel);
            IsBtnCancelEnable = false;
        }

        /// <summary>
        /// Builds the same FMTS_10030 as Cancel but with OPERTYPE "2" and a separate BuyReqId, and
        /// sends it through the same SendRequestForCancelMsg call; afterwards it disables the
        /// submit button instead of the cancel button.
        /// </summary>
        public override void BuyCommand(object param)
        {
            RfqTime = DateTime.Now.ToString();
            BuyReqId = ReqIDGen.GenReqID();
            FMTS_10030 msg = new FMTS_10030
            {
                PRIVATE = new FMTS_10030_PRIVATE()
                {
                    PROD = TradeViewModel.PlugInInfoModel.Product,
                    TRADEID = TradeId,
                    OPERTYPE = "2",
                },
                PUBLIC = new FMTS_COMMONIN()
                {
                    REQID = BuyReqId,
                    USERID = DataCenter.Instance.GetData("USERID").ToString(),
                    BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = (DateTime.Now).ToString("yyyy/MM/dd HH:mm:ss")
                }
            };

            QuoteDs.SendRequestForCancelMsg(msg);
            DM.TradeidTofxInquiryOrderViewModel[BuyReqId] = this;
            DM.SaveReqID(BuyReqId, TradeViewModel);
            IsBuySubmitEnable = false;
        }

        /// <summary>
        /// The base Close is overridden with an empty body, so invoking it on this card has no
        /// effect.
        /// </summary>
        public override void Close(object param)
        {
            
        }

        /// <summary>
        /// Returns false when any required field is missing. The checks run left to right and stop
        /// at the first failure, so a price is only parsed after it passed the emptiness check.
        /// Volume is rejected only when it is exactly "0"; a zero written as "0.00" passes. A price
        /// that is non-empty but not numeric makes decimal.Parse throw FormatException instead of
        /// returning false.
        /// </summary>
        protected virtual Boolean NotEmptyValidMsg()
        {
            if (Volumn.IsNullOrEmpty() || "0".Equals(Volumn) || DealCurrency.IsNullOrEmpty() 
                ||OrderType.IsNull ()|| SelectedTenor.IsNull () ||OrderValidTime.IsNull())
            {
                return false;
            }

            // OCO (key "3") requires type, direction and a non-zero price for both legs; all other
            // types need only the single direction and price.
            if (OrderType.showKey == "3")// OCO挂单
            {
                if (OrderType1.IsNull () ||OrderTradeDirection1.IsNullOrEmpty () ||Price1.IsNullOrEmpty () || decimal.Parse(Price1) == 0 || 
                    OrderType2.IsNull() ||OrderTradeDirection2.IsNullOrEmpty () ||Price2.IsNullOrEmpty () || decimal.Parse(Price2) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (OrderTradeDirection.IsNullOrEmpty () ||Price.IsNullOrEmpty () || decimal.Parse(Price) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The argument, despite its name, is written into PUBLIC.REQID, so callers pass the
        /// request id for this query; tenor and product come from the selected tenor and the
        /// grandparent card, and BUSITYPE is fixed to "1".
        /// </summary>
        public override FMTS_VALIN GenerateFMTS_VALIN(string valueDate)
        {
            FMTS_VALIN fMTS_VALIN = new FMTS_VALIN()
            {
                PRIVATE = new FMTS_VALIN_PRIVATE()
                {
                    CURRPAIR = CcyPair,
                    PROD = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                    TENOR = SelectedTenor.showKey,
                    BUSITYPE = "1"
                },
                PUBLIC = new FMTS_VALIN_PUBLIC()
                {
                    REQID = valueDate,
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH =  DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
           return fMTS_VALIN;
        }

        /// <summary>
        /// Requires NotEmptyValidMsg to have passed: SelectedTenor and OrderType are dereferenced,
        /// and OrderValidTime.Value throws InvalidOperationException when it is null. Amounts and
        /// rates have their commas removed, so "1,000,000" is sent as "1000000". TRDMODE is fixed
        /// to "3" and TRUSTDATE is sent empty.
        /// </summary>
        public override FMTS_10020 GenerateFMTS_10020()
        {
            FMTS_10020 fMTS_10020 =new FMTS_10020
            {
                PRIVATE = new FMTS_10020_PRIVATE()
                {
                PROD = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                CURRPAIR = CcyPair,
                TRDMODE = "3",
                TENOR=SelectedTenor.showKey,
                TRADECURRTYPE = DealCurrency,
                TRADEAMT = Volumn.Replace(",","").ToString(),
                TRUSTTYPE = OrderType.showKey,
                TRUSTVALIDDATE = OrderValidTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                TRUSTDATE="",
                AUTODEALFLAG = Autodictemp,
                AUTODEALWAITTIME = AutoAnswerTime
                },
                PUBLIC = new FMTS_COMMONIN()
                {
                    REQID = QuoteReqId,
                    USERID = UserId,
                    BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = (DateTime.Now).ToString("yyyy/MM/dd HH:mm:ss")
                }
            };

            // For OCO both legs are filled from OrderType1/2, directions 1/2 and prices 1/2.
            // Otherwise leg 1 repeats the main order type, so TRUSTTYPE and TRUSTTYPE1 carry the
            // same key, and leg 2 is left unset.
            if (OrderType.showKey == "3")// OCO挂单
            {
                fMTS_10020.PRIVATE.TRUSTTYPE1 = OrderType1.showKey;
                fMTS_10020.PRIVATE.DIRECTION1 = OrderTradeDirection1;
                fMTS_10020.PRIVATE.TRUSTRATE1 = Price1.Replace(",","").ToString();
                fMTS_10020.PRIVATE.TRUSTTYPE2 = OrderType2.showKey;
                fMTS_10020.PRIVATE.DIRECTION2 = OrderTradeDirection2;
                fMTS_10020.PRIVATE.TRUSTRATE2 = Price2.Replace(",", "").ToString();
            }
            else
            {
                fMTS_10020.PRIVATE.TRUSTTYPE1 = OrderType.showKey;
                fMTS_10020.PRIVATE.DIRECTION1 = OrderTradeDirection;
                fMTS_10020.PRIVATE.TRUSTRATE1 = Price.Replace(",", "").ToString();
            }

            return fMTS_10020;           
        }

        /// <summary>
        /// Applies the auto-answer reply. Only TS "1" counts as success; any other value, including
        /// null, records ERRCODE/ERRMSG, shows a tip and logs it. The submit button is enabled only
        /// on success. int.Parse on RATEDECIMAL throws on a missing or non-numeric value.
        /// </summary>
        public override void GenerateFMTS_10011(Infrastructure.Communication.Trade.FMTS_10011 msg)
        {
            if("1".Equals(msg.TS))
            {
                CurrPair = msg.CURRPAIR;
                RateDecimal = int.Parse(msg.RATEDECIMAL);
                // Both flags show the validity-time row and copy the wait time. "1" stores the on
                // label and "0" the off label. Any other flag leaves the previous auto-answer
                // values unchanged.
                if (msg.AUTODEALFLAG == "1")
                {
                    OrderTimeVisibility = Visibility.Visible;
                    AutoAnswerTime = msg.AUTODEALWAITTIME;
                    Autodictemp = msg.AUTODEALFLAG;
                    AutoAnswer = "开";
                }
                else if (msg.AUTODEALFLAG == "0")
                {
                    OrderTimeVisibility = Visibility.Visible;
                    AutoAnswerTime = msg.AUTODEALWAITTIME;
                    Autodictemp = msg.AUTODEALFLAG;
                    AutoAnswer = "关";
                }
            }

            if (!"1".Equals(msg.TS))
            {
                Errcode = msg.ERRCODE;
                Errmsg = msg.ERRMSG;
                service.RealData.Show(dic["Tip"].ToString(), msg.REQID + "询价挂单自动应答开关获取异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                LogHelper.GetSystemLogger().Info(msg.REQID + "询价挂单自动应答开关获取异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
            }
            else
            {
                IsBtnSubmitEnable = true;
            }
        }

        /// <summary>
        /// PriceTimeout is the countdown string written by StartTimeOut. While it is above zero,
        /// the method sends an FMTS_AGRIN with AGREE "2", registers the trade id, notifies and logs
        /// the refusal, and removes the RFQ item. At "0" it only reports the timeout. Int32.Parse
        /// throws if PriceTimeout is empty.
        /// </summary>
        public override void RejectCommand(object param)
        {
            if (Int32.Parse(PriceTimeout) > 0)
            {
                IsAgree = "2";
                FMTS_AGRIN msg = GenerateFMTS_AGRIN(IsAgree);
                QuoteDs.SendAgreementRequest(msg);
                // The trade id from the message, not its freshly generated REQID, is what
                // SaveReqest registers.
                SaveReqest(msg.PRIVATE.TRADEID);
                String message = String.Format((TradeViewModel.PlugInInfoModel.Product.GetProductName()) + "询价单号{0}：币种对{1},交易币种{2},金额{3},买卖方向{4},价格{5},期限{6},已拒绝该笔询价", 
                    new object[]{TradeId,  CcyPair,  DealCurrency, Volumn, TradeDirection.ConverterSide(),Price, SelectedTenor.showName});
                service.RealData.Show(dic["Tip"].ToString(), message);
                LogHelper.GetSystemLogger().Info(message);
                RemoveRfqItem();
            }else
            {
                service.RealData.Show(dic["Tip"].ToString(), ParentViewModel.ParentViewModel.PlugInInfoModel.Product.GetProductName() + "询价单" + TradeId + "超时"
                    );
            }
            // These steps run in both branches: reject, submit and auth are disabled, the flashing
            // stops, and the countdown thread is aborted, so StartTimeOut never reaches its own
            // timeout handling afterwards.
            IsBuyRejectEnable = false;
            IsBuySubmitEnable = false;
            IsAuthEnable = false;
            rfqItemSample.Flash = false;
            thread.Abort();
        }

        /// <summary>
        /// The removal is marshalled onto the UI dispatcher because RfqItemCollection is changed
        /// from the countdown thread as well. The Contains check makes a second call, after
        /// RejectCommand or a timeout already removed the item, do nothing.
        /// </summary>
        protected void RemoveRfqItem()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                if (ParentViewModel.ParentViewModel.RfqItemCollection.Contains(rfqItemSample))
                {
                    ParentViewModel.ParentViewModel.RfqItemCollection.Remove(rfqItemSample);
                }
            }));            
        }
        /// <summary>
        /// 取消定盘，清空UI上定盘相关类的临时引用
        /// 注意： 这个方法提供给需要清除本身的UI类调用
        /// </summary>
        public void ClearViewModelParams()
        {
            // Only the ValueDateReqId, QuoteReqId and TradeId entries are dropped; the ids that
            // Cancel and BuyCommand put into TradeidTofxInquiryOrderViewModel are not touched
            // here.
            DM.RemoveMutilViewModelReq(ValueDateReqId);
            DM.RemoveMutilViewModelReq(QuoteReqId);
            DM.TradeidTofxFrqViewModel.Remove(TradeId);
        }

        /// <summary>
        /// 即期交易回复报文指令
        /// </summary>
        /// <param name="isAgree">是否同意</param>
        public FMTS_AGRIN GenerateFMTS_AGRIN(String isAgree)
        {
            // Each call generates a new REQID that is not stored on the view model; MEMO is always
            // sent empty.
            var msg = new FMTS_AGRIN
            {
                PRIVATE = new FMTS_AGRIN_PRIVATE
                {
                    TRADEID = TradeId,
                    AGREE = isAgree,
                    MEMO = ""
                },
                PUBLIC = new FMTS_AGRIN_PUBLIC
                {
                    REQID = ReqIDGen.GenReqID(),
                    QURUSER = UserId,
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
            return msg;
        }

        /// <summary>
        /// Enables reject and submit and keeps auth off. When PriceTimeout is empty it returns
        /// without a thread, so the buttons stay enabled with no expiry. Each call that starts a
        /// thread overwrites the thread field.
        /// </summary>
        public void TimeOutThread()
        {
            IsBuyRejectEnable = true;
            IsBuySubmitEnable = true;
            IsAuthEnable = false;
            if (PriceTimeout.IsNullOrEmpty())
            {
                return;
            }
            thread = new Thread(StartTimeOut);
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread. Starting from "30", it writes "29", "28" … "0" back into
        /// PriceTimeout, one step per second, so a binding can show the countdown; a value of "0"
        /// or below skips the loop and times out at once. After the loop it disables the buttons,
        /// sets the timeout status and shows and logs a tip on the UI thread, then removes the RFQ
        /// item.
        /// </summary>
        public virtual void StartTimeOut()
        {
            int timeout = Int32.Parse(PriceTimeout);
            while (timeout > 0)
            {
                timeout--;
                PriceTimeout = timeout.ToString();
                Thread.Sleep(1000);
            }
            IsBuyRejectEnable = false;
            IsBuySubmitEnable = false;
            IsAuthEnable = false;
            // Invoke blocks this worker thread until the dispatcher has run the status update and
            // the tip, so RemoveRfqItem only runs after them.
            Dispatcher.Invoke(new Action(() =>
            {
               rfqItemSample.OrderStatus = "超时";                
               String  message = String.Format("{0}询价单号{1}：币种对{2}，交易币种{3}，金额{4},买卖方向{5},价格{6},期限{7},该笔询价已超时",
                    ParentViewModel.ParentViewModel.PlugInInfoModel.Product.GetProductName(),TradeId, CcyPair, DealCurrency, Volumn,TradeDirection.ConverterSide(), Price,SelectedTenor.showName);
                service.RealData.Show(dic["Tip"].ToString(),
                   message);
                LogHelper.GetSystemLogger().Info(message);
            }));            
            RemoveRfqItem();
        }

        /// <summary>
        /// Gets the TradeDataManager through DataCenter.CreateInstance() into a local that hides
        /// the DM field, and registers the id against the grandparent card, not against this
        /// instance.
        /// </summary>
        protected void SaveReqest(string reqId) {
            TradeDataManager DM = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            DM.SaveReqID(reqId, this.ParentViewModel.ParentViewModel);
        }

        /// <summary>
        /// Aborts the countdown thread; thread must have been started by TimeOutThread first,
        /// because the field is null before that.
        /// </summary>
        public void StopThread()
        {
            thread.Abort();
        }
        /// <summary>
        /// Only publishes an AuthEvent carrying the trade id and the grandparent card; whatever
        /// subscribes to that event does the authorisation.
        /// </summary>
        public virtual void Auth(object param)
        {
            TradeViewModelArgs tradeArgs = new TradeViewModelArgs();
            tradeArgs.TradeId = TradeId;
            tradeArgs.TradeViewModel = this.ParentViewModel.ParentViewModel;
            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(tradeArgs);
        }

        /// <summary>
        /// Copies the parent's tenors into a new collection so removals here don't change the
        /// parent's list. For USD.CAD and USD.RUB the entry with key "902" is removed; if it is
        /// absent, FirstOrDefault yields null and Remove(null) just returns false.
        /// </summary>
        public void InitTenorList()
        {
            TenorList = new ObservableCollection<ComboxItem>(ParentViewModel.ParentViewModel.TenorCollection);
            if ("USD.CAD" == CcyPair || "USD.RUB" == CcyPair)
            {
                TenorList.Remove(TenorList.Where(s => s.showKey == "902").FirstOrDefault());
            }
        }

        /// <summary>
        /// Used for existing orders only: the tenor list shrinks to the single stored tenor, which
        /// is then selected.
        /// </summary>
        public void InitSelectedTenorList(String tenor)
        {
            TenorList = new ObservableCollection<ComboxItem>() {
                new ComboxItem(tenor,tenor)
            };
            SelectedTenor=  TenorList.Where(s => s.showKey ==tenor).FirstOrDefault();
        }

        /// <summary>
        /// Keys "1", "2" and "3" are what NotEmptyValidMsg and GenerateFMTS_10020 compare against,
        /// with "3" as OCO; InitData matches these entries by display name instead. Entries are
        /// appended, not replaced.
        /// </summary>
        public void InitOrderTypeList()
        {
            OrderTypeList.Add(new ComboxItem("1", "获利挂单"));
            OrderTypeList.Add(new ComboxItem("2", "止损挂单"));
            OrderTypeList.Add(new ComboxItem("3", "OCO挂单"));
        }

        /// <summary>
        /// Leg types for OCO orders; the OCO key "3" is left out on purpose of the list shape, so
        /// only profit and stop entries can be chosen for a leg.
        /// </summary>
        public void InitOrderTypeList1()
        {
            OrderTypeList1.Add(new ComboxItem("1", "获利挂单"));
            OrderTypeList1.Add(new ComboxItem("2", "止损挂单"));

        }

        /// <summary>
        /// Like every property below, the setter stores the value and raises OnPropertyChanged only
        /// when the new value differs, so assigning the same value again sends no notification.
        /// </summary>
        public ComboxItem OrderType
        {
            get { return orderType; }
            set
            {
                if (value != orderType)
                {
                    orderType = value;
                    OnPropertyChanged("OrderType");
                }
            }
        }

        public ComboxItem OrderType1
        {
            get { return orderType1; }
            set
            {
                if (value != orderType1)
                {
                    orderType1 = value;
                    OnPropertyChanged("OrderType1");
                }
            }
        }

        public ComboxItem OrderType2
        {
            get { return orderType2; }
            set
            {
                if (value != orderType2)
                {
                    orderType2 = value;
                    OnPropertyChanged("OrderType2");
                }
            }
        }

        public string Price
        {
            get { return price; }
            set
            {
                if (value != price)
                {
                    price = value;
                    OnPropertyChanged("Price");
                }
            }
        }

        public string Price1
        {
            get { return price1; }
            set
            {
                if (value != price1)
                {
                    price1 = value;
                    OnPropertyChanged("Price1");
                }
            }
        }

        public string Price2
        {
            get { return price2; }
            set
            {
                if (value != price2)
                {
                    price2 = value;
                    OnPropertyChanged("Price2");
                }
            }
        }

        public ObservableCollection<ComboxItem> OrderTypeList
        {
            get { return orderTypeList; }
            set
            {
                if (value != orderTypeList)
                {
                    orderTypeList = value;
                    OnPropertyChanged("OrderTypeList");
                }
            }
        }

        public ObservableCollection<ComboxItem> OrderTypeList1
        {
            get { return orderTypeList1; }
            set
            {
                if (value != orderTypeList1)
                {
                    orderTypeList1 = value;
                    OnPropertyChanged("OrderTypeList1");
                }
            }
        }

        public string CancelReqId
        {
            get { return cancelReqId; }
            set
            {
                if (value != cancelReqId)
                {
                    cancelReqId = value;
                    OnPropertyChanged("CancelReqId");
                }
            }
        }


        public string BuyReqId
        {
            get { return buyReqId; }
            set
            {
                if (value != buyReqId)
                {
                    buyReqId = value;
                    OnPropertyChanged("BuyReqId");
                }
            }
        }

        public String OrderTradeDirection
        {
            get { return orderTradeDirection; }
            set
            {
                if (value != orderTradeDirection)
                {
                    orderTradeDirection = value;
                    OnPropertyChanged("OrderTradeDirection");
                }
            }
        }

        public String OrderTradeDirection1
        {
            get { return orderTradeDirection1; }
            set
            {
                if (value != orderTradeDirection1)
                {
                    orderTradeDirection1 = value;
                    OnPropertyChanged("OrderTradeDirection1");
                }
            }
        }

        public String OrderTradeDirection2
        {
            get { return orderTradeDirection2; }
            set
            {
                if (value != orderTradeDirection2)
                {
                    orderTradeDirection2 = value;
                    OnPropertyChanged("OrderTradeDirection2");
                }
            }
        }

        /// <summary>
        /// Nullable so that "not chosen" is possible; NotEmptyValidMsg rejects null, and
        /// GenerateFMTS_10020 formats the value as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public DateTime? OrderValidTime
        {
            get { return orderValidTime; }
            set
            {
                if (value != orderValidTime)
                {
                    orderValidTime = value;
                    OnPropertyChanged("OrderValidTime");
                }
            }
        }

        public Visibility SingleOrderVisibility
        {
            get { return _singleOrderVisibility; }
            set
            {
                if (_singleOrderVisibility != value)
                {
                    _singleOrderVisibility = value;
                    OnPropertyChanged("SingleOrderVisibility");
                }
            }
        }

        public Visibility OCOorderVisibility
        {
            get { return _oCOorderVisibility; }
            set
            {
                if (_oCOorderVisibility != value)
                {
                    _oCOorderVisibility = value;
                    OnPropertyChanged("OCOorderVisibility");
                }
            }
        }

        public Visibility OrderTimeVisibility
        {
            get { return _orderTimeVisibility; }
            set
            {
                if (_orderTimeVisibility != value)
                {
                    _orderTimeVisibility = value;
                    OnPropertyChanged("OrderTimeVisibility");
                }
            }
        }

        public string AutoAnswer
        {
            get { return autoAnswer; }
            set
            {
                if (value != autoAnswer)
                {
                    autoAnswer = value;
                    OnPropertyChanged("AutoAnswer");
                }
            }
        }

        public string AutoAnswerTime
        {
            get { return autoAnswerTime; }
            set
            {
                if (value != autoAnswerTime)
                {
                    autoAnswerTime = value;
                    OnPropertyChanged("AutoAnswerTime");
                }
            }
        }

        public string CurrPair
        {
            get { return currPair; }
            set
            {
                if (value != currPair)
                {
                    currPair = value;
                    OnPropertyChanged("CurrPair");
                }
            }
        }

        /// <summary>
        /// Set from RATEDECIMAL in a successful FMTS_10011 reply.
        /// </summary>
        public int RateDecimal
        {
            get { return rateDecimal; }
            set
            {
                if (value != rateDecimal)
                {
                    rateDecimal = value;
                    OnPropertyChanged("RateDecimal");
                }
            }
        }

        /// <summary>
        /// Starts as "0"; InitData overwrites it with the stored order's status.
        /// </summary>
        public string TradeStatus
        {
            get { return tradeStatus; }
            set
            {
                if (value != tradeStatus)
                {
                    tradeStatus = value;
                    OnPropertyChanged("TradeStatus");
                }
            }
        }

        public string TradeStatusName
        {
            get { return tradeStatusName; }
            set
            {
                if (value != tradeStatusName)
                {
                    tradeStatusName = value;
                    OnPropertyChanged("TradeStatusName");
                }
            }
        }

        public string TrustDate
        {
            get { return trustDate; }
            set
            {
                if (value != trustDate)
                {
                    trustDate = value;
                    OnPropertyChanged("TrustDate");
                }
            }
        }

        public string Opertype
        {
            get { return opertype; }
            set
            {
                if (value != opertype)
                {
                    opertype = value;
                    OnPropertyChanged("Opertype");
                }
            }
        }

        public string ReqID
        {
            get { return reqID; }
            set
            {
                if (value != reqID)
                {
                    reqID = value;
                    OnPropertyChanged("ReqID");
                }
            }
        }

        public string AuthFlag
        {
            get { return authFlag; }
            set
            {
                if (value != authFlag)
                {
                    authFlag = value;
                    OnPropertyChanged("AuthFlag");
                }
            }
        }

        public bool DetailEnabled
        {
            get { return detailEnabled; }
            set
            {
                if (value != detailEnabled)
                {
                    detailEnabled = value;
                    OnPropertyChanged("DetailEnabled");
                }
            }
        }

        /// <summary>
        /// Starts enabled; InitData switches it off for existing orders, and ButtonControl does not
        /// touch it.
        /// </summary>
        public bool OrderTypeEnabled
        {
            get { return orderTypeEnabled; }
            set
            {
                if (value != orderTypeEnabled)
                {
                    orderTypeEnabled = value;
                    OnPropertyChanged("OrderTypeEnabled");
                }
            }

        }

        public Visibility TradeDateVisibility
        {
            get { return tradeDateVisibility; }
            set
            {
                if (value != tradeDateVisibility)
                {
                    tradeDateVisibility = value;
                    OnPropertyChanged("TradeDateVisibility");
                }
            }
        }

        public Visibility ValueDateVisibility
        {
            get { return valueDateVisibility; }
            set
            {
                if (value != valueDateVisibility)
                {
                    valueDateVisibility = value;
                    OnPropertyChanged("ValueDateVisibility");
                }
            }
        }

        public Visibility OcoSideVisibility
        {
            get { return ocoSideVisibility; }
            set
            {
                if (value != ocoSideVisibility)
                {
                    ocoSideVisibility = value;
                    OnPropertyChanged("OcoSideVisibility");
                }
            }
        }


        /// <summary>
        /// Setting the date also switches TradeDateVisibility: null or empty hides the row,
        /// anything else shows it. The visibility change is raised before the TradeDate
        /// notification itself.
        /// </summary>
        public string TradeDate
        {
            get { return tradeDate; }
            set
            {
                if (value != tradeDate)
                {
                    tradeDate = value;
                    if (tradeDate.IsNullOrEmpty())
                    {
                        TradeDateVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        TradeDateVisibility = Visibility.Visible;
                    }
                    OnPropertyChanged("TradeDate");
                }
            }
        }

        /// <summary>
        /// Same pattern as TradeDate: the field is stored first, then ValueDateVisibility follows
        /// whether the new value is empty.
        /// </summary>
        public string ValueDate
        {
            get { return valueDate; }
            set
            {
                if (value != valueDate)
                {
                    valueDate = value;
                    if (valueDate.IsNullOrEmpty())
                    {
                        ValueDateVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        ValueDateVisibility = Visibility.Visible;
                    }
                    OnPropertyChanged("ValueDate");
                }
            }
        }

        /// <summary>
        /// Same pattern: OcoSideVisibility is collapsed for a null or empty side and visible
        /// otherwise, so the OCO side row appears only for orders that carry one.
        /// </summary>
        public string OcoSide
        {
            get { return ocoSide; }
            set
            {
                if (value != ocoSide)
                {
                    ocoSide = value;
                    if (ocoSide.IsNullOrEmpty())
                    {
                        OcoSideVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        OcoSideVisibility = Visibility.Visible;
                    }
                    OnPropertyChanged("OcoSide");
                }
            }
        }
    }
}
