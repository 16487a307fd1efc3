/*
 * View model for one FX RFQ quote card, from request entry to agreement, rejection or timeout.
 * Initiate must run first: it copies the channel, currency pair, value-date request id, tenor and
 * currency from the parent card, and it resolves the data service and the tip dictionary. A
 * successful value-date reply in GetValou fills the trade and value dates. Confirm then validates
 * the fields, sends the quote request, registers its id with the TradeDataManager and locks the
 * inputs. TimeOutThread enables buy and reject and may start a background countdown over
 * PriceTimeout. BuyCommand and RejectCommand send an agreement message only while time remains,
 * and when the countdown reaches zero the row is marked as timed out and removed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Globalization;
using System.Collections.ObjectModel;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class FxFrqViewModel : FxFrqViewModelBase
    {
       
        /// <summary>
        /// Holds the countdown thread started by TimeOutThread. StopThread aborts it, and it stays
        /// null if no countdown was started.
        /// </summary>
        protected Thread thread = null;

        /// <summary>
        /// Set from the TENOR of a successful value-date reply. GenerateFMTS_TRDIN sends this value
        /// as TENOR, not SelectedTenor's key.
        /// </summary>
        public string MMTATenor = string.Empty;

        /// <summary>
        /// Resolved when the object is created, as the first registered IShowTipService. If none is
        /// registered the field is null, and every tip shown through service.RealData would throw.
        /// </summary>
        protected CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        public FxFrqViewModel()
        {
            // Only AuthCommand is bound here. The other commands and most of the state come from
            // FxFrqViewModelBase.
            this.AuthCommand = new BasicCommand<object>(Auth);
            DataCenter dataCenter = PlugInFramework.Core.DataCenter.Instance;
            DM = dataCenter.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
        }
        #endregion

        #region 初始化报价界面数据
        public virtual void Initiate(FIQuoteCardMultiItemViewModelBase MultiViewModel)
        {
           // init() runs before any parent values are copied in.
           init();
            QuoteChannelName = MultiViewModel.QuoteChannelName;
            // The quote data service is chosen by the parent card's channel name.
            QuoteDs = initDataService(MultiViewModel.QuoteChannelName);
            showTipService = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;
            dic = Application.Current.Resources.MergedDictionaries[0];
            ParentViewModel = MultiViewModel;
            CcyPair = MultiViewModel.CurrencyPair;
            ValueDateReqId = MultiViewModel.ValueDateReqId;
            // The pair is split on '.', so "USD.CAD" gives "USD" and "CAD" as the two deal
            // currencies. A pair with no '.' throws on index [1].
            this.DealCurrencyList.Add(CcyPair.Split('.')[0]);
            this.DealCurrencyList.Add(CcyPair.Split('.')[1]);
            // CcyPair must already be set at this point, because InitTenorList filters the tenors
            // by currency pair.
            this.InitTenorList();
            // Falls back to the first entry if the parent's tenor key was removed by InitTenorList.
            this.SelectedTenor = TenorList.Where(s => s.showKey == MultiViewModel.Tenor.showKey).FirstOrDefault() ?? TenorList.FirstOrDefault();
            DealCurrency = MultiViewModel.Currency;
        }
        #endregion

        #region 确认方法
        public override void Confirm(object param)
        {
            if (this.NotEmptyValiadate())
            {
                // Every confirm draws a fresh QuoteReqId, and GenerateFMTS_TRDIN reads it, so the
                // id must be assigned before the message is built.
                this.QuoteReqId = ReqIDGen.GenReqID();
                this.RfqTime = DateTime.Now.ToString();
                var smg = this.GenerateFMTS_TRDIN();
                QuoteDs.SendRequestForQuote(smg);
                // The same request id is registered twice: once for the parent card and once for
                // the card's own parent trade view model.
                DM.SaveMutilViewModelReq(this.QuoteReqId, this.ParentViewModel);
                DM.SaveReqID(this.QuoteReqId, this.ParentViewModel.ParentViewModel);
                // Confirm and Close are swapped for Submit and Reject, and direction, currency,
                // amount and tenor are locked so a sent request cannot be edited.
                ConfirmVisibility = Visibility.Collapsed;
                BuySubmitVisibility = Visibility.Visible;
                CloseVisibility = Visibility.Collapsed;
                BuyRejectVisibility = Visibility.Visible;
                BuyRadioButtonEnabled = false;
                SellRadioButtonEnabled = false;
                DealCurrencyEnabled = false;
                VolumnEnabled = false;
                TenorEnabled = false;
            }
        }
        #endregion

        #region 关闭方法
        public override void Close(object param)
        {

        }
        #endregion

        #region 询价字段非空校验方法
        /// <summary>
        /// 提交时候询价单字段校验
        /// </summary>
        protected virtual bool NotEmptyValiadate()
        {
            // Volumn must be non-empty and not exactly "0"; "0.00" or "0,000" still pass.
            // ValueDate and TradeDate are filled by a successful GetValou, so this check also
            // requires a good value-date reply first.
            return !string.IsNullOrEmpty(Volumn) && "0" != Volumn &&
                !string.IsNullOrEmpty(DealCurrency) &&
                !string.IsNullOrEmpty(ValueDate) &&
                !string.IsNullOrEmpty(TradeDate);
        }
        #endregion

        #region 生成起息日查询报文
        /// <summary>
        /// The valueDate argument goes into PUBLIC.REQID. TENOR comes from SelectedTenor.showKey,
        /// so SelectedTenor must not be null.
        /// </summary>
        public override FMTS_VALIN GenerateFMTS_VALIN(string valueDate)
        {
            FMTS_VALIN message = new FMTS_VALIN();
            message.PRIVATE = new FMTS_VALIN_PRIVATE()
            {
                CURRPAIR = CcyPair,
                PROD = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                TENOR = SelectedTenor.showKey,
                BUSITYPE ="1"
            };
            message.PUBLIC = new FMTS_VALIN_PUBLIC()
            {
                REQID = valueDate,
                QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                REQTIME = DateTime.Now
            };
            return message;
        }
        #endregion

        #region 生成发送的FMTS_TRDINRFQ对象
        /// <summary>
        /// Commas are stripped from the amount, so "1,000,000" becomes "1000000". REQID is the
        /// QuoteReqId that Confirm assigns just before this call.
        /// </summary>
        public override FMTS_TRDIN GenerateFMTS_TRDIN()
        {
            FMTS_TRDIN messageInfo = new FMTS_TRDIN();
            //将用户输入数据传递至对象实例
            messageInfo.PRIVATE = new FMTS_TRDIN_PRIVATE()
            {
                CURRPAIR = CcyPair,
                TRADECURRTYPE = this.DealCurrency,
                TRADEAMT = this.Volumn.Replace(",", ""),
                PRODID = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                DIRECTION = TradeDirection,
                TRADEDAY = TradeDate,
                VALUEDAY = ValueDate,
                TENOR = MMTATenor
            };
            messageInfo.PUBLIC = new FMTS_TRDIN_PUBLIC()
            {
                REQID = this.QuoteReqId,
                QURUSER = UserId,
                QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                REQTIME = DateTime.Now
            };
            return messageInfo;
        }
        #endregion

        #region 买入结算方法
        public override void BuyCommand(object param)
        {
            // The request goes ahead when PriceTimeout is empty or greater than zero: "3"
            // proceeds, "0" shows a timeout tip. A value that is not numeric makes int.Parse
            // throw.
            if (string.IsNullOrEmpty(PriceTimeout) || int.Parse(PriceTimeout) > 0)
            {
                // Buy sends AGREE "1", while reject sends "2". The trade id is saved before the
                // message is sent.
                IsAgree = "1";
                var sendMsg = this.GenerateFMTS_AGRIN(IsAgree);
                this.SaveReqest(sendMsg.PRIVATE.TRADEID);
                QuoteDs.SendAgreementRequest(sendMsg);
            }
            else
            {
                service.RealData.Show(dic["Tip"].ToString(), ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product) + "询价单" + this.TradeId + "超时");
            }

            // Whichever branch ran, both buttons are disabled and the row stops flashing. The
            // countdown thread is left running here.
            IsBuyRejectEnable = false;
            IsBuySubmitEnable = false;
            rfqItemSample.Flash = false;
        }
        #endregion

        #region 拒绝结算方法
        public override void RejectCommand(object param)
        {
            if (string.IsNullOrEmpty(PriceTimeout) || int.Parse(PriceTimeout) > 0)
            {
                IsAgree = "2";
                FMTS_AGRIN agreeMsg = GenerateFMTS_AGRIN(IsAgree);
                QuoteDs.SendAgreementRequest(agreeMsg);
                SaveReqest(agreeMsg.PRIVATE.TRADEID);
                // The tip is built from this card's current fields. The row is then removed from
                // the list on the UI thread.
                string tipMsg = string.Format(ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product) + "询价单号{0}：币种对{1},交易币种{2},金额{3},买卖方向{4},价格{5},期限{6},已拒绝该笔询价",
                      TradeId, CcyPair, DealCurrency, Volumn, SideConverterHandler.ConverterSide(TradeDirection), Price,SelectedTenor.showName);
                service.RealData.Show(dic["Tip"].ToString(), tipMsg);
                LogHelper.GetSystemLogger().Info(tipMsg);
                RemoveRfqItem();
            }
            else
            {
                service.RealData.Show(dic["Tip"].ToString(), ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product) + "询价单" + this.TradeId + "超时");
            }
            IsBuyRejectEnable = false;
            IsBuySubmitEnable = false;
            IsAuthEnable = false;
            rfqItemSample.Flash = false;
            // The countdown is aborted in both branches, so after a reject the timeout tip is
            // never shown.
            StopThread();
        }
        #endregion

        #region 移除询价对象项
        protected void RemoveRfqItem()
        {
            // Marshalled to the UI thread because the countdown thread calls this as well. The
            // Contains check makes a second removal do nothing.
            Dispatcher.Invoke(new Action(() =>
            {
                if (ParentViewModel.ParentViewModel.RfqItemCollection.Contains(rfqItemSample))
                {
                    ParentViewModel.ParentViewModel.RfqItemCollection.Remove(rfqItemSample);
                }
            }));
        }
        #endregion

        #region 清空上下文
        public void ClearViewModelParams()
        {
            // Drops the mappings registered under the value-date request id, the quote request id and the
            // trade id.
            DM.RemoveMutilViewModelReq(ValueDateReqId);
            DM.RemoveMutilViewModelReq(QuoteReqId);
            DM.TradeidTofxFrqViewModel.Remove(TradeId);
        }
        #endregion

        #region 生成买入/卖出协议请求
        /// <summary>
        /// 生成买入/卖出协议请求
        /// </summary>
        /// <returns>买入/卖出协议请求报文</returns>
        public FMTS_AGRIN GenerateFMTS_AGRIN(string isAgree)
        {
            // Each agreement message gets its own new REQID, separate from QuoteReqId. TRADEID
            // links it to the quoted trade.
            FMTS_AGRIN messageInfo = new FMTS_AGRIN();
            //将用户输入数据传递至对象实例
            messageInfo.PRIVATE = new FMTS_AGRIN_PRIVATE()
            {
                TRADEID = TradeId,
                AGREE = isAgree,
                MEMO = ""
            };
            messageInfo.PUBLIC = new FMTS_AGRIN_PUBLIC()
            {
                REQID = ReqIDGen.GenReqID(),
                QURUSER = UserId,
                QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                REQTIME = System.DateTime.Now
            };
            return messageInfo;
        }
        #endregion

        #region 倒计时线程
        public void TimeOutThread()
        {
            // The buttons are enabled even when PriceTimeout is empty. In that case no countdown
            // runs, and they stay enabled until buy or reject is pressed.
            IsBuyRejectEnable = true;
            IsBuySubmitEnable = true;
            IsAuthEnable = false;
            if (string.IsNullOrEmpty(this.PriceTimeout))
            {
                return;
            }
            thread = new Thread(StartTimeOut);
            thread.Start();
        }

        /// <summary>
        /// 倒计时线程
        /// </summary>
        public virtual void StartTimeOut()
        {
            // Runs on the worker thread. It lowers PriceTimeout by one about once a second, so "3"
            // becomes "2", "1", "0" over about three seconds, and BuyCommand and RejectCommand
            // start refusing once it reads "0".
            int priceTime = int.Parse(PriceTimeout);
            while (priceTime > 0)
            {
                priceTime = priceTime - 1;
                PriceTimeout = priceTime.ToString();
                System.Threading.Thread.Sleep(1000);
            }
            IsBuyRejectEnable = false;
            IsBuySubmitEnable = false;
            IsAuthEnable = false;
            // The status change and the tip go through the Dispatcher, because this method is not
            // running on the UI thread.
            Dispatcher.Invoke(new Action(() =>
            {
                rfqItemSample.OrderStatus = "超时";
                string tipMsg = string.Format("{0}询价单号{1}：币种对{2}，交易币种{3}，金额{4},买卖方向{5},价格{6},期限{7},该笔询价已超时",
                        ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product), TradeId, CcyPair, DealCurrency, Volumn, SideConverterHandler.ConverterSide(TradeDirection), Price,SelectedTenor.showName);
                service.RealData.Show(dic["Tip"].ToString(), tipMsg);
                LogHelper.GetSystemLogger().Info(tipMsg);
            }));
            RemoveRfqItem();
        }
        #endregion

        #region 保存reqid
        protected void SaveReqest(string reqId)
        {
            // A TradeDataManager is fetched through DataCenter.CreateInstance() into a local
            // variable, which hides the DM field inside this method.
            TradeDataManager DM = PlugInFramework.Core.DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            DM.SaveReqID(reqId, ParentViewModel.ParentViewModel);
        }
        #endregion

        public void StopThread()
        {
            // Does nothing when no countdown was started, for example when PriceTimeout was empty.
            if (thread != null) thread.Abort();
        }

        public virtual void Auth(object param)
        {
            // The event carries the trade id together with the card's parent trade view model, not
            // this view model.
            TradeViewModelArgs args = new TradeViewModelArgs();
            args.TradeId = TradeId;
            args.TradeViewModel = ParentViewModel.ParentViewModel;
            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(args);
        }

        public void InitTenorList()
        {
            // The parent's tenors are copied into a new collection, so removing an entry here
            // leaves the parent's TenorCollection untouched.
            TenorList = new ObservableCollection<ComboxItem>(ParentViewModel.ParentViewModel.TenorCollection);
            // For these two pairs, the entry whose showKey is "902" is removed. If no such entry
            // exists, Remove receives null and nothing changes.
            if (this.CcyPair == "USD.CAD" || this.CcyPair == "USD.RUB")
            {
                TenorList.Remove(TenorList.Where(s => s.showKey == "902").FirstOrDefault());
            }
        }


        /// <summary>
        /// 接受起息日查询应答
        /// </summary>
        /// <param name="msg">起息日查询应答</param>
        public override void GetValou(FMTS_VALOU msg)
        {

            // Both dates are parsed as yyyyMMdd. A value date strictly earlier than the deal date
            // turns the reply into a failure (ERRCODE "1", TS "-1"), so it takes the error branch
            // below; equal dates pass.
            if ("1".Equals(msg.PUBLIC.TS))
            {
                if (DateTime.ParseExact(msg.PUBLIC.VALUEDATE, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces) <
                DateTime.ParseExact(msg.PUBLIC.DEALDATE, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces))
                {
                    msg.PUBLIC.ERRCODE = "1";
                    // The format puts DEALDATE at {0} and VALUEDATE at {1}.
                    msg.PUBLIC.ERRMSG = string.Format("起息日{1}必须大于等于交易日{0}", msg.PUBLIC.DEALDATE, msg.PUBLIC.VALUEDATE);
                    msg.PUBLIC.TS = "-1";
                }
            }

            if (!"1".Equals(msg.PUBLIC.TS))
            {
                // On failure the reply's error code and message are kept, and the dates and submit
                // button are left unchanged.
                Errcode = msg.PUBLIC.ERRCODE;
                Errmsg = msg.PUBLIC.ERRMSG;
                service.RealData.Show(dic["Tip"].ToString(), msg.PUBLIC.REQID + "起息日获取异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
                LogHelper.GetSystemLogger().Info(msg.PUBLIC.REQID + "起息日获取异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
            }
            else
            {
                // Success fills both dates, which NotEmptyValiadate requires, enables submit, and
                // stores the reply's tenor for the trade request.
                ValueDate = msg.PUBLIC.VALUEDATE;
                TradeDate = msg.PUBLIC.DEALDATE;
                IsBtnSubmitEnable = true;
                this.MMTATenor = msg.PUBLIC.TENOR;
            }
        }
    }
}
