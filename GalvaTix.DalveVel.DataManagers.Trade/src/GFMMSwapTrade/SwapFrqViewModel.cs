/*
 * Drives one two-leg swap quote request: Initiate copies the near and far leg settings from a
 * SwapFIQuoteCardMultiItemViewModel, and SearchSelectChanged validates them before GetValuedate
 * sends an FMTS_VALIN built by GenerateFMTS_VALIN. The FMTS_VALOU reply arrives in GetValou, which
 * re-checks the dates and, on success, fills TradeDate, ValueDate, ValueDate2 and both tenors.
 * NotEmptyValiadate only passes once those fields are set, and GenerateFMTS_TRDIN copies them into
 * the trade request. RejectCommand and StartTimeOut both read PriceTimeout: StartTimeOut counts it
 * down to zero, after which RejectCommand takes its timeout branch.
 */
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade
{
    /// <summary>
    /// Extends FxFrqViewModel with a far leg: the inherited Price, TenorType, SelectedTenor,
    /// ValueDate and TradeDirection describe the near leg, and the members ending in 2 describe the
    /// far leg.
    /// </summary>
    public class SwapFrqViewModel : FxFrqViewModel
    {
        /// <summary>
        /// 掉期期限校验结果(SwapValidateHandler.Validate的返回值)
        /// </summary>
        public enum ValidateResultEnum
        {
            /// <summary>
            /// SearchSelectChanged casts these values to int and compares them with what
            /// SwapValidateHandler.Validate returns; only 1, 2 and 3 stop the request, and any
            /// other result, including Success, goes on to GetValuedate.
            /// </summary>
            Success = 0,
            LeftSpotOrOvernightError = 1,
            RightSpotOrOvernightError = 2,
            Failed = 3
        }

        /// <summary>
        /// Far-leg price; RejectCommand and StartTimeOut print it beside the near-leg Price.
        /// </summary>
        private string price2; 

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

        /// <summary>
        /// "1" makes GenerateFMTS_VALIN send SelectedTenor2.showKey as TENOR2, "2" makes it send
        /// FarTenor as VALUEDATE2, and any other value leaves both empty.
        /// </summary>
        private string tenorType2;

        public string TenorType2
        {
            get { return tenorType2; }
            set
            {
                if (value != tenorType2)
                {
                    tenorType2 = value;
                    OnPropertyChanged("TenorType2");
                }
            }
        }

        private string nearTenor;

        public string NearTenor
        {
            get { return nearTenor; }
            set
            {
                if (value != nearTenor)
                {
                    // The raw input is compared with the stored text, but what is stored is
                    // reformatted to yyyy/MM/dd, so a differently written string for the same day
                    // still passes the check and raises PropertyChanged. DateTime.Parse uses the
                    // current culture and throws on text it cannot read or on null.
                    nearTenor = DateTime.Parse(value).ToString("yyyy/MM/dd"); 
                    OnPropertyChanged("NearTenor");
                }
            }
        }

        private string farTenor;

        public string FarTenor
        {
            get { return farTenor; }
            set
            {
                if (value != farTenor)
                {
                    // Same normalisation as NearTenor; GenerateFMTS_VALIN, RejectCommand and
                    // StartTimeOut parse this text again and write it as yyyyMMdd.
                    farTenor = DateTime.Parse(value).ToString("yyyy/MM/dd");
                    OnPropertyChanged("FarTenor");
                }
            }
        }

        /// <summary>
        /// Far value date as yyyyMMdd text, taken from the FMTS_VALOU reply. SearchSelectChanged
        /// and GetValuedate clear it before every new value-date request.
        /// </summary>
        private string valueDate2; 

        public string ValueDate2
        {
            get { return valueDate2; }
            set
            {
                if (value != valueDate2)
                {
                    valueDate2 = value;
                    OnPropertyChanged("ValueDate2");
                }
            }
        }

        /// <summary>
        /// Only read when TenorType2 is "1": its showKey goes into TENOR2 and the reject message,
        /// and its showName goes into the timeout message.
        /// </summary>
        private ComboxItem selectedTenor2;

        public ComboxItem SelectedTenor2
        {
            get { return selectedTenor2; }
            set
            {
                if (value != selectedTenor2)
                {
                    selectedTenor2 = value;
                    OnPropertyChanged("SelectedTenor2");
                }
            }
        }

        /// <summary>
        /// Initiate replaces this with a new ObservableCollection built from the parent's list, so
        /// adding or removing items here leaves the parent's collection unchanged.
        /// </summary>
        private ObservableCollection<ComboxItem> tenorCollection2 = new ObservableCollection<ComboxItem>();

        public ObservableCollection<ComboxItem> TenorCollection2
        {
            get { return tenorCollection2; }
            set
            {
                if (value != tenorCollection2)
                {
                    tenorCollection2 = value;
                    OnPropertyChanged("TenorCollection2");
                }
            }
        }

        /// <summary>
        /// Sent as DIRECTION2 in the trade request and turned into display text by
        /// SideConverterHandler in the reject message.
        /// </summary>
        private string tradeDirection2;

        public string TradeDirection2
        {
            get { return tradeDirection2; }
            set
            {
                if (value != tradeDirection2)
                {
                    tradeDirection2 = value;
                    OnPropertyChanged("TradeDirection2");
                }
            }
        }

        /// <summary>
        /// These public fields are initialised when the instance is created, so MinEndDate starts
        /// one day after MinStartDate. Assigning a field directly bypasses the property setter and
        /// raises no PropertyChanged.
        /// </summary>
        public DateTime minStartDate = DateTime.Now;
        public DateTime minEndDate = DateTime.Now.AddDays(1);

        public DateTime MinStartDate
        {
            get { return minStartDate; }
            set
            {
                if (value != minStartDate)
                {
                    minStartDate = value;
                    OnPropertyChanged("MinStartDate");
                }
            }
        }

        public DateTime MinEndDate
        {
            get { return minEndDate; }
            set
            {
                if (value != minEndDate)
                {
                    minEndDate = value;
                    OnPropertyChanged("MinEndDate");
                }
            }
        }

        private ICommand searchValuedateCommand = null;
        /// <summary>
        /// Far-leg tenor returned as TENOR2 in a successful FMTS_VALOU; GenerateFMTS_TRDIN sends it
        /// back as TENOR2. It stays empty until such a reply arrives.
        /// </summary>
        public string MMTATenor2 = string.Empty;
        public ICommand SearchValuedateCommand
        {
            get { return searchValuedateCommand; }
            set
            {
                if (searchValuedateCommand != value)
                {
                    searchValuedateCommand = value;
                    OnPropertyChanged("SearchValuedateCommand");
                }
            }
        }

        /// <summary>
        /// Initiate runs first and casts MultiViewModel with "as" to
        /// SwapFIQuoteCardMultiItemViewModel, so the argument must be that type or the first member
        /// access throws NullReferenceException.
        /// </summary>
        public SwapFrqViewModel(FIQuoteCardMultiItemViewModelBase MultiViewModel)
        {
            Initiate(MultiViewModel);
            SearchValuedateCommand = new BasicCommand<Object>(SearchSelectChanged);
        }

        /// <summary>
        /// The three dates are cleared before validation so that dates from an earlier reply cannot
        /// satisfy NotEmptyValiadate when this new selection fails and returns early.
        /// </summary>
        public void SearchSelectChanged(Object param)
        {

            this.ValueDate = string.Empty;
            this.ValueDate2 = string.Empty;
            this.TradeDate = string.Empty;

            // Validate receives this whole view model; its integer result picks one of the alert
            // branches below or falls through to GetValuedate.
            int result = SwapValidateHandler<SwapFrqViewModel>.Validate(this);

            if (result == (int)SwapFrqViewModel.ValidateResultEnum.LeftSpotOrOvernightError)
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请选择近端期限");
                return;
            }
            else if (result == (int)SwapFrqViewModel.ValidateResultEnum.RightSpotOrOvernightError)
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请选择远端期限");
                return;
            }
            else if (result == (int)SwapFrqViewModel.ValidateResultEnum.Failed)//日期错误
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "近端日期必须小于远端日期");
                return;
            }
            GetValuedate();
        }

        // <summary>
        // 每次点击询价都初始化货币对，金额，交易日，起息日等信息
        // </summary>
        public override void Initiate(FIQuoteCardMultiItemViewModelBase MultiViewModel)
        {
            // The channel name is copied before initDataService runs so the data service is
            // created for the parent card's channel.
            this.QuoteChannelName = MultiViewModel.QuoteChannelName;
            this.quoteDs = initDataService(QuoteChannelName);

            //获取datamanager的一些handler
            init();
            // FirstOrDefault returns null when no IShowTipService is registered, and reading
            // RealData then throws, so at least one registration is required.
            this.showTipService = PlugInFramework.Core.InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault().RealData;

            // Later code reads the "Tip" entry from this first merged resource dictionary as the
            // title of every notice it shows.
            dic = System.Windows.Application.Current.Resources.MergedDictionaries[0];
            ParentViewModel = MultiViewModel;
            // These go through the parsing setters, so the parent's NearTenor and FarTenor must be
            // text DateTime.Parse accepts.
            this.NearTenor = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).NearTenor;
            this.FarTenor = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).FarTenor;
            this.CcyPair = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).CurrencyPair;
            this.TenorType = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).TenorType;
            this.TenorType2 = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).TenorType2;
            this.TenorCollection = new ObservableCollection<ComboxItem>((MultiViewModel as SwapFIQuoteCardMultiItemViewModel).TenorCollection);
            this.TenorCollection2 = new ObservableCollection<ComboxItem>((MultiViewModel as SwapFIQuoteCardMultiItemViewModel).TenorCollection2);
            this.SelectedTenor = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).SelectedTenor;
            this.SelectedTenor2 = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).SelectedTenor2;
            this.Volumn = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).Volumn;
            // CcyPair is split on '.', so "USD.CNY" adds "USD" and then "CNY". A pair with no '.'
            // adds its whole text and then throws IndexOutOfRangeException at index 1.
            this.DealCurrencyList.Add(CcyPair.Split('.')[0]);
            this.DealCurrencyList.Add(CcyPair.Split('.')[1]);
            this.DealCurrency = (MultiViewModel as SwapFIQuoteCardMultiItemViewModel).Currency;
        }

        /// <summary>
        /// Builds the value-date query for both legs. Each leg sends either a relative tenor key or
        /// an absolute date, chosen by its own tenor type.
        /// </summary>
        public override FMTS_VALIN GenerateFMTS_VALIN(string reqID)
        {

            // Example: with TenorType "1" and TenorType2 "2", TENOR gets SelectedTenor.showKey,
            // VALUEDATE stays empty, TENOR2 stays empty, and VALUEDATE2 gets FarTenor rewritten
            // from yyyy/MM/dd to yyyyMMdd. The user and branch are read from DataCenter, and
            // ToString throws if either entry is null.
            FMTS_VALIN fmtsValIn = new FMTS_VALIN
            {
                PRIVATE = new FMTS_VALIN_PRIVATE()
                {
                    CURRPAIR = this.CcyPair,
                    PROD = this.ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                    TENOR = TenorType == "1" ? SelectedTenor.showKey : string.Empty,
                    //swap报为T字段统一用相对日描述
                    TENOR2 = TenorType2 == "1" ? SelectedTenor2.showKey : string.Empty,
                    VALUEDATE = TenorType == "2" ? DateTime.Parse(NearTenor).ToString("yyyyMMdd") : string.Empty,
                    VALUEDATE2 = TenorType2 == "2" ? DateTime.Parse(FarTenor).ToString("yyyyMMdd") : string.Empty,
                    BUSITYPE = "3"
                },
                PUBLIC = new FMTS_VALIN_PUBLIC()
                {
                    REQID = reqID,
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };

            return fmtsValIn;
        }

        /// <summary>
        /// Reads TradeDate, ValueDate, ValueDate2, MMTATenor and MMTATenor2, which only GetValou's
        /// success branch fills, so it is meant to follow a successful value-date reply. TRADEAMT
        /// strips thousands separators, so "1,000,000" becomes "1000000".
        /// </summary>
        public override FMTS_TRDIN GenerateFMTS_TRDIN()
        {
            FMTS_TRDIN fmtsTrdIn = new FMTS_TRDIN()
                {
                    PRIVATE = new FMTS_TRDIN_PRIVATE()
                    {
                        CURRPAIR = this.CcyPair,
                        TRADECURRTYPE = this.DealCurrency,
                        TRADEAMT = this.Volumn.Replace(",", "").ToString(),
                        PRODID = this.ParentViewModel.ParentViewModel.PlugInInfoModel.Product,
                        DIRECTION = this.TradeDirection,
                        DIRECTION2 = this.TradeDirection2,
                        TRADEDAY = this.TradeDate,
                        VALUEDAY = this.ValueDate,
                        VALUEDAY2 = this.ValueDate2,
                        TENOR = MMTATenor,
                        TENOR2 = MMTATenor2
                    },
                    PUBLIC = new FMTS_TRDIN_PUBLIC()
                    {
                        REQID = this.QuoteReqId,
                        QURUSER = this.UserId,
                        QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                        REQTIME = DateTime.Now
                    }
                };

            return fmtsTrdIn;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first one that fails shows its alert and
        /// returns false, so the user sees one problem at a time. All of them must pass before the
        /// final comparison, so ParseExact is never handed an empty date there.
        /// </summary>
        protected override bool NotEmptyValiadate()
        {
            if (DealCurrency.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请选择交易币种");
                return false;
            } else if (Volumn.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "请输入金额");
                return false;
            }
            else if (ValueDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "无近端起息日信息");
                return false;
            }
            else if (TradeDate.IsNullOrEmpty())
            {

                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "无交易日信息");
                return false;

            } else if ("0" == Volumn)
            {

                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "金额不能为0");
                return false;

            }
            else if (ValueDate2.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "无远端起息日信息");
                return false;
            }

            else if (DateTime.ParseExact(ValueDate, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces) >= DateTime.ParseExact(ValueDate2, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces))
            {

                AlertWindow.ShowDialog((string)System.Windows.Application.Current.Resources["Tip"], "近端起息日必须小于远端起息日");
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty PriceTimeout, or one above zero, means the price is still live, so a refusal is
        /// sent. A value of zero or less only reports the timeout. int.Parse throws on non-numeric
        /// text. Both branches then disable the buttons, stop the flash and call StopThread.
        /// </summary>
        public override void RejectCommand(Object param)
        {
            if (string.IsNullOrEmpty(PriceTimeout) || int.Parse(PriceTimeout) > 0)
            {
                // IsAgree is set before GenerateFMTS_AGRIN because it is passed in as the
                // agreement flag; "2" is the value this refusal path uses.
                this.IsAgree = "2";
                FMTS_AGRIN fmtsArgin = GenerateFMTS_AGRIN(this.IsAgree);
                this.quoteDs.SendAgreementRequest(fmtsArgin);
                this.SaveReqest(fmtsArgin.PRIVATE.TRADEID);
                // Each leg's tenor is shown as the tenor key when its tenor type is "1"; any other
                // type shows the leg's date reformatted as yyyyMMdd.
                string message = string.Format("{0}询价单号{1}：币种对{2} 交易币种{3} 金额{4},近端买卖方向{5},近端价格{6},近端期限{7},远端买卖方向{8},远端价格{9},远端期限{10}已拒绝该笔询价",
                    ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product), TradeId, CcyPair, DealCurrency, Volumn, SideConverterHandler.ConverterSide(TradeDirection),
                    Price, TenorType == "1" ? SelectedTenor.showKey : DateTime.Parse(NearTenor).ToString("yyyyMMdd"),
                    SideConverterHandler.ConverterSide(TradeDirection2), Price2, TenorType2 == "1" ? SelectedTenor2.showKey : DateTime.Parse(FarTenor).ToString("yyyyMMdd"));

                this.service.RealData.Show(dic["Tip"].ToString(), message);
                LogHelper.GetSystemLogger().Info(message);
                RemoveRfqItem();
            }
            else
            {
                this.service.RealData.Show(dic["Tip"].ToString(), ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product) + "询价单" + TradeId + "超时");
            }
            IsBuyRejectEnable = false;
            IsBuySubmitEnable = false;
            IsAuthEnable = false;

            rfqItemSample.Flash = false;
            StopThread();
        }
        /// <summary>
        /// 获取起息日信息
        /// </summary>
        /// <param name="msg"></param>
        public override void GetValou(FMTS_VALOU msg)
        {
            #region 远端起息日等于或小于近端起息日，不是有效的起息日信息
            // The date checks below run only on a reply whose TS is "1", the value the else branch
            // accepts. Each failing check turns the reply into an error by setting ERRCODE "1" and
            // TS "-1".
            if ("1".Equals(msg.PUBLIC.TS))
            {
                // Example: VALUEDATE equal to VALUEDATE2 fails here, because the far date must be
                // strictly later.
                if (DateTime.ParseExact(msg.PUBLIC.VALUEDATE, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces) >= DateTime.ParseExact(msg.PUBLIC.VALUEDATE2, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces))
                {

                    msg.PUBLIC.ERRCODE = "1";
                    msg.PUBLIC.ERRMSG = string.Format("远端起息日{1}必须大于近端起息日{0}",msg.PUBLIC.VALUEDATE,msg.PUBLIC.VALUEDATE2);
                    msg.PUBLIC.TS = "-1";
                }
                // Runs even when the previous check has already failed, so if both fail, this
                // message replaces the earlier ERRMSG.
                if (DateTime.ParseExact(msg.PUBLIC.VALUEDATE, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces) < DateTime.ParseExact(msg.PUBLIC.DEALDATE, "yyyyMMdd", new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.AllowWhiteSpaces))
                {
                    msg.PUBLIC.ERRCODE = "1";
                    msg.PUBLIC.ERRMSG = string.Format("近端起息日{1}必须大于等于交易日{0}", msg.PUBLIC.DEALDATE, msg.PUBLIC.VALUEDATE);
                    msg.PUBLIC.TS = "-1";
                }
            }
            #endregion
            // Any TS other than "1", whether sent by the server or set above, leaves the existing
            // dates untouched. It only records and reports the error code and message.
            if (!"1".Equals(msg.PUBLIC.TS))
            {
                Errcode = msg.PUBLIC.ERRCODE;
                Errmsg = msg.PUBLIC.ERRMSG;
                this.service.RealData.Show(dic["Tip"].ToString(), msg.PUBLIC.REQID + "起息日获取异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
                LogHelper.GetSystemLogger().Info(msg.PUBLIC.REQID + "起息日获取异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
            }
            else
            {
                // Success copies the dates and both tenors that GenerateFMTS_TRDIN later sends,
                // and enables submitting.
                this.ValueDate = msg.PUBLIC.VALUEDATE;
                this.TradeDate = msg.PUBLIC.DEALDATE;
                IsBtnSubmitEnable = true;
                this.MMTATenor = msg.PUBLIC.TENOR;
                this.MMTATenor2 = msg.PUBLIC.TENOR2;
                this.ValueDate2 = msg.PUBLIC.VALUEDATE2;
            }
        }

        public override void StartTimeOut()
        {
            // Thread.Sleep blocks the calling thread for the whole countdown. Example: "3"
            // publishes "2", "1" and "0" about a second apart. Zero or a negative value skips the
            // loop, and non-numeric text makes int.Parse throw.
            int priceTimeout = int.Parse(this.PriceTimeout);
            while (priceTimeout > 0)
            {
                priceTimeout--;
                this.PriceTimeout = priceTimeout.ToString();
                Thread.Sleep(1000);
            }

            //设定交易申请等按钮，封锁使价格时效为0的价格仍能触发交易
            IsBuyRejectEnable = false;
            IsBuySubmitEnable = false;
            IsAuthEnable = false;

            // Dispatcher.Invoke runs the status change and notice on the dispatcher's thread and
            // waits for it to finish before RemoveRfqItem is called.
            this.Dispatcher.Invoke(new Action(() =>
                {
                    rfqItemSample.OrderStatus = "超时";
                    // The placeholders are not in argument order: {7} is the product name, {5} and
                    // {6} are the near and far tenors, and {8} is Price2. Unlike the reject
                    // message, a tenor chosen by key is shown here by its showName.
                    string message1 = string.Format("{7}询价单号{0}：币种对{1},交易币种{2},金额{3},近端价格{4},近端期限{5},远端价格{8},远端期限{6},该笔询价已超时",
                       TradeId, CcyPair, DealCurrency, Volumn, Price,
                        TenorType == "1" ? SelectedTenor.showName : DateTime.Parse(NearTenor).ToString("yyyyMMdd"),
                        TenorType2 == "1" ? SelectedTenor2.showName : DateTime.Parse(FarTenor).ToString("yyyyMMdd"), ProdConverterHandler.GetProductName(ParentViewModel.ParentViewModel.PlugInInfoModel.Product), Price2);
                    this.service.RealData.Show(dic["Tip"].ToString(), message1);
                    LogHelper.GetSystemLogger().Info(message1);
                }));
            RemoveRfqItem();
        }

        /// <summary>
        /// The three dates are cleared so nothing stale remains while the new reply is pending.
        /// </summary>
        public override void GetValuedate()
        {
            ValueDate = string.Empty;
            ValueDate2 = string.Empty;
            TradeDate = string.Empty;

            this.QuoteDs = initDataService(QuoteChannelName);

            TradeDataManager dataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // The previous request id is unregistered before ValueDateReqId is overwritten,
            // because after that the old id could no longer be removed.
            dataManager.RemoveMutilViewModelReq(ValueDateReqId);

            ValueDateReqId = ReqIDGen.GenReqID();

            FMTS_VALIN fmtsValIn = GenerateFMTS_VALIN(ValueDateReqId);
            QuoteDs.SendRequestForVauleTradeDate(fmtsValIn);
            // This maps the new request id to the parent card view model in TradeDataManager.
            dataManager.SaveMutilViewModelReq(ValueDateReqId, ParentViewModel);
        }
    }
}
