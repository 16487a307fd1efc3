/*
 * Drives a broker quote card. It opens and logs into a quote channel, lists subscribed currency
 * pairs with per-tenor bid, ask and mid prices, and tears the channel down when its template is
 * cleared. ConnectChannel builds an FXDistributeDataService_Quote and registers it in the shared
 * DistributeDataService under QuoteChannelName; AfterQuoteConnected later reads that registration
 * back. The subscribe command hands the channel and QuoteCollection to QuoteConfigViewModel.
 * Unsubscribe, FMTS_QTRFS refreshes and teardown act on QuoteCollection directly, and Clear queues
 * teardown on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.Quote;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.StatusBar.ViewModels;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class QuoteCardViewModel : TradeViewModelBase
    {
        #region 中介询价模块

        /// <summary>
        ///  本地定义配置信息的ViewModel
        /// </summary>
        public QuoteConfigViewModel QuoteConfigViewModel;

        /// <summary>
        /// 展示为量大报价的viewModel
        /// </summary>
        private ObservableCollection<QuoteByTenorViewModel> quoteCollection;
       
        /// <summary>
        /// 订阅状态为等待
        /// </summary>
        private Visibility isSubscribeWaiting = Visibility.Collapsed;
        #endregion

        #region 界面绑定属性
        /// <summary>
        /// 订阅状态
        /// </summary>
        public Visibility IsSubscribeWaiting
        {
            get
            {
                return isSubscribeWaiting;
            }
            set
            {
                // Starts as Collapsed, and Init, FinalizeTradeViewModel and GetSubscribeResponse
                // set it back to Collapsed; the equality check keeps repeated assignments from
                // raising PropertyChanged.
                if (value != isSubscribeWaiting)
                {
                    isSubscribeWaiting = value;
                    OnPropertyChanged("IsSubscribeWaiting");
                }
            }
        }

        public ObservableCollection<QuoteByTenorViewModel> QuoteCollection
        {
            get { return quoteCollection; }
            // Raises no change notification; this class assigns it once in the constructor and
            // otherwise changes the collection in place, so bindings keep pointing at the same
            // instance.
            set { quoteCollection = value; }
        }

        private ICommand subscribeCommand = null;

        /// <summary>
        /// 订阅币种对命令
        /// </summary>
        public ICommand SubscribeCommand
        {
            get { return subscribeCommand; }
            set
            {
                if (value != subscribeCommand)
                {
                    subscribeCommand = value;
                    OnPropertyChanged("SubscribeCommand");
                }
            }
        }

        private ICommand unsubscribeCommand = null;

        /// <summary>
        /// 退订币种对
        /// </summary>
        public ICommand UnsubscribeCommand
        {
            get { return unsubscribeCommand; }
            set
            {
                if (value != unsubscribeCommand)
                {
                    unsubscribeCommand = value;
                    OnPropertyChanged("UnsubscribeCommand");
                }
            }
        }
        #endregion

        /// <summary>
        /// 外汇中介QuoteCardViewModel的构造函数
        /// </summary>
        public QuoteCardViewModel() : base()
        {

            //初始化状态栏的显隐设置
            InitStatusBarViewModel();

            // The collection and QuoteConfigViewModel are created once here, because Subscribe
            // later shares both references and they must exist before either command can run.
            QuoteCollection = new ObservableCollection<QuoteByTenorViewModel>();

            QuoteConfigViewModel = new QuoteConfigViewModel();

            // Subscribe sends nothing itself; it only wires the channel and collection into
            // QuoteConfigViewModel.
            SubscribeCommand = new BasicCommand<object>(Subscribe);

            UnsubscribeCommand = new BasicCommand<object>(Unsubscribe);

        }

        /// <summary>
        /// Resets the card to an empty list with the waiting indicator hidden, and leaves the
        /// channel as it is.
        /// </summary>
        public void Init()
        {
            QuoteCollection.Clear();
            IsSubscribeWaiting = Visibility.Collapsed;
        }

        /// <summary>
        /// 连接通道
        /// </summary>
        public override void ConnectChannel()
        {
            // The process-wide DistributeDataService holds one quote service per channel name.
            DistributeDataService dataService = DataCenter.CreateInstance().GetDataService<DistributeDataService>(); 
            // Runs before the service is constructed, which reads quoteip, quoteport and
            // QuoteGroupName on the next line.
            FromServerGroup();
            this.QuoteDs = new FXDistributeDataService_Quote(quoteip, quoteport, PlugInInfoModel.ID, PlugInInfoModel.Product, PlugInInfoModel.TradeType, QuoteGroupName);

            #region 为一个模板一个中台做准备
            string key = QuoteChannelName;
            // Any older service under the same channel name is removed first. This keeps Add from
            // hitting a duplicate key and makes lookups by QuoteChannelName return the service
            // built here.
            if (dataService.DistributeServiceCollection.ContainsKey(key))
            {
                dataService.DistributeServiceCollection.Remove(key);
            }
            dataService.DistributeServiceCollection.Add(key, QuoteDs);
            #endregion
            #region 从通道连接开始发送心跳
            try
            {
                // The connect must succeed before the login; a failure in either step goes to the
                // catch.
                QuoteDs.ConnectChannel();
                QuoteDs.LoginChannel(PlugInInfoModel.Product, PlugInInfoModel.TradeType);

            }
            catch (Exception ex)
            {
                // The tip texts come from the first merged resource dictionary, which must contain
                // the Tip and ConnectTradeFailed keys.
                var resourcesDictionary = Application.Current.Resources.MergedDictionaries[0];

                var tipService = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
                tipService.RealData.Show(resourcesDictionary["Tip"].ToString(), resourcesDictionary["ConnectTradeFailed"].ToString());

                // Asks the host to remove this template's tab, tagged with a connect-failure code
                // and message.
                EventAggregator.Instance.GetEvent<RemoveTabItemEvent>().Publish(new RemoveTabItem()
                {
                    TEMPLATEID = this.TEMPLATEID,
                    ERRCODE = "ConnectQuoteServerFaild",
                    ERRMSG = "Timeout for logining"
                });

                // Closes the channel after the failed connect or login; the service stays
                // registered under QuoteChannelName.
                QuoteDs.CloseChannel();
            }
            #endregion
        }

        /// <summary>
        /// 通道重连后的方法
        /// </summary>
        /// <param name="quoteConnected"></param>
        public override void AfterQuoteConnected(QuoteServerReConnected quoteConnected)
        {
            // Reconnect notices for other templates are ignored.
            if (this.TEMPLATEID == quoteConnected.TEMPLATEID)
            {
                // Fetches the service registered under QuoteChannelName by ConnectChannel, rather
                // than using QuoteDs directly.
                var datalayer = DataCenter.Instance.GetDataService<DistributeDataService>().GetDistributeService(QuoteChannelName);

                // After a reconnect, parameters are requested again with a fresh request id;
                // REQTIME uses the current culture's default DateTime format.
                var parInEntity = new FMTS_PARIN()
                {
                    PARIN_PRIVATE = new FMTS_PARIN_PRIVATE(),
                    PARIN_PUBLIC = new FMTS_PARIN_PUBLIC()
                    {
                        BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                        PROD = PlugInInfoModel.Product,
                        TRADETYPE = PlugInInfoModel.TradeType,
                        REQID = ReqIDGen.GenReqID(),
                        USERID = DataCenter.Instance.GetData("USERID").ToString(),
                        REQTIME = DateTime.Now.ToString()
                    }
                };

                TradeDataManager dm = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);

                // The request id is mapped to this view model before GetParameters is sent, so the
                // mapping already exists when a reply can come back.
                dm.SaveReqID(parInEntity.PARIN_PUBLIC.REQID, this);

                datalayer.GetParameters(parInEntity);

                // The rows are cleared asynchronously on the UI thread, since the collection is
                // bound to the view, so the clear may run after GetParameters has already been
                // called.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    QuoteCollection.Clear();
                }));
            }
        }

        #region Command的真正处理过程
        /// <summary>
        /// 订阅币种对处理过程
        /// </summary>
        /// <param name="obj"></param>
        private void Subscribe(object obj)
        {
            // Shares the channel and the same collection instance with QuoteConfigViewModel, so
            // any rows it adds or removes appear on this card.
            QuoteConfigViewModel.QuoteDs = QuoteDs;
            QuoteConfigViewModel.QuoteCollection = QuoteCollection;
        }

        /// <summary>
        /// 退订币种对
        /// </summary>
        /// <param name="obj"></param>
        private void Unsubscribe(object obj)
        {
            // Checked rows become CURRPAIR entries keyed by SHORTNAME. For example, EURUSD
            // (checked) and USDJPY (unchecked) yield a single entry, EURUSD.
            var quoteList = QuoteCollection.Where(quote => quote.QuoteCheck == true).Select(quote => new CURRPAIR { SHORTNAME = quote.CcyPair }).ToList();

            // With nothing checked, a tip is shown and no request goes out.
            if (quoteList.Count == 0)
            {
                var service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
                service.RealData.Show(Application.Current.Resources["Tip"].ToString(), "请选择需要取消的币种对");

            }
            else
            {
                var param = new FMTS_CQTIN()
                {
                    REQID = ReqIDGen.GenReqID(),
                    CURRPAIRLIST = quoteList
                };
                // The unsubscribe request is sent before the rows are removed locally.
                QuoteDs.UnsubscribeQuote(param);
                // ToList copies the checked rows, because removing items from QuoteCollection
                // while enumerating it would throw.
                var selectedList = QuoteCollection.Where(quote => quote.QuoteCheck == true).ToList();
                selectedList.Foreach(rItem =>
                {
                    // Config entries whose CurrPair equals the row's CcyPair are unchecked, so the
                    // config view no longer marks the pair as subscribed.
                    QuoteConfigViewModel.SubscribeCollection.Foreach(configItem =>
                    {
                        if (configItem.CurrPair == rItem.CcyPair)
                        {
                            configItem.QuoteCheck = false;
                        }
                    });
                    QuoteCollection.Remove(rItem);
                });
            }


        }
        #endregion
         

        #region Inquiry请求、返回相关接口

        /// <summary>
        /// 初始化状态栏的显隐设置
        /// </summary>
        private void InitStatusBarViewModel()
        {
            // Hides the number and trade-monitor areas of the status bar for this card.
            this.StatusBarViewModel.NumberVisibility = System.Windows.Visibility.Collapsed;
            this.StatusBarViewModel.TradeMonitorVisibility = System.Windows.Visibility.Collapsed;
        }
         
        /// <summary>
        /// 刷新瞬时行情
        /// </summary>
        /// <param name="qtrfs"></param>
        public void RefreshQuote(FMTS_QTRFS qtrfs)
        {
            QuoteByTenorViewModel quoteViewModel = null;
            // Searches the rows in parallel for the pushed CURRPAIR and stops once one matches. If
            // the pair is not on the card, quoteViewModel stays null and the push is ignored.
            Parallel.ForEach(QuoteCollection, (quote, plugInLoopstate) =>
            {
                if (quote.CcyPair == qtrfs.CURRPAIR)
                {
                    quoteViewModel = quote;
                    plugInLoopstate.Stop();  //不必要再进行循环
                }

            });
            if (quoteViewModel.IsNull())
            {
                return;
            }
            else
            {
                UpdateQuote(qtrfs, quoteViewModel);
            }
        }

        /// <summary>
        /// Routes a push to one tenor slot by its TENOR string: ON to T0, TN to T1, SPOT to Spot,
        /// 1D to D1 and SW to W1. 1M, 3M, 6M and 9M go to the M slots, and 12M, 24M and 36M go to
        /// Y1, Y2 and Y3. For example, a 24M push sets Y2QuoteViewModel's ASK, BID and MID, and any
        /// other tenor string changes nothing.
        /// </summary>
        private void UpdateQuote(FMTS_QTRFS qtrfs, QuoteByTenorViewModel quoteViewModel)
        {
            if (qtrfs.TENOR=="ON")
            {
                quoteViewModel.T0QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.T0QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.T0QuoteViewModel.MID = qtrfs.MID;  
            }
            else if (qtrfs.TENOR == "TN")
            {
                quoteViewModel.T1QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.T1QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.T1QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "SPOT")
            {
                quoteViewModel.SpotQuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.SpotQuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.SpotQuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "1D")
            {
                quoteViewModel.D1QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.D1QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.D1QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "SW")
            {
                quoteViewModel.W1QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.W1QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.W1QuoteViewModel.MID = qtrfs.MID;
            }
            // This test starts a second chain, but TENOR can equal only one literal, so at most
            // one slot is written per push.
            if (qtrfs.TENOR == "1M")
            {
                quoteViewModel.M1QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.M1QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.M1QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "3M")
            {
                quoteViewModel.M3QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.M3QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.M3QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "6M")
            {
                quoteViewModel.M6QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.M6QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.M6QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "9M")
            {
                quoteViewModel.M9QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.M9QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.M9QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "12M")
            {
                quoteViewModel.Y1QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.Y1QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.Y1QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "24M")
            {
                quoteViewModel.Y2QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.Y2QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.Y2QuoteViewModel.MID = qtrfs.MID;
            }
            else if (qtrfs.TENOR == "36M")
            {
                quoteViewModel.Y3QuoteViewModel.ASK = qtrfs.ASK;
                quoteViewModel.Y3QuoteViewModel.BID = qtrfs.BID;
                quoteViewModel.Y3QuoteViewModel.MID = qtrfs.MID;
            }
        }
       
        #endregion

        #region  与数据层交互方法

        /// <summary>
        /// Clear requests for other templates are ignored.
        /// </summary>
        public override void Clear(string TemplateID)
        {
            if (TemplateID == this.TEMPLATEID)
                Clear();
        }

        public override void Clear()
        {
            // The teardown is queued on the dispatcher: rows are emptied, Logout is sent, then the
            // channel closes, in that order because the logout travels over the channel.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.FinalizeTradeViewModel();
                DistributeDataService dataService = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
                this.SentLogout();
                this.DisConnectTradeChannel();
            }));
            // Runs at once, without waiting for the queued teardown.
            base.Dispose();
        }

        /// <summary>
        /// 擦除交易内容，但保持链路连接
        /// </summary>
        public override void FinalizeTradeViewModel()
        {
            // Also hides the waiting indicator.
            QuoteCollection.Clear();
            IsSubscribeWaiting = Visibility.Collapsed;
        }
         
    

        private void SentLogout()
        {
            this.QuoteDs.Logout();
        }

        /// <summary>
        /// 关闭通道 退出登录
        /// </summary>
        public override void DisConnectTradeChannel()
        {
            try
            {
                // Any exception from CloseChannel is caught and dropped, so callers never see a
                // close failure.
                this.QuoteDs.CloseChannel();
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region  皮肤切换
        /// <summary>
        /// 处理外汇中介皮肤切换事件
        /// </summary>
        /// <param name="param"></param>
        protected override void ChangeSkin(object param) { 
        }
        #endregion

        #region 与外汇中介数据层交互方法－－外汇中介

        /// <summary>
        /// 将订阅的返回消息放到QuoteViewModel中
        /// </summary>
        /// <param name="data"></param>
        internal void GetSubscribeResponse(FMTS_SQTOU data)
        {
            // The waiting indicator is hidden on every subscribe response, whether it succeeded or
            // not.
            IsSubscribeWaiting = Visibility.Collapsed;
            // A TS other than "1" is shown as a subscription error carrying the server's ERRCODE
            // and ERRMSG.
            if (data.TS != "1")
            {
                var resourcesDictionary = Application.Current.Resources.MergedDictionaries[0];
                service.RealData.Show( resourcesDictionary["Tip"].ToString(), "行情订阅异常：错误代码" + data.ERRCODE + "错误信息" + data.ERRMSG);

            }
        }

        /// <summary>
        /// 处理退订返回
        /// </summary>
        /// <param name="msg"></param>
        internal void GetUnsubscribeResponse(FMTS_CQTOU msg)
        {

        }

        #endregion
    }
}
