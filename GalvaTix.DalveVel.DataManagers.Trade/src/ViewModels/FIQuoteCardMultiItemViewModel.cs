/*
 * Manages a quote card that groups several single-item quote view models and acts on them
 * together. The constructors set the default display state and a SPOT tenor, and the parent-taking
 * one also loads the product list. Confirm and InquiryOrderConfirm build a value-date query or a
 * trade-validation request, send it through a data service opened on QuoteChannelName, and
 * register this card with TradeDataManager under the request id. Subscribe checks the amount and
 * currency pair before subscribing each child. UnSubscribe and DeleteQuote unsubscribe the
 * children, and DeleteQuote also removes this card and its children from the parent's collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class FIQuoteCardMultiItemViewModel : FIQuoteCardMultiItemViewModelBase
    {
        /// <summary>
        /// The field is public, so assigning it directly raises no change notification; only the
        /// SpotDate setter does, and only when the value actually differs.
        /// </summary>
        public string spotDate;
        public string SpotDate
        {
            get
            {
                return spotDate;
            }
            set
            {
                if (value != spotDate)
                {
                    spotDate = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SpotDate"));
                }
            }
        }
        #region Public Fields

        /// <summary>
        /// Starts enabled; the setter notifies only on a real change.
        /// </summary>
        private bool isDealccyEnable = true;
        public bool IsDealccyEnable
        {
            get { return isDealccyEnable; }
            set
            {
                if (value != isDealccyEnable)
                {
                    isDealccyEnable = value;

                    //// RaisePropertyChanged
                    OnPropertyChanged(new PropertyChangedEventArgs("IsDealccyEnable"));
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Sets the defaults: both buy/sell title borders and the lock border hidden, the full lock
        /// shown, no FX rows, and tenor key "0" shown as "SPOT". That key is what
        /// GenerateFMTS_VALIN sends as TENOR.
        /// </summary>
        public FIQuoteCardMultiItemViewModel()
        {
            this.ChangeCurrencyCommand = new BasicCommand<object>(s => ChangeCurrency(s));
            BorderBuyTitleVisibility = Visibility.Collapsed;
            BorderSellTitleVisibility = Visibility.Collapsed;
            LockBorderVisibility = Visibility.Collapsed;
            FullLockVisibility = Visibility.Visible;
            this.FxFrqViewModelCollection.Clear();
            this.Tenor = new ComboxItem("0", "SPOT");
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the defaults exist before
        /// ParentViewModel is assigned and Initiate loads the product list.
        /// </summary>
        public FIQuoteCardMultiItemViewModel(TradeViewModel parentViewModel)
            : this()
        {
            this.ParentViewModel = parentViewModel;
            this.Initiate();
        }

        #endregion

        #region Public Methods

        
        /// <summary>
        /// 新交易开始---Initiate
        /// </summary>
        public void Initiate()
        {
            InitProductList();
        }

        /// <summary>
        /// Adds a single-item card through the base Add; these are the items every Foreach below
        /// works on.
        /// </summary>
        public void AddExt(FIQuoteCardSingleItemViewModel viewModel)
        {
            base.Add(viewModel);
        }

        #endregion


        /// <summary>
        /// 增加确认命令
        /// </summary>
        #region Override Methods

        public override void Confirm(object param)
        {
            // Both guards return silently with no alert, so nothing is sent when GROUPNAME or
            // CurrencyPair is empty.
            var group = (string)DataCenter.Instance.GetData("GROUPNAME");//判断登陆角色中有没有行外交易组
            if (string.IsNullOrEmpty(group))
            {
                return;
            }

            if (string.IsNullOrEmpty(CurrencyPair))
            {
                return;
            }
            #region  第一部分  币种对以及期限，报价单元URL的生成
            // A fresh data service is created on every confirm; the request below is then sent
            // through quoteDs.
            this.QuoteDs = this.initDataService(this.QuoteChannelName);
            #endregion

            #region 第二部分  组织报文并发送
            // ValueDateReqId becomes the request's REQID and is the same key the card is saved
            // under in TradeDataManager.
            var valueDateRequest = GenerateFMTS_VALIN(ValueDateReqId);
            this.quoteDs.SendRequestForVauleTradeDate(valueDateRequest);
            TradeDataManager dm5 = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            dm5.SaveMutilViewModelReq(ValueDateReqId, this);  //把List流水号传过去
            #endregion
        }

        /// <summary>
        /// 增加实时交易的确认命令
        /// </summary>
        /// <param name="param"></param>
        public override void InquiryOrderConfirm(object param)
        {
            var group = (string)DataCenter.Instance.GetData("GROUPNAME");//判断登陆角色中有没有行外交易组
            if (string.IsNullOrEmpty(group))
            {
                return;
            }
            if (string.IsNullOrEmpty(CurrencyPair))
            {
                return;
            }
            #region  第一部分  币种对以及期限，报价单元URL的生成
            this.QuoteDs = this.initDataService(this.QuoteChannelName);
            #endregion

            #region 第二部分  组织报文并发送
            // Registered under vallidRequest.PUBLIC.REQID, which GenerateFMTS_10010 fills from
            // ValidReqId.
            var vallidRequest = GenerateFMTS_10010(ValidReqId);
            this.quoteDs.SendRequestForTradeValid(vallidRequest);
            TradeDataManager dm5 = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            dm5.SaveMutilViewModelReq(vallidRequest.PUBLIC.REQID, this);  //把List流水号传过去
            #endregion
        }

        /// <summary>
        /// 产生起息日查询的报文
        /// </summary>
        /// <param name="valueDate"></param>
        /// <returns></returns>
        public FMTS_VALIN GenerateFMTS_VALIN(string valueDate)
        {
            // The valueDate argument is written to REQID, not to any date field. BUSITYPE is fixed
            // at "1", and REQTIME is a DateTime here, unlike the formatted string in FMTS_10010.
            FMTS_VALIN tmpFMTS_VALIN = new FMTS_VALIN()
            {
                PRIVATE = new FMTS_VALIN_PRIVATE()
                {
                    CURRPAIR = this.CurrencyPair,
                    PROD = ParentViewModel.PlugInInfoModel.Product,
                    TENOR = this.Tenor.showKey,
                    BUSITYPE = "1"
                },
                PUBLIC = new FMTS_VALIN_PUBLIC()
                {
                    REQID = valueDate,
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
            return tmpFMTS_VALIN;
        }

        public FMTS_10010 GenerateFMTS_10010(string valueId)
        {
            // Carries no tenor; TRDMODE is fixed at "3", and REQTIME is formatted as "yyyy/MM/dd
            // HH:mm:ss".
            FMTS_10010 tmpFMTS_10010 = new FMTS_10010()
            {
                PRIVATE = new FMTS_10010_PRIVATE()
                {
                    CURRPAIR = this.CurrencyPair,
                    PROD = ParentViewModel.PlugInInfoModel.Product,
                    TRDMODE="3"
                },
                PUBLIC = new FMTS_COMMONIN()
                {
                    REQID = valueId,
                    USERID = DataCenter.Instance.GetData("USERID").ToString(),
                    BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
                }
            };
            return tmpFMTS_10010;
        }


        public override void Subscribe(object param)
        {
            double volumnValue;
            // Commas are stripped before parsing, so "1,000,000" is read as 1000000, while an
            // empty or non-numeric entry shows the amount prompt.
            if (String.IsNullOrEmpty(Volumn) || !Double.TryParse(Volumn.Replace(",", ""), out volumnValue))
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请输入交易金额");
                return;
            }
            else if (volumnValue == 0)
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "交易金额不能为0");
                // Only a zero amount is rejected here; text that is not a number once the
                // thousands separators are stripped is rejected above, and a negative amount passes
                // this check but is skipped in the loop below.
                return;
            }


            #region  第一部分  订阅时checkbox的判断
            // The amount is checked before the currency pair, so a missing amount is reported
            // first even when no pair is chosen.
            if (this.CurrencyPair.IsNull())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请选择交易币种对");
                return;
            }
            // 当选择区外交易时，且币种对为区外币时可订阅行外交易的报价
            else if (!IsClickTradeCurrencyPair())
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "目前不支持该币种对订阅");
                return;
            }

            // Volumn is parsed again for each child. A positive amount locks the amount input and
            // subscribes that child, while a negative amount subscribes none and leaves the input
            // enabled.
            this.Foreach(viewModel =>
            {
                if (!String.IsNullOrEmpty(Volumn) && Double.Parse(Volumn.Replace(",", "")) > 0)
                {
                    IsVolumnEnable = false;
                    viewModel.SubscribeQuote();
                }
            });
            #endregion
        }

        public override void UnSubscribe(object param)
        {
            // Only the children are unsubscribed; IsVolumnEnable is not restored here.
            this.Foreach(viewModel => { viewModel.UnsubcribeQuote(); });
        }

        public override void GetSubou()
        {
            // Re-enables subscribing and does nothing else.
            SubscribeEnabled = true;
        }

        public override void DeleteQuote(object param)
        {
            // In trade mode each child's risk control is released before any quote is
            // unsubscribed.
            if (IsTradeMode)
            {
                this.Foreach(item => item.ReleaseRiskControl());
            }

            this.Foreach(item => item.UnsubcribeQuote());
            // The card is removed from the parent's list first, then each child from the parent's
            // single-item list. The status bar count is taken afterwards, so it reflects only the
            // single items that remain.
            ParentViewModel.FiQuoteCardMultiItemViewModelCollection.Remove(this);
            this.Foreach(s => { ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Remove(s); });
            ParentViewModel.StatusBarViewModel.CardAmount = ParentViewModel.FIQuoteCardSingleItemViewModelCollection.Count;
        }

        #endregion
    }
}
