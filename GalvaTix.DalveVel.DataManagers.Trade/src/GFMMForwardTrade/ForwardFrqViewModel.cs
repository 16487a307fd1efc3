/*
 * Drives one forward request-for-quote entry inside a quote card. Initiate copies the card's pair,
 * tenor choice, near date and deal currency, and wires up the data service, tip service and
 * resource dictionary that the other methods use. GenerateFMTS_VALIN builds the value-date
 * request. GetValou checks the reply and stores its dates and tenor, and GenerateFMTS_TRDIN later
 * sends those stored values with the trade. RejectCommand sends a refusal while the quote is live,
 * and in every case disables the buttons and stops the running thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.Framework.Practices.MVVM;
using System.Windows.Input;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.PlugInFramework.Core;
using System.Windows;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Infrastructure.Log;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade
{
    public class ForwardFrqViewModel : FxFrqViewModel
    {

        private string nearTenor;
        public string NearTenor
        {
            get { return nearTenor; }
            set
            {
                if (value != nearTenor)
                {
                    // The new text is compared before it is normalized, so a differently formatted
                    // string for the same day still counts as a change. A non-date string throws
                    // from DateTime.Parse, and so does null once a date has been stored.
                    nearTenor = DateTime.Parse(value).ToString("yyyy/MM/dd");
                    this.OnPropertyChanged("NearTenor");
                }
            }
        }

        /// <summary>
        /// As on the card, writing this public field directly skips the MinStartDate notification.
        /// </summary>
        public DateTime minStartDate = DateTime.Now;
        public DateTime MinStartDate
        {
            get { return minStartDate; }
            set
            {
                if (value != minStartDate)
                {
                    minStartDate = value;
                    this.OnPropertyChanged("MinStartDate");
                }
            }
        }

        private ICommand nearTenorSelectChangedCommand = null;
        public ICommand NearTenorSelectChangedCommand
        {
            get { return nearTenorSelectChangedCommand; }
            set
            {
                if (value != this.nearTenorSelectChangedCommand)
                {
                    nearTenorSelectChangedCommand = value;
                    this.OnPropertyChanged("NearTenorSelectChangedCommand");
                }
            }
        }

        public ForwardFrqViewModel(FIQuoteCardMultiItemViewModelBase MultiViewModel)
        {
            Initiate(MultiViewModel);
            NearTenorSelectChangedCommand = new BasicCommand<object>(NearTenorSelectChanged);
        }

        public void NearTenorSelectChanged(object param)
        {
            GetValuedate();
        }


        public override void Initiate(FIQuoteCardMultiItemViewModelBase MultiViewModel)
        {
            // The channel name is set first because initDataService uses it to create quoteDs.
            this.QuoteChannelName = MultiViewModel.QuoteChannelName;
            quoteDs = initDataService(this.QuoteChannelName);
            init();
            // Takes the first registered IShowTipService. If none is registered, FirstOrDefault
            // yields null and reading RealData throws.
            showTipService = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;
            // Only the first merged dictionary is kept. GetValou and RejectCommand look up their
            // "Tip" caption there.
            dic = Application.Current.Resources.MergedDictionaries[0];

            ParentViewModel = MultiViewModel;
            // These casts require the card to be a ForwardFIQuoteCardMultiItemViewModel; any other
            // FIQuoteCardMultiItemViewModelBase throws InvalidCastException. NearTenor passes
            // through its normalizing setter.
            NearTenor = ((ForwardFIQuoteCardMultiItemViewModel)MultiViewModel).NearTenor;
            CcyPair = ((ForwardFIQuoteCardMultiItemViewModel)MultiViewModel).CurrencyPair;
            TenorType = ((ForwardFIQuoteCardMultiItemViewModel)MultiViewModel).TenorType;
            TenorCollection = new ObservableCollection<Infrastructure.Entity.System.ComboxItem>(MultiViewModel.TenorCollection);
            SelectedTenor = MultiViewModel.SelectedTenor;
            // The pair is split on '.', so "AAA.BBB" offers AAA and BBB as deal currencies. A pair
            // without a dot throws on index 1.
            DealCurrencyList.Add(CcyPair.Split('.')[0]);
            DealCurrencyList.Add(CcyPair.Split('.')[1]);
            DealCurrency = MultiViewModel.Currency;
        }

        public override FMTS_VALIN GenerateFMTS_VALIN(string valueDate)
        {
            // TenorType "1" fills only TENOR with the selected key, "2" fills only VALUEDATE as
            // yyyyMMdd, and any other value leaves both empty. REQID takes the valueDate argument.
            FMTS_VALIN fMTS_VALIN = new FMTS_VALIN
            {
                PRIVATE = new FMTS_VALIN_PRIVATE
                {
                    CURRPAIR = CcyPair,
                    PROD = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                    TENOR = TenorType == "1" ? SelectedTenor.showKey : string.Empty,
                    VALUEDATE = TenorType == "2" ? DateTime.Parse(NearTenor).ToString("yyyyMMdd") : string.Empty
                },
                PUBLIC = new FMTS_VALIN_PUBLIC
                {
                    REQID = valueDate,
                    QURUSER =  DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
            return fMTS_VALIN;
        }

        public override FMTS_TRDIN GenerateFMTS_TRDIN()
        {
            // The amount is sent without commas, so "1,000,000" becomes "1000000". TRADEDAY,
            // VALUEDAY and TENOR come from the last successful GetValou reply.
            FMTS_TRDIN fMTS_TRDIN = new FMTS_TRDIN
            {
                PRIVATE = new FMTS_TRDIN_PRIVATE
                {
                    CURRPAIR = CcyPair,
                    TRADECURRTYPE = DealCurrency,
                    TRADEAMT = Volumn.Replace(",", "").ToString(),
                    PRODID = ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                    DIRECTION = TradeDirection,
                    TRADEDAY = TradeDate,
                    VALUEDAY = ValueDate,
                    TENOR = MMTATenor
                },
                PUBLIC = new FMTS_TRDIN_PUBLIC
                {
                    REQID = QuoteReqId,
                    QURUSER =  UserId,
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
            return fMTS_TRDIN;
        }

        public override void GetValou(Infrastructure.Communication.Trade.FMTS_VALOU msg)
        {
            // TS "1" marks a successful reply, and only successful replies get the date-order
            // check.
            if ("1".Equals(msg.PUBLIC.TS))
            {
                //起息日校验，防止历史订单
                if (DateTime.ParseExact(msg.PUBLIC.VALUEDATE, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces) <= DateTime.ParseExact(msg.PUBLIC.DEALDATE, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces))
                {
                    // Equal dates fail too, because the check uses <=. The reply is rewritten as
                    // an error so that the branch below reports it like any other failure.
                    msg.PUBLIC.ERRCODE = "1";
                    // In this message the value date fills placeholder 1 and the deal date fills
                    // placeholder 0.
                    msg.PUBLIC.ERRMSG = string.Format("起息日{1}必须大于交易日{0}", msg.PUBLIC.DEALDATE, msg.PUBLIC.VALUEDATE);
                    msg.PUBLIC.TS = "-1";
                }
            }
            if (!"1".Equals(msg.PUBLIC.TS))
            {
                // On failure, ValueDate, TradeDate and MMTATenor keep their earlier values, and
                // IsBtnSubmitEnable is not changed.
                Errcode = msg.PUBLIC.ERRCODE;
                Errmsg = msg.PUBLIC.ERRMSG;
                string tagMessage = string.Concat(msg.PUBLIC.REQID, "起息日获取异常：错误代码", msg.PUBLIC.ERRCODE, "错误信息", msg.PUBLIC.ERRMSG);
                service.RealData.Show(dic["Tip"].ToString(), tagMessage);
                LogHelper.GetSystemLogger().Info(tagMessage);
            }
            else
            {
                ValueDate = msg.PUBLIC.VALUEDATE;
                TradeDate = msg.PUBLIC.DEALDATE;
                // Submit is enabled only here, after a reply that passed the date check.
                IsBtnSubmitEnable = true;

                MMTATenor = msg.PUBLIC.TENOR;
            }
        }

        /// <summary>
        /// A positive PriceTimeout means the quote is still live and is rejected with agreement
        /// "2"; zero or less only reports a timeout. An empty PriceTimeout, with no countdown,
        /// counts as live.
        /// </summary>
        public override void RejectCommand(object param)
        {
            // A non-numeric PriceTimeout makes int.Parse throw before any request is sent.
            if (string.IsNullOrEmpty(PriceTimeout) || int.Parse(PriceTimeout) > 0)
            {
                IsAgree = "2"; //是否同意 0：未定义（未点成交或拒绝） 1：成交 2：拒绝
                // SaveReqest receives the TRADEID from this same agreement message.
                FMTS_AGRIN fAGRIN = GenerateFMTS_AGRIN(IsAgree);
                QuoteDs.SendAgreementRequest(fAGRIN);
                SaveReqest(fAGRIN.PRIVATE.TRADEID);
                //发送Tip信息
                string tipstr = string.Format("{6}询价单号{0}：币种对{1} 交易币种{2} 金额{3} 价格{4} 期限{5} 已拒绝该笔询价", TradeId, CcyPair, DealCurrency, Volumn, Price,TenorType == "1"?SelectedTenor.showName: DateTime.Parse(NearTenor).ToString("yyyy/MM/dd"), ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product));
                // The tip names the tenor by its display name when TenorType is "1", and otherwise
                // by the NearTenor date in yyyy/MM/dd form.
                service.RealData.Show(dic["Tip"].ToString(), tipstr);
                LogHelper.GetSystemLogger().Info(tipstr);
                //移除深度表数据
                RemoveRfqItem();
            }
            else
            {
                // An expired quote gets only a timeout tip: no agreement request is sent and no
                // RFQ item is removed.
                service.RealData.Show(dic["Tip"].ToString(), ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product) + "询价单" + TradeId + "超时");
            }
            //清除数据
            IsBuyRejectEnable = false;
            // These resets run on both branches, so the reject, submit and authorize controls end
            // up disabled and the flashing stops.
            IsBuySubmitEnable = false;
            IsAuthEnable = false;
            rfqItemSample.Flash = false;
            StopThread();
        }
    }
}
