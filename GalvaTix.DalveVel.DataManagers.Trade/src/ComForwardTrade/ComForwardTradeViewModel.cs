/*
 * Drives a trading screen: it owns five query objects, tracks open request windows and posts
 * order-list, parameter and status requests through the quote data service. The constructor builds
 * the query objects and reads the window limit. InitParam then passes the shared product and
 * target lists to each query object and fires the first order-list request. Replies come back
 * through GetQueryResult, GetRfqOrderRetrun and GetSuspectedStatusResult. These route each reply
 * by message type or flag to a query object, or rebuild ComRfqOrderItemCollection directly. Query
 * starts orderNotFtimer and shows a busy indicator, and the FMTS_21005 reply path stops and hides
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Utility;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    public class ComForwardTradeViewModel : ComTradeViewModelBase, IComTradeViewModel
    {
        /// <summary>
        /// Each of the five query objects is created in the constructor with this view model as its
        /// owner, and receives its replies through GetQueryResult.
        /// </summary>
        private ComForwardRfqApplyQuery comForwardRfqApplyQuery;

        private ComForwardRfqDealQuery comForwardRfqDealQuery;

        private ComForwardRfqTerminationApplyQuery comForwardRfqTerminationApplyQuery;

        private ComForwardRfqTerminationDealQuery comForwardRfqTerminationDealQuery;

        private ComForwardOrderApplyQuery comForwardOrderApplyQuery;

        /// <summary>
        /// Bound to Query by the constructor, so invoking it sends a fresh order-list request.
        /// </summary>
        private ICommand queryCommand;

        #region 属性

        /// <summary>
        /// 大宗远期询价查询对象
        /// </summary>
        public ComForwardRfqApplyQuery ComForwardRfqApplyQuery
        {
            get { return comForwardRfqApplyQuery; }
            set
            {
                // Assigning the same reference again returns early, so no PropertyChanged is
                // raised and bindings are not refreshed needlessly.
                if (value == comForwardRfqApplyQuery) return;
                comForwardRfqApplyQuery = value;
                OnPropertyChanged("ComForwardRfqApplyQuery");
            }
        }

        /// <summary>
        /// 大宗远期成交查询对象
        /// </summary>
        public ComForwardRfqDealQuery ComForwardRfqDealQuery
        {
            get { return comForwardRfqDealQuery; }
            set
            {
                if (value == comForwardRfqDealQuery) return;
                comForwardRfqDealQuery = value;
                OnPropertyChanged("ComForwardRfqDealQuery");
            }
        }

        /// <summary>
        /// 大宗远期补录询价查询对象
        /// </summary>
        public ComForwardRfqTerminationApplyQuery ComForwardRfqTerminationApplyQuery
        {
            get { return comForwardRfqTerminationApplyQuery; }
            set
            {
                if (value == comForwardRfqTerminationApplyQuery) return;
                comForwardRfqTerminationApplyQuery = value;
                OnPropertyChanged("ComForwardRfqTerminationApplyQuery");
            }
        }

        /// <summary>
        /// 大宗远期补录成交
        /// </summary>
        public ComForwardRfqTerminationDealQuery ComForwardRfqTerminationDealQuery
        {
            get { return comForwardRfqTerminationDealQuery; }
            set
            {
                if (value == comForwardRfqTerminationDealQuery) return;
                comForwardRfqTerminationDealQuery = value;
                OnPropertyChanged("ComForwardRfqTerminationDealQuery");
            }
        }

        /// <summary>
        /// 询价挂单
        /// </summary>
        public ComForwardOrderApplyQuery ComForwardOrderApplyQuery
        {
            get { return comForwardOrderApplyQuery; }
            set
            {
                if (value == comForwardOrderApplyQuery) return;
                comForwardOrderApplyQuery = value;
                OnPropertyChanged("ComForwardOrderApplyQuery");
            }
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand QueryCommand
        {
            get { return queryCommand; }
            set
            {
                if (value == queryCommand) return;
                queryCommand = value;
                OnPropertyChanged("QueryCommand");
            }
        }

        #endregion

        /// <summary>
        /// Initialized before the constructor body runs: it holds the first registered tip service,
        /// which every result handler below uses through RealData to show pop-up messages.
        /// </summary>
        public CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComForwardTradeViewModel()
        {
            // Each query object receives this instance; the order query alone also takes the
            // string "1" as a second argument.
            ComForwardRfqApplyQuery = new ComForwardRfqApplyQuery(this);
            ComForwardRfqDealQuery = new ComForwardRfqDealQuery(this);
            ComForwardRfqTerminationApplyQuery = new ComForwardRfqTerminationApplyQuery(this);
            ComForwardRfqTerminationDealQuery = new ComForwardRfqTerminationDealQuery(this);
            ComForwardOrderApplyQuery = new ComForwardOrderApplyQuery(this, "1");

            // The window limit comes from the "ComRfqWindowCount" setting; int.Parse throws if
            // that value is not an integer, and CanOpenRfqWindow compares against the result.
            MaxCount = int.Parse(ConfigFactory.GetConfigManager().GetValue("ComRfqWindowCount").ToString());

            // Emptying the window collection at construction means CanOpenRfqWindow counts open
            // windows from zero for this instance.
            ComForwardWinCollection.Clear();

            QueryCommand = new BasicCommand<object>(Query);
        }

        #region 初始化参数
        
        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <param name="Parameter">返回参数信息</param>
        public override void InitParam(FMTS_PAROU Parameter)
        {
            //初始化查询对象参数
            base.InitParam(Parameter);
            // These calls come after base.InitParam, so each query object gets TotalProductList
            // and TargetList as they stand once base initialization has run.
            ComForwardRfqApplyQuery.InitQueryParameter(TotalProductList, TargetList);
            ComForwardRfqDealQuery.InitQueryParameter(TotalProductList, TargetList);
            ComForwardOrderApplyQuery.InitQueryParameter(TotalProductList, TargetList);
            ComForwardRfqTerminationApplyQuery.InitQueryParameter(TotalProductList, TargetList);
            ComForwardRfqTerminationDealQuery.InitQueryParameter(TotalProductList, TargetList);
            // Sends the first order-list request as soon as every query object has its parameters;
            // the null argument is not read by Query.
            Query(null);
        }

        #endregion

        #region 关闭界面

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="TemplateID">子插件的标识(TemplateID)</param>
        public override void Clear(string TemplateID)
        {
            // Any other template id is ignored, so closing a sibling screen does not tear this one
            // down.
            if (TemplateID == TEMPLATEID)
                Clear();
        }

        /// <summary>
        /// Clear memory
        /// </summary>
        public override void Clear()
        {
            //向主界面发送清空消息释放部分资源
            Dispatcher.BeginInvoke(new Action(() =>
                {
                    //消息处理
                    FinalizeTradeViewModel();

                    // 分发退订数据服务
                    DistributeDataService ds = DataCenter.CreateInstance().GetDataService<DistributeDataService>();

                    //向数据中心发送退出消息
                    SentLogout();

                    //释放FIX连接
                    DisConnectTradeChannel();
                }));


            //释放委托
            this.Dispose();
        }

        /// <summary>
        /// 关闭界面业务处理
        /// </summary>
        public override void FinalizeTradeViewModel()
        {
            // Base teardown runs first; the collections owned here are cleared after it.
            base.FinalizeTradeViewModel();

            TotalProductList.Clear();

            //询价列表
            ComRfqItemCollection.Foreach((item) =>
                {
                    // Every request window is closed before the collection is cleared, because
                    // once an item leaves the collection its window can no longer be reached from
                    // here.
                    item.ComRfqViewModel.RfqWindow.Close();
                });
            ComRfqItemCollection.Clear();

            //补录列表
            TerminationItemList.Clear();

            // The order query object is not cleared here; it is cleared at the end, after the
            // order windows are closed.
            this.ComForwardRfqApplyQuery.Clear();
            this.ComForwardRfqDealQuery.Clear();
            this.ComForwardRfqTerminationApplyQuery.Clear();
            this.ComForwardRfqTerminationDealQuery.Clear();

            //关闭询价挂单窗口
            ComRfqOrderItemCollection.Foreach((item) =>
                {
                    // Order items can lack a view model or a window, so both are checked before
                    // Close to avoid a null dereference.
                    if (item.ComRfqViewModel.NotNull() && item.ComRfqViewModel.RfqWindow.NotNull())
                    {
                        item.ComRfqViewModel.RfqWindow.Close();
                    }
                });
            ComRfqOrderItemCollection.Clear();
            this.ComForwardOrderApplyQuery.Clear();
        }

        #endregion

        /// <summary>
        /// 补录数据绑定
        /// </summary>
        /// <param name="window">绑定窗口</param>
        public void TerminationBindData(Window window)
        {
            // The termination view model shares this instance's target and product lists, product,
            // QuoteDs and the owner itself. The window is attached after DataContext is set, so
            // the view model can close or drive it.
            ComForwardTerminationViewModel comRfqTerminationViewModel =
                new ComForwardTerminationViewModel(TargetList, TotalProductList, Product, QuoteDs, this);
            window.DataContext = comRfqTerminationViewModel;
            comRfqTerminationViewModel.TerminationWindow = window;
        }

        #region 询价挂单

        /// <summary>
        /// 询价挂单数据绑定
        /// </summary>
        /// <param name="window">绑定窗口</param>
        public void InquiryOrderBindData(Window window)
        {
            // Unlike the termination case, only DataContext is set; no window reference is handed
            // to the order view model.
            ComForwardOrderViewModel comForwardOrderViewModel =
                new ComForwardOrderViewModel(TargetList, TotalProductList, Product, QuoteDs, this);
            window.DataContext = comForwardOrderViewModel;
        }
        #endregion

        #region 获取查询结果返回

        /// <summary>
        /// 获取查询结果返回
        /// </summary>
        public void GetQueryResult<T>(T data)
        {
            // Dispatches on the reply's runtime type. Only the first matching branch runs, and a
            // reply of any other type is ignored. Each `as` cast cannot yield null, because the
            // preceding `is` check succeeded.
            if (data is FMTS_CAQOU)
            {
                // 询价
                this.ComForwardRfqApplyQuery.GetResult(data as FMTS_CAQOU);
            }
            else if (data is FMTS_CTQOU)
            {
                // 成交
                this.ComForwardRfqDealQuery.GetResult(data as FMTS_CTQOU);
            }
            else if (data is FMTS_TEQOU)
            {
                // 补录询价
                this.ComForwardRfqTerminationApplyQuery.GetResult(data as FMTS_TEQOU);
            }
            else if (data is FMTS_TDQOU)
            {
                // 补录成交
                this.ComForwardRfqTerminationDealQuery.GetResult(data as FMTS_TDQOU);
            }
            else if (data is FMTS_21005)
            {
                // 询价挂单
                FMTS_21005 msg = data as FMTS_21005;

                // QRYFLAG "1" sends the reply to the order query object. Any other value,
                // including the "0" that Query puts in its request, rebuilds the live order
                // collection below.
                if(msg.QRYFLAG=="1")
                {
                    this.ComForwardOrderApplyQuery.GetResult(data as FMTS_21005);
                }
                else
                {
                    // The existing windows are closed and the collection emptied first, so
                    // afterwards the collection reflects only this reply.
                    ComRfqOrderItemCollection.Foreach((item) =>
                    {
                        if (item.ComRfqViewModel.NotNull() && item.ComRfqViewModel.RfqWindow.NotNull())
                        {
                            item.ComRfqViewModel.RfqWindow.Close();
                        }
                    });
                    ComRfqOrderItemCollection.Clear();

                    // Ends the wait that Query started with orderNotFtimer.Start and the busy
                    // indicator, whether or not the reply holds any orders.
                    orderNotFtimer.Stop();
                    OrderNotFbusyVisibility = Visibility.Collapsed;

                    int count = msg.TRANSACTIONS.Count;
                    // Tip captions are looked up under the "Tip" key in the first merged resource
                    // dictionary. The same lookup is used in the other result handlers.
                    ResourceDictionary dictionary = Application.Current.Resources.MergedDictionaries[0];

                    // A zero count skips item building and shows a tip instead, leaving the
                    // collection empty after the clear above.
                    if (count > 0)
                    {
                        msg.TRANSACTIONS.ForEach(eachOrder =>
                        {
                            // Each transaction becomes one order item. ProductID comes from this
                            // view model's Product rather than from the message, and STATUS fills
                            // both OrderStatus and Status.
                            ComForwardRfqOrderItem rfqItem = new ComForwardRfqOrderItem()
                            {
                                ProductID = this.Product,
                                Target = eachOrder.MARKET,
                                ClientID = eachOrder.CLIENTID,
                                TradeID = eachOrder.APPLYSEQ,                                
                                ComCode = eachOrder.COMCODE,
                                ComType = eachOrder.COMTYPE,
                                DealtAmt = eachOrder.DEALTAMT,                                
                                OrderStatus = eachOrder.STATUS,                                
                                ProdCode = eachOrder.PRODCODE,
                                QuoteUnit = eachOrder.QUOTEUNIT,                                
                                QuoteCCY = eachOrder.QUOTECCY,
                                CcyUnit = eachOrder.CCYUNIT,
                                SetCCY = eachOrder.SETCCY,
                                Tenor = eachOrder.TENOR,
                                TradeDate = eachOrder.TRADEDATE,
                                PriceDate = eachOrder.PRICEDATE,
                                SetDate = eachOrder.SETDATE,
                                TradeDirection = eachOrder.DIRECTION,
                                TradeNum = eachOrder.TRADENUM,
                                Price = eachOrder.PRICE,
                                Status = eachOrder.STATUS,
                                TradeRatio = eachOrder.TRADERATIO,
                                ApplyUserName = eachOrder.APPLYUSERNAME,
                                ApplyTime = eachOrder.APPLYTIME,
                                TransactionAmt = eachOrder.TRANSACTIONAMT,
                                ConfirmUserName = eachOrder.CONFIRMUSERNAME,
                                AutoDealFlag = eachOrder.AUTODEALFLAG,
                                AutoDealLimitTime = eachOrder.AUTODEALLIMITTIME,
                                AutoDealWaitTime = eachOrder.AUTODEALWAITTIME,
                                OrderLimitDT = eachOrder.ORDERLIMITDT,
                                ApplyDate = eachOrder.APPLYDATE,
                                DealSum = eachOrder.DEALSUM
                            };

                            // The collection was cleared above, so a match here can only be an
                            // earlier transaction with the same APPLYSEQ in this same reply. For
                            // example, two transactions with APPLYSEQ "A" leave one item, built
                            // from the second, and the first item's window is closed if it has
                            // one.
                            ComRfqItemBase oldItem = ComRfqOrderItemCollection.Where(i => i.TradeID == rfqItem.TradeID).FirstOrDefault();
                            if (oldItem.NotNull())
                            {
                                ComRfqOrderItemCollection.Remove(oldItem);
                                if (oldItem.ComRfqViewModel.NotNull() && oldItem.ComRfqViewModel.RfqWindow.NotNull())
                                {
                                    oldItem.ComRfqViewModel.RfqWindow.Close();
                                }
                            }

                            ComRfqOrderItemCollection.Add(rfqItem);

                            // Associates each item's TradeID with this view model in the trade
                            // data manager, once per transaction.
                            TradeDataManager tradeDataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                            tradeDataManager.SaveReqID(rfqItem.TradeID, this);
                        });
                    }
                    else
                    {
                        service.RealData.Show(dictionary["Tip"].ToString(), "无该查找范围内的询价挂单明细单");
                    }
                }                
            }
        }

        /// <summary>
        /// 获取成交返回
        /// </summary>
        /// <param name="msg">成交信息</param>
        public override void GetRfqOrderRetrun(FMTS_CODOU msg)
        {
            // Product display name used as the prefix of every message this method shows or logs.
            string pro = ProdConverterHandler.GetProductName(this.Product);
            // Pending requests are matched by ClientID against the reply's REQID. With no match,
            // nothing is shown or logged and the reply is dropped.
            ComRfqItemBase item = ComRfqItemCollection.Where(qi=>qi.ClientID == msg.REQID).FirstOrDefault();
            if (item.NotNull())
            {
                // On a match, the item leaves the collection and its timer is terminated before TS
                // is checked. This happens for both success and failure, so the request is no
                // longer tracked either way.
                ComRfqItemCollection.Remove(item);
                ResourceDictionary dictionary = Application.Current.Resources.MergedDictionaries[0];
                item.ComRfqViewModel.TerminateTimer();
                // TS "1" counts as a deal. Any other value is reported with ERRCODE and ERRMSG.
                if (msg.TS == "1")
                {
                    // TradeDirection is parsed as an int before being turned into a side text, so
                    // a non-numeric direction makes int.Parse throw before the tip is shown.
                    string deal = string.Format(pro + "询价单号{0}：产品名称{1},商品名称{2},商品类型{3},期限{4},交易日{5},定价日{6}，结算日{7},买卖方向{8},交易数量（手）{9},交易数量{10}{11},成交价格{12}{13},结算币种{14},该笔询价已成交",
                                         item.TradeID, item.ProdCode, item.ComCode, item.ComType, item.Tenor, item.TradeDate, item.PriceDate,
                                         item.SetDate, ParseSideDefault(int.Parse(item.TradeDirection)), item.TradeNum, item.DealtAmt, item.QuoteUnit,
                                         item.Price, item.CcyUnit, item.SetCCY);
                    service.RealData.Show(dictionary["Tip"].ToString(), deal);
                    LogHelper.GetSystemLogger().Info(deal);
                }
                else
                {
                    // The pop-up text says the deal reply was abnormal, while the log line records
                    // a trade failure; both carry the same code and message.
                    service.RealData.Show(dictionary["Tip"].ToString(), pro + "询价单号" + item.TradeID + "获取成交返回异常：错误代码" + msg.ERRCODE
                        + "错误信息" + msg.ERRMSG);
                    LogHelper.GetSystemLogger().Info(pro + "询价单号" + item.TradeID + "交易失败,错误代码" + msg.ERRCODE
                        + "错误信息" + msg.ERRMSG);
                }
            }
        }

        /// <summary>
        /// 疑单
        /// </summary>
        /// <param name="data">请求参数</param>
        public void GetSuspectedStatusResult(FMTS_TIQOU data)
        {
            // Product display name prefixed to every status message below.
            string pro = ProdConverterHandler.GetProductName(this.Product);
            List<ComRfqItemBase> items = null;
            ResourceDictionary dictionary = Application.Current.Resources.MergedDictionaries[0];
            // ACTTYPE picks the list to search: "1" is the request query, "3" the termination
            // request query and "2" the order query. Any other value leaves items null, so the
            // method shows nothing.
            if (data.ACTTYPE == "1")
            {
                items =
                    this.ComForwardRfqApplyQuery.ComRfqItemQueryCollection.Where(item => item.TradeID == data.TRADEID)
                        .ToList();
            }
            else if (data.ACTTYPE == "3")
            {
                items =
                    this.ComForwardRfqTerminationApplyQuery.TerminationApplyItemList.Where(
                        item => item.TradeID == data.TRADEID).ToList();
            }
            else if (data.ACTTYPE == "2")
            {
                items =
                    this.ComForwardOrderApplyQuery.ComRfqOrderItemQueryCollection.Where(
                        item => item.TradeID == data.TRADEID).ToList();
            }

            // Both a null list and a list with no matching TradeID end the method silently.
            if (items.NotNull()&&items.Count() > 0)
            {
                // On a failed status reply, searching is re-enabled and each item's timer stopped,
                // the same as on success; only the message and the fields left unchanged differ.
                if (data.TS != "1")
                {
                    items.ForEach(rfqItem =>
                    {
                        rfqItem.SearchEnabled = true;
                        rfqItem.timer.Stop();
                    });

                    string Suspect= pro+"疑单状态查询失败：询价单号" + data.TRADEID + "获取状态异常：错误代码" + data.ERRCODE
                        + "错误信息" + data.ERRMSG;
                    service.RealData.Show(dictionary["Tip"].ToString(), Suspect);
                    LogHelper.GetSystemLogger().Info(Suspect);
                }
                else
                {
                    // On success every matching item takes the returned STATUS. Only order items
                    // (ACTTYPE "2") also take the deal date and transaction amount.
                    items.ForEach(rfqItem =>
                    {
                        rfqItem.Status = data.STATUS;
                        rfqItem.SearchEnabled = true;                        
                        if (data.ACTTYPE == "2")
                        {
                            rfqItem.TradeDate = data.TRADEDEALDATE;
                            rfqItem.TransactionAmt = data.TRANSACTIONAMT;
                        }                        
                        rfqItem.timer.Stop();
                    });

                    string Suspect = pro+"疑单状态查询成功：单号" + data.TRADEID + ";状态：" + data.STATUS;
                    service.RealData.Show(dictionary["Tip"].ToString(), Suspect);
                    LogHelper.GetSystemLogger().Info(Suspect);
                }
            }
        }

        #region 大宗远期询价

        /// <summary>
        /// 判断是否可新建大宗远期询价窗口
        /// </summary>
        public bool CanOpenRfqWindow()
        {
            // A new window is allowed only while the open count is below MaxCount. For example,
            // MaxCount 5 with 5 windows open gives false.
            return MaxCount > ComForwardWinCollection.Count;
        }
        #endregion

        #endregion

        /// <summary>
        /// Runs only when the reconnected quote server belongs to this template; reconnects for
        /// other templates are ignored.
        /// </summary>
        public override void AfterQuoteConnected(QuoteServerReConnected quoteConnected)
        {
            if (TEMPLATEID == quoteConnected.TEMPLATEID)
            {
                // 分发询价员服务
                DistributeDataServiceBase distribute = DataCenter.Instance.GetDataService<DistributeDataService>().GetDistributeService(QuoteChannelName);

                // Builds a parameter request with a fresh REQID, using the branch and user id from
                // DataCenter and the plug-in's product and trade type.
                FMTS_PARIN PARIN = new FMTS_PARIN()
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
                // The REQID is registered with this view model before GetParameters is called, so
                // the id is already known when the parameter reply arrives.
                TradeDataManager tradeDataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                tradeDataManager.SaveReqID(PARIN.PARIN_PUBLIC.REQID, this);

                distribute.GetParameters(PARIN);

                // Shows the parameter-preparing indicator once the request has been sent.
                PreparParameterVisibility = Visibility.Visible;
            }
        }

        #region 大宗远期询价挂单查询

        /// <summary>
        /// 大宗远期询价挂单查询
        /// </summary>
        /// <param name="obj"></param>
        public void Query(object obj)
        {  
            //添加挂单查询进度条
            lock (this)
            {
                // Shows the busy indicator. It stays visible until an FMTS_21005 reply with a
                // QRYFLAG other than "1" hides it in GetQueryResult.
                OrderNotFbusyVisibility = Visibility.Visible;
                // Old order windows are closed and the collection emptied before the request goes
                // out, so stale rows are not shown while the reply is pending.
                ComRfqOrderItemCollection.Foreach((item) =>
                    {
                        if (item.ComRfqViewModel.NotNull() && item.ComRfqViewModel.RfqWindow.NotNull())
                        {
                            item.ComRfqViewModel.RfqWindow.Close();
                        }
                    });
                ComRfqOrderItemCollection.Clear();

                // This timer runs until GetQueryResult stops it on the order-list reply.
                orderNotFtimer.Start();
                // Requests the first page of orders for every product code: start at row 1 and
                // fetch at most 1000 rows, with QRYFLAG "0" and REQTIME in the "yyyy-MM-dd
                // HH:mm:ss" format.
                FMTS_21004 ordou = new FMTS_21004()
                {
                    PagedQueryPrivate = new FMTS_21004_PRIVATE()
                    {
                        QRYFLAG = "0",                        
                        PRODUCTID = Product,
                        PRODCODE = "All",
                        BEGINNUM = 1.ToString(),
                        FETCHNUM = 1000.ToString(),
                    },
                    PagedQueryPublic = new PagedQueryRequestPublic()
                    {
                        REQID = ReqIDGen.GenReqID(),
                        USERID = DataCenter.Instance.GetData("USERID").ToString(),
                        BRANCH = DataCenter.Instance.GetData("BRANCH").ToString(),
                        REQTIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    }
                };

                // Here the request is sent before its REQID is saved, the reverse of the order
                // used in AfterQuoteConnected.
                QuoteDs.SendOrderListRequest(ordou);
                SaveReqest(ordou.PagedQueryPublic.REQID);
            }
        }

        #endregion
    }
}
