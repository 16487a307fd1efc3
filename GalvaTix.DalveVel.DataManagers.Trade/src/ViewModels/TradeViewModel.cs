/*
 * This view model runs a trading tab. It opens quote cards up to a configured limit and connects
 * and logs in to a quote distribution channel. It sends order, deal and pending-inquiry queries
 * and registers their request IDs with TradeDataManager against itself. Pending-inquiry replies
 * are merged into InquiryOrderItemCollection. Three System.Timers timers of 20 seconds act as
 * response timeouts: a query shows a busy indicator and starts one, and either the reply handler
 * or the Elapsed handler stops it and collapses the indicator. Clear tears the tab down on the
 * dispatcher by emptying collections, logging out and then closing the channel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Log;
using System.Windows.Threading;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.Trade;
using System.ComponentModel;
using System.Threading;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using System.Timers;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using Microsoft.Win32;
using GalvaTix.DalveVel.Utility;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// Tab-level view model. Commands, timers and child view models are wired in the constructor,
    /// and the quote channel is set up by ConnectChannel, which assigns QuoteDs before RfqQuery,
    /// InquiryQuery or logout can send anything.
    /// </summary>
    public class TradeViewModel : TradeViewModelBase
    {
        #region 挂单询价
        /// <summary>
        /// 挂单订单序号
        /// </summary>
        private int orderIndex;

        /// <summary>
        /// Like the other properties here, the setter raises change notification only when the new
        /// value differs from the stored one, so assigning the same value causes no UI refresh.
        /// </summary>
        public int OrderIndex
        {
            get { return orderIndex; }
            set
            {
                if (value != orderIndex)
                {
                    orderIndex = value;
                    OnPropertyChanged(() => OrderIndex);
                }
            }
        }

        /// <summary>
        /// 挂单询价查询
        /// </summary>
        private InquiryOrderDealQuery inquiryOrderDealQuery;

        /// <summary>
        /// Created in the constructor with this view model as its parent; GetQueryResult hands it
        /// every FMTS_10051 reply whose PUBLIC.QRYFLAG is not "1".
        /// </summary>
        public InquiryOrderDealQuery InquiryOrderDealQuery
        {
            get { return inquiryOrderDealQuery; }
            set
            {
                if (value != inquiryOrderDealQuery)
                {
                    inquiryOrderDealQuery = value;
                    OnPropertyChanged(() => InquiryOrderDealQuery);
                }
            }
        }

        #endregion

        #region 询报价界面     

        /// <summary>
        /// Response timeout for the pending-inquiry query: InquiryQuery starts it, and
        /// GetValidResult stops it when the answer comes or timer_Elapsed stops it when it does
        /// not.
        /// </summary>
        public System.Timers.Timer timer = new System.Timers.Timer();
        private ICommand addCommand = null;

        public ICommand AddCommand
        {
            get { return addCommand; }
            set
            {
                if (value != addCommand)
                {
                    addCommand = value;
                    OnPropertyChanged(() => AddCommand);
                }
            }
        }
        public object lockObj = new object();
        /// <summary>
        /// 添加货币对
        /// </summary>
        /// <param name="param"></param>
        protected virtual void Add(object param)
        {
            // The limit is read from configuration on every call, and int.Parse throws if
            // MaxSubNum is missing or not a whole number. For example, with MaxSubNum set to 8 and
            // 8 cards already open, the else branch shows the alert and no card is created.
            int maxsubnum = int.Parse(ConfigFactory.GetConfigManager().GetValue("MaxSubNum").ToString());
            if (FIQuoteCardSingleItemViewModelCollection.Count < maxsubnum)
            {
                // Each card is a pair: a multi-item view model bound to this tab's quote channel
                // name, plus a single-item view model initiated from it. The two collections
                // therefore grow together, and the limit is checked on the single-item one.
                var cardMultiViewModel = new FIQuoteCardMultiItemViewModel(this) { QuoteChannelName = this.QuoteChannelName };
                FiQuoteCardMultiItemViewModelCollection.Add(cardMultiViewModel);
                var itemviewmodel = new FIQuoteCardSingleItemViewModel();

                itemviewmodel.InitiateFIQuoteCard(cardMultiViewModel);

                FIQuoteCardSingleItemViewModelCollection.Add(itemviewmodel);
                // Keeps the status bar's card count equal to the number of single-item cards after
                // the add.
                StatusBarViewModel.CardAmount = FIQuoteCardSingleItemViewModelCollection.Count;
            }
            else
            {
                AlertWindow.ShowDialog("提示", string.Format("已打开{0}个报价窗口，超过最大限制，不允许继续订阅！", maxsubnum));
            }
        }

        /// <summary>
        /// Created with the field, and its ParentViewModel is set to this tab in the constructor.
        /// </summary>
        private FX_AddCurrencyViewModel addCurrencyViewModel = new FX_AddCurrencyViewModel();

        public FX_AddCurrencyViewModel AddCurrencyViewModel
        {
            get
            {
                return this.addCurrencyViewModel;
            }
            set
            {
                if (value != addCurrencyViewModel)
                {
                    addCurrencyViewModel = value;
                    OnPropertyChanged(() => AddCurrencyViewModel);
                }
            }
        }

        /// <summary>
        /// 忙碌
        /// </summary>
        private Visibility busyIndicatorVisibility = Visibility.Collapsed;

        /// <summary>
        /// Shown by InquiryQuery while the pending-inquiry query is outstanding; collapsed by
        /// GetValidResult or by timer_Elapsed.
        /// </summary>
        public Visibility BusyIndicatorVisibility
        {
            get { return busyIndicatorVisibility; }

            set
            {
                if (value != busyIndicatorVisibility)
                {
                    busyIndicatorVisibility = value;
                    OnPropertyChanged(() => BusyIndicatorVisibility);
                }
            }
        }
        /// <summary>
        /// 忙碌
        /// </summary>
        private Visibility rfqBusyIndicatorVisibility = Visibility.Collapsed;

        /// <summary>
        /// Collapsed by RfqTimer_Elapsed when the inquiry response times out.
        /// </summary>
        public Visibility RfqBusyIndicatorVisibility
        {
            get { return rfqBusyIndicatorVisibility; }

            set
            {
                if (value != rfqBusyIndicatorVisibility)
                {
                    rfqBusyIndicatorVisibility = value;
                    OnPropertyChanged(() => RfqBusyIndicatorVisibility);
                }
            }
        }

        /// <summary>
        /// Asks for a target path, proposing a name built from a fixed prefix and today's date, and
        /// writes DealItemCollection to CSV on a BackgroundWorker so the UI thread is not blocked
        /// during the export.
        /// </summary>
        public void Export(object param)
        {
            var root = Environment.CurrentDirectory;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "同业做市成交明细" + DateTime.Now.ToString("yyyy-MM-dd");
            sfd.DefaultExt = ".csv";
            sfd.Filter = "Excel (.csv)|*.csv";
            // SaveFileDialog.ShowDialog returns a nullable bool, so only an explicit confirmation
            // (true) goes on; cancelling (false) does nothing.
            var result = sfd.ShowDialog();
            if (result == true)
            {
                if (string.IsNullOrEmpty(sfd.FileName))
                {
                    AlertWindow.ShowDialog("错误提示", "文件名异常，需要输入文件名");
                }
                else
                {
                    // The try covers creating and starting the worker; the export itself runs
                    // later on a thread-pool thread, and its outcome is reported by
                    // ExportBackWroker_RunWorkerCompleted.
                    try
                    {
                        BackgroundWorker ExportBackWroker = new BackgroundWorker();
                        ExportBackWroker.DoWork += ExportBackWroker_DoWork;
                        ExportBackWroker.RunWorkerCompleted += ExportBackWroker_RunWorkerCompleted;
                        ExportBackWroker.RunWorkerAsync(sfd.FileName);
                    }
                    catch (Exception ex)
                    {
                        AlertWindow.ShowDialog("失败提示", "导出失败：" + ex.Message);
                    }
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads DealItemCollection from there. The file name arrives
        /// as the worker argument, and ExportExcel's return value becomes the result read by the
        /// completion handler.
        /// </summary>
        public virtual void ExportBackWroker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ExportExcelHandler.ExportExcel(e.Argument.ToString(), DealItemCollection, 1);
        }

        /// <summary>
        /// Maps the worker result to a dialog: a bool true shows success, false shows failure, and
        /// any non-bool result shows a system error. Each dialog is marshalled to the UI thread
        /// through the application dispatcher.
        /// </summary>
        private void ExportBackWroker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result is bool)
            {
                var result = (bool)e.Result;
                if (result)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        AlertWindow.ShowDialog("", "导出成功");
                    }));
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        AlertWindow.ShowDialog("", "导出失败");
                    }));
                }
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    AlertWindow.ShowDialog("", "系统异常");
                }));
            }
        }

        /// <summary>
        /// Wires child view models back to this tab through ParentViewModel, sets the spot tenor
        /// configuration file, creates the commands and sets up the three 20-second timeouts.
        /// </summary>
        public TradeViewModel()
        {
            this.DecimalConfigViewModel = new DecimalConfigViewModel() { ParentViewModel = this };
            this.tenorConfigPath = "SpotTenorConfig.xml";
            this.AddCurrencyViewModel.ParentViewModel = this;
            this.TradeQueryViewModel = new TradeQueryViewModel() { ParentViewModel = this };
            OrderRefeshCommand = new BasicCommand<object>(OrderRefesh);

            // The interval is in milliseconds: 20 * 1000 gives a 20-second response timeout.
            timer.Interval = 20 * 1000;
            // Removing the handler before adding it keeps it attached exactly once; on a freshly
            // created timer the removal has no effect.
            timer.Elapsed -= timer_Elapsed;
            timer.Elapsed += timer_Elapsed;

            rfqTimer.Interval = 20 * 1000;
            rfqTimer.Elapsed -= RfqTimer_Elapsed;
            rfqTimer.Elapsed += RfqTimer_Elapsed;

            orderNotFtimer.Interval = 20 * 1000;
            orderNotFtimer.Elapsed -= OrderNotFtimer_Elapsed;
            orderNotFtimer.Elapsed += OrderNotFtimer_Elapsed;

            ExportCommand = new BasicCommand<object>(Export);
            AddCommand = new BasicCommand<object>(Add);

            // The pending-inquiry deal query receives this tab so it can report back to it.
            this.InquiryOrderDealQuery = new InquiryOrderDealQuery(this);
        }

        /// <summary>
        /// 初始化货币对配置及交易对手列表
        /// </summary>
        public void Init()
        {
            // Empties the pair configuration dictionaries and counterparty lists, then seeds the
            // query counterparty list with an entry named from the "All" resource with an empty
            // QueryName and selects it, so the filter starts at everything. It touches application
            // resources, which is why AfterQuoteConnected runs it through Dispatcher.Invoke.
            CurrencyPairConfigDic.Clear();
            NewCurrencyPairConfigDic.Clear();
            ConterPartyList.Clear();
            this.TradeQueryViewModel.ConterPartyList.Clear();
            TARGET allTarget = new TARGET() { NAME = Application.Current.Resources["All"].ToString(), QueryName = "" };
            this.TradeQueryViewModel.ConterPartyList.Add(allTarget);
            this.TradeQueryViewModel.SelectedConterParty = allTarget;
            CurrinfoListDic.Clear();
        }

        public override void BeforeClose(CloseWindow closeWindow)
        {
            var dm = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            FIQuoteCardSingleItemViewModelCollection.Foreach(card =>
            {
                var singleItem = card as FIQuoteCardSingleItemViewModel;
            });
        }

        /// <summary>
        /// Timeout for the pending-order response; its Elapsed handler collapses
        /// OrderNotFbusyVisibility.
        /// </summary>
        public System.Timers.Timer orderNotFtimer = new System.Timers.Timer();

        /// <summary>
        /// 挂单询价，响应超时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OrderNotFtimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer repeats by default, so the timer is stopped first to make one
            // start give one timeout instead of a dialog every 20 seconds.
            orderNotFtimer.Stop();

            // Elapsed fires on a thread-pool thread, so the dialog is marshalled to the UI thread.
            // Invoke waits for the modal dialog to close, so the indicator is collapsed only after
            // the user dismisses it.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), Application.Current.Resources["LangKey_View108"].ToString());
            }));

            OrderNotFbusyVisibility = Visibility.Collapsed;
        }

        public System.Timers.Timer rfqTimer = new System.Timers.Timer();

        /// <summary>
        /// 询报价，响应超时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RfqTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopped first for the same reason as the other timeouts: it would otherwise raise
            // Elapsed again every 20 seconds.
            rfqTimer.Stop();

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), Application.Current.Resources["LangKey_View108"].ToString());
            }));

            RfqBusyIndicatorVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// 挂单询价，响应超时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopped before the dialog so a second timeout cannot stack another dialog while the
            // first is still open.
            timer.Stop();

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), Application.Current.Resources["LangKey_View108"].ToString());
            }));

            // Runs only after the user closes the dialog, because the Invoke above waits for it.
            BusyIndicatorVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// 挂单响应超时是否显示
        /// </summary>
        private Visibility orderNotFbusyVisibility = Visibility.Collapsed;

        public Visibility OrderNotFbusyVisibility
        {
            get { return orderNotFbusyVisibility; }

            set
            {
                if (value != orderNotFbusyVisibility)
                {
                    orderNotFbusyVisibility = value;
                    OnPropertyChanged(() => OrderNotFbusyVisibility);
                }
            }
        }
        /// <summary>
        /// 挂单询价报价变化提示
        /// </summary>
        private bool orderFlash = false;

        /// <summary>
        /// Marks that a pending-inquiry quote has changed; the setter raises notification only on
        /// an actual change.
        /// </summary>
        public bool OrderFlash
        {
            get { return orderFlash; }

            set
            {
                if (value != orderFlash)
                {
                    orderFlash = value;
                    OnPropertyChanged(() => OrderFlash);
                }
            }
        }
        #endregion

        private ICommand orderRefeshCommand;

        public ICommand OrderRefeshCommand
        {
            get
            {
                return orderRefeshCommand;
            }
            set
            {
                if (value != orderRefeshCommand)
                {
                    orderRefeshCommand = value;
                    this.OnPropertyChanged(() => OrderRefeshCommand);
                }
            }
        }

        /// <summary>
        /// 选中的Tab
        /// </summary>
        int selectedTabIndex = -1;
        /// <summary>
        /// -1 means no tab is selected until the view assigns an index.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                if (value != selectedTabIndex)
                {
                    selectedTabIndex = value;
                    this.OnPropertyChanged(() => SelectedTabIndex);
                }
            }
        }

        /// <summary>
        /// 公共方法,各个模块以此为依据更换皮肤
        /// </summary>
        /// <param name="param"></param>
        protected override void ChangeSkin(object param)
        {
            // Broadcasts the skin name as a string through ChangeFXSkinEvent; a null param would
            // throw at ToString.
            EventAggregator.Instance.GetEvent<ChangeFXSkinEvent>().Publish(param.ToString());
        }

        private ICommand exportCommand = null;
        public ICommand ExportCommand
        {
            get { return exportCommand; }
            set
            {
                if (value != exportCommand)
                {
                    exportCommand = value;
                    OnPropertyChanged(() => ExportCommand);
                }
            }
        }

        /// <summary>
        /// 注销清除数据
        /// </summary>
        /// <param name="TemplateID"></param>
        public override void Clear(string TemplateID)
        {
            // Clears only when the template ID matches this tab's, so a clear meant for one tab
            // leaves the others untouched.
            if (TemplateID == base.TEMPLATEID)
                this.Clear();
        }
        public override void Clear()
        {
            // BeginInvoke queues the teardown on the UI thread and returns, so base.Dispose below
            // runs without waiting for it. Inside the queued block, the logout is sent through
            // QuoteDs before that channel is closed.
            base.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.FinalizeTradeViewModel();

                    var distributeService = DataCenter.CreateInstance().GetDataService<DistributeDataService>();

                    //退出行情
                    this.SentLogout();
                    //断开行情
                    this.DisConnectTradeChannel();
                }));
            base.Dispose();
        }

        protected void SentLogout()
        {
            // Sends the logout through the quote service assigned in ConnectChannel.
            QuoteDs.Logout();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public override void FinalizeTradeViewModel()
        {
            // Calls BeforeClose with a fresh CloseWindow before the base teardown, then resets
            // query paging text, hides the credit and risk views and empties every trade
            // collection. Clear runs it on the dispatcher.
            CloseWindow closeWindow = new CloseWindow();
            this.BeforeClose(closeWindow);

            base.FinalizeTradeViewModel();
            TradeQueryViewModel.ResultCollection.Clear();

            this.CreditViewVisibility = Visibility.Collapsed;
            this.RiskViewVisibility = Visibility.Collapsed;
            this.TradeQueryViewModel.TotalNum = string.Empty;
            this.TradeQueryViewModel.TotalPage = string.Empty;
            this.TradeQueryViewModel.CurrentIndex = string.Empty;

            // Both card collections are cleared here, matching Add, which fills them in pairs.
            FiQuoteCardMultiItemViewModelCollection.Clear();
            this.BoxNum = 0;

            this.RfqItemCollection.Clear();
            this.DealItemCollection.Clear();
            this.RfqResultCollection.Clear();

            this.ComRfqItemCollection.Clear();
            this.InquiryOrderItemCollection.Clear();

            FIQuoteCardSingleItemViewModelCollection.Clear();

            // Keeps the status bar count consistent with the now-empty card collection.
            this.StatusBarViewModel.CardAmount = 0;
            // Detaches BeforeClose from CollectWindowEvent so a finalized tab is no longer called
            // when windows are collected.
            EventAggregator.Instance.GetEvent<CollectWindowEvent>().Unsubscribe(this.BeforeClose);
        }

        /// <summary>
        /// 连接行情 
        /// </summary>
        public override void ConnectChannel()
        {
            try
            {
                // Query combo lists are filled first. FromServerGroup runs before the quote
                // service is built from quoteip, quoteport and QuoteGroupName.
                InitQueryList();
                var distributeService = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
                var configManager = ConfigFactory.GetConfigManager();
                FromServerGroup();

                #region 行情
                // One service instance serves both this tab (QuoteDs) and the trade query child
                // (dataService), so both send over the same connection.
                FXDistributeDataService_Quote FXQuoteDs = new FXDistributeDataService_Quote(quoteip, quoteport, PlugInInfoModel.ID, PlugInInfoModel.Product, PlugInInfoModel.TradeType, this.QuoteGroupName);
                QuoteDs = FXQuoteDs;
                TradeQueryViewModel.dataService = FXQuoteDs;
                //如果存在删掉重新连接
                if (distributeService.DistributeServiceCollection.ContainsKey(this.QuoteChannelName))
                {
                    distributeService.DistributeServiceCollection.Remove(this.QuoteChannelName);
                }
                distributeService.DistributeServiceCollection.Add(this.QuoteChannelName, FXQuoteDs);
                #endregion

                // Connect and login failures show a tip, ask the shell to remove this tab with a
                // ConnectQuoteServerFaild code, close the half-open channel and return.
                try
                {
                    FXQuoteDs.ConnectChannel();
                    FXQuoteDs.LoginChannel(PlugInInfoModel.Product, PlugInInfoModel.TradeType);
                }
                catch (Exception ex)
                {
                    // The tip texts are looked up in the first merged resource dictionary.
                    var resources = Application.Current.Resources.MergedDictionaries[0];
                    var service = PlugInFramework.Core.InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
                    service.RealData.Show(resources["Tip"].ToString(), resources["ConnectTradeFailed"].ToString());
                    EventAggregator.Instance.GetEvent<RemoveTabItemEvent>().Publish(new RemoveTabItem()
                    {
                        TEMPLATEID = this.TEMPLATEID,
                        ERRCODE = "ConnectQuoteServerFaild",
                        ERRMSG = "Timeout for logining"
                    });
                    FXQuoteDs.CloseChannel();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any other setup failure is logged and removes the tab with the same error code,
                // but shows no tip.
                LogHelper.GetExceptionLogger().Error(ex);
                EventAggregator.Instance.GetEvent<RemoveTabItemEvent>().Publish(new RemoveTabItem()
                {
                    TEMPLATEID = this.TEMPLATEID,
                    ERRCODE = "ConnectQuoteServerFaild",
                    ERRMSG = "Timeout for logining"
                });
            }
        }

        /// <summary>
        /// 断交易服务
        /// </summary>
        public override void DisConnectTradeChannel()
        {
            try
            {
                // Any exception from CloseChannel is discarded, so the teardown in Clear is not
                // interrupted.
                QuoteDs.CloseChannel();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 交易服务重连成功
        /// </summary>
        /// <param name="quoteConnected"></param>
        public override void AfterQuoteConnected(QuoteServerReConnected quoteConnected)
        {
            //如果是本界面窗口发起的断开重连
            if (this.TEMPLATEID == quoteConnected.TEMPLATEID)
            {
                // Reacts only when the reconnect was raised for this tab's template ID. It looks
                // up the channel service by name and builds a parameter request with a fresh
                // request ID, the user and branch from DataCenter and the plug-in's product and
                // trade type.
                var fXQuoteDataService = DataCenter.Instance.GetDataService<DistributeDataService>().GetDistributeService(this.QuoteChannelName) as DistributeDataServiceBase;
                FMTS_PARIN parin = new FMTS_PARIN()
                {
                    PARIN_PRIVATE = new FMTS_PARIN_PRIVATE(),
                    PARIN_PUBLIC = new FMTS_PARIN_PUBLIC()
                    {
                        BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                        PROD = PlugInInfoModel.Product,
                        TRADETYPE = PlugInInfoModel.TradeType,
                        REQID = ReqIDGen.GenReqID(),
                        USERID = DataCenter.Instance.GetData("USERID").ToString(),
                        REQTIME = DateTime.Now.ToString(),
                    }
                };
                // The pair settings and counterparty lists (with 全部 for the trade details) start
                // anew before the reply fills them.
                base.Dispatcher.Invoke(new Action(() => Init()));
                // The request ID is registered with TradeDataManager against this tab before
                // GetParameters is sent, so the reply can be matched to it.
                var dm = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                dm.SaveReqID(parin.PARIN_PUBLIC.REQID, this);
                fXQuoteDataService.GetParameters(parin);
                // Shows the parameter-preparation indicator while the parameter reply is pending.
                PreparParameterVisibility = Visibility.Visible;
                // Resets every item of every card and drops the inquiry rows on the UI thread
                // without blocking the reconnect handler.
                base.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.FiQuoteCardMultiItemViewModelCollection.Foreach(multiItem => multiItem.Foreach(item =>
                    {
                        item.Init();
                    }));
                    this.RfqItemCollection.Clear();
                }));
            }
        }

        public void DoCustSubscribe()
        {
        }

        public override void ShowSuccessOrder(FMTS_10018 executionReportUpdate)
        {
        }        

        public override void ShowFailedOrder(FMTS_10015 tradeAck)
        {
        }

        public virtual void TradeCancelItem(FMTS_COCIN cancel)
        {
        }


        /// <summary>
        /// 初始化交易服务
        /// </summary>
        /// <param name="tradeChannel"></param>
        /// <returns></returns>
        protected DistributeDataServiceBase initDataService(string tradeChannel)
        {
            // Returns whatever service the distribute registry holds under the given channel name.
            var distributeDataService = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
            var dataService = distributeDataService.GetDistributeService(tradeChannel);

            return dataService;
        }

        public virtual void OrderRefesh(object param)
        {
            
        }

        protected virtual void InitQueryList()
        {
            // The trader list holds just the logged-in USERID. In each ComboxItem the first
            // argument is the code and the second is the Chinese label. Note that "all" is "All"
            // for order status but "0" for deal type.
            this.UserIdList = new ObservableCollection<string>()
            {
                 DataCenter.Instance.GetData("USERID").ToString()
            };

            this.OrderStatusList = new ObservableCollection<ComboxItem>()
            {
                new ComboxItem("All","全部"),
                new ComboxItem("3","询价拒绝"),
                new ComboxItem("5","拒绝报价"),
                new ComboxItem("6","成交"),
                new ComboxItem("8","超时")
            };

            this.DealTypeList = new ObservableCollection<ComboxItem>()
            {
                new ComboxItem("0","全部"),
                new ComboxItem("1","点击成交"),
                new ComboxItem("2","询价实时成交"),
                new ComboxItem("3","询价挂单")
            };
        }

        public override void RfqQuery(object param)
        {
            // Checks status, trader, both dates and their order, in that order; the first failure
            // shows a tip and returns before anything is sent.
            if (SelectedOrderStatus.IsNull())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请输入查询的询价单状态");
                return;
            }

            if (SelectedUserId.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请输入查询的交易员ID");
                return;
            }

            if (StartDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请输入查询的开始日期");
                return;
            }

            if (EndDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请输入查询的结束日期");
                return;
            }

            // DateTime.Parse throws on unparsable text, which is not caught here. Equal dates
            // pass, and an end date one day before the start date is rejected.
            if (DateTime.Parse(StartDate) > DateTime.Parse(EndDate))
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "结束日期必须大于等于开始日期");
                return;
            }

            // The request is sent through QuoteDs, and its request ID is then registered so the
            // reply is routed to this tab.
            FMTS_OQRIN oqr = GenerateFMTS_OQRIN();

            QuoteDs.SendOrderListQuery(oqr);
            SaveReqest(oqr.PUBLIC.REQID);
        }

        /// <summary>
        /// 挂单询价查询
        /// </summary>
        /// <param name="param"></param>
        public override void InquiryQuery(object param)
        {
            // Builds an FMTS_10050 paged query with QRYFLAG "1". GetQueryResult passes replies
            // whose PUBLIC.QRYFLAG is "1" to GetValidResult and all others to
            // InquiryOrderDealQuery.
            PagedQueryRequest inquiryRequest = GenerateFMTS_10050();
            QuoteDs.SendRequestForQueryMsg(inquiryRequest);
            SaveReqest(inquiryRequest.PagedQueryPublic.REQID);
            // The busy indicator is shown here. GetValidResult hides it, or timer_Elapsed when no
            // answer comes.
            BusyIndicatorVisibility = Visibility.Visible;
            timer.Start();
        }

        private FMTS_10050 GenerateFMTS_10050()
        {
            // The FMTS_10050 is filled through a PagedQueryRequest variable, and the FMTS_10050
            // object itself is returned.
            FMTS_10050 request = new FMTS_10050();
            PagedQueryRequest pagedRequest = request;
            FMTS_10050_PRIVATE inquiryPrivate = new FMTS_10050_PRIVATE();
            inquiryPrivate.PRODUCTID = PlugInInfoModel.Product;
            inquiryPrivate.TRDMODE = "3";
            inquiryPrivate.QRYFLAG = "1";
            pagedRequest.PagedQueryPrivate = inquiryPrivate;
            // REQTIME is formatted as yyyy/MM/dd HH:mm:ss text here, while the order and deal
            // queries pass a DateTime and the parameter request uses the default culture string.
            pagedRequest.PagedQueryPublic = new PagedQueryRequestPublic()
            {
                REQID = ReqIDGen.GenReqID(),
                USERID = DataCenter.Instance.GetData("USERID").ToString(),
                BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                REQTIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
            };
            return request;
        }

        private FMTS_OQRIN GenerateFMTS_OQRIN()
        {
            // The UI date strings are re-parsed and sent as yyyyMMdd, ISTODAY is fixed at "1", and
            // STATUS is the selected status item's showKey.
            FMTS_OQRIN oqr = new FMTS_OQRIN()
            {
                PRIVATE = new FMTS_OQRIN_PRIVATE()
                {
                    PRODID = PlugInInfoModel.Product,
                    STARTDATE = Convert.ToDateTime(StartDate).ToString("yyyyMMdd"),
                    ENDDATE = Convert.ToDateTime(EndDate).ToString("yyyyMMdd"),
                    ISTODAY = "1",
                    STATUS = SelectedOrderStatus.showKey,
                },
                PUBLIC = new FMTS_OQRIN_PUBLIC()
                {
                    REQID = ReqIDGen.GenReqID(),
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
            return oqr;
        }

        public override void DealQuery(object param)
        {

            // Validation mirrors RfqQuery. DealItemCollection is cleared only after every check
            // passes, so a rejected query leaves the previous rows on screen.
            if (SelectedDealType.IsNull())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请选择查询的交易模式类型");
                return;
            }

            if (DealStartDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请输入查询的开始日期");
                return;
            }

            if (DealEndDate.IsNullOrEmpty())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "请输入查询的结束日期");
                return;
            }

            if (DateTime.Parse(DealStartDate) > DateTime.Parse(DealEndDate))
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], "结束日期必须大于等于开始日期");
                return;
            }

            DealItemCollection.Clear();
            FMTS_TQRIN tqr = GenerateFMTS_TQRIN();
            var des = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
            // The service is looked up by channel name rather than through QuoteDs; after
            // ConnectChannel both refer to the instance registered under QuoteChannelName.
            var ds = des.GetDistributeService(this.QuoteChannelName);

            ds.SendDealListQuery(tqr);
            SaveReqest(tqr.PUBLIC.REQID);
        }

        private FMTS_TQRIN GenerateFMTS_TQRIN()
        {
            // The "全部" currency label is sent as "All"; any other selected pair is sent unchanged.
            string SelectedCcydeal = SelectedCcy;
            if (SelectedCcy == "全部")
            {
                SelectedCcydeal = "All";
            }
            FMTS_TQRIN tqr = new FMTS_TQRIN()
            {
                PRIVATE = new FMTS_TQRIN_PRIVATE()
                {
                    PRODID = PlugInInfoModel.Product,
                    STARTDATE = Convert.ToDateTime(DealStartDate).ToString("yyyyMMdd"),
                    ENDDATE = Convert.ToDateTime(DealEndDate).ToString("yyyyMMdd"),
                    ISTODAY = "1",
                    TRDMODE = SelectedDealType.showKey,
                    CURRPAIR = SelectedCcydeal
                },
                PUBLIC = new FMTS_TQRIN_PUBLIC()
                {
                    REQID = ReqIDGen.GenReqID(),
                    QURUSER = DataCenter.Instance.GetData("USERID").ToString(),
                    QURUSERBRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                    REQTIME = DateTime.Now
                }
            };
            return tqr;
        }

        public void SaveReqest(string reqId)
        {
            // Maps the request ID to this view model in TradeDataManager, which is how replies
            // find their tab.
            var dm = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            dm.SaveReqID(reqId, this);
        }

        public void InitCardItem()
        {
            // Each multi-item card is itself enumerable, so the inner Foreach calls Init on every
            // item of every card.
            this.FiQuoteCardMultiItemViewModelCollection.Foreach(multiItem => multiItem.Foreach(item => item.Init()));
        }

        public void InitTradeMode()
        {
            // Only cards whose IsTradeMode is set have their items reset to trade mode.
            FiQuoteCardMultiItemViewModelCollection.Where(item => item.IsTradeMode).Foreach(multiItem => multiItem.Foreach(item => item.InitTradeMode()));
        }

        public void GetQueryResult<T>(T data)
        {
            // data must be an FMTS_10051; the as cast yields null for any other type, and reading
            // temp.PUBLIC then throws.
            var temp = data as FMTS_10051;

            if (temp.PUBLIC.QRYFLAG == "1")
            {
                GetValidResult(temp);
            }
            else
            {
                InquiryOrderDealQuery.GetResult(temp);
            }
        }

      
        /// <summary>
        /// 挂单询价查询结果
        /// </summary>
        /// <param name="data"></param>
        public void GetValidResult(FMTS_10051 data)
        {
            var dm = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // The timeout is stopped before anything else so timer_Elapsed cannot show a timeout
            // dialog after the answer has arrived.
            timer.Stop();
            BusyIndicatorVisibility = Visibility.Collapsed;
            var totalNum = data.PRIVATE.ORDERRECORDS.Count;
            var resources = Application.Current.Resources.MergedDictionaries[0];
            // An empty reply shows a tip and is still reconciled, so rows already shown are removed.
            if (totalNum <= 0)
            {
                service.RealData.Show(resources["Tip"].ToString(), "无询价挂单交易记录");
            }
            // A snapshot is walked, since items are removed from InquiryOrderItemCollection inside.
            InquiryOrderItemCollection.ToList().Foreach(item =>
            {
                //如果查询到的记录已无未成交的询价单调用进行删除
                var eachOrder = data.PRIVATE.ORDERRECORDS.Where(m => m.TRADEID == item.TradeId).FirstOrDefault();
                if (eachOrder.IsNull())
                {
                    var viewModelBase = item.FrqViewModel;
                    this.InquiryOrderItemCollection.Remove(item);
                    FxInquiryOrderViewModel viewModel = viewModelBase as FxInquiryOrderViewModel;
                    if (viewModel.PanelWindow.NotNull())
                    {
                        viewModel.PanelWindow.Close();//关闭询价弹窗
                    }
                }
            });
            // Second pass, an upsert by TRADEID. For example, with rows A and B shown and a reply
            // of A and C, B was dropped above, A is re-initialised through the two-argument Init
            // and keeps its view model, and C is added with a new FxInquiryOrderViewModel.
            data.PRIVATE.ORDERRECORDS.ForEach(eachOrder =>
            {
                var row = InquiryOrderItemCollection.Where(item => item.TradeId == eachOrder.TRADEID).FirstOrDefault();
                if (row.IsNull())
                {
                    row = new InquiryOrderItem();
                    this.InquiryOrderItemCollection.Add(row);
                    var viewModel = new FxInquiryOrderViewModel(this);
                    row.Init(eachOrder, this, viewModel);
                }
                else
                {
                    row.Init(eachOrder, this);
                }
                // Every trade ID in the reply is registered with TradeDataManager against this
                // tab, as SaveReqest does for request IDs.
                dm.SaveReqID(eachOrder.TRADEID, this);
            });
        }
    }
}
