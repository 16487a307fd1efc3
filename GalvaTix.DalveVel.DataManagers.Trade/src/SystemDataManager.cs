/*
 * Reacts to system push messages from the server. Init registers the message types, and
 * DataUpdated dispatches on each message's runtime type. Parameter replies fill the trade or quote
 * view model that made the request, and server list messages replace the backup trade servers. A
 * forced-logout message shows a dialog and shuts the application down. Exception messages either
 * flip status bar connection flags, or show a localized error text, which for FMTS_99998 is also
 * logged. The texts are looked up in the first merged resource dictionary of the application.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.StatusBar;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Linq;

namespace GalvaTix.DalveVel.DataManagers.Trade
{
    [DataManagerPlugIn(DisplayName = "SystemDataManager",
        InitializationMode = InitializationMode.WhenSubscribed)]
    public class SystemDataManager : DataManagerPlugIn
    {
        /// <summary>
        /// 订阅标志
        /// </summary>
        private bool Subscribed = false;

        /// <summary>
        /// Registers the message types whose updates arrive in DataUpdated below; base.Init runs
        /// before these registrations.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.SubscribeData<FMTS_ARCUR>();
            this.SubscribeData<FMTS_10008>();
            this.SubscribeData<FMTS_10004>();//被挤下线推送
            this.SubscribeData<FMTS_99998>();
            this.SubscribeData<FMTS_99999>();//异常信息推送
            this.SubscribeData<FMTS_PAROU>();
        }

        /// <summary>
        /// Branches on the runtime type of data; each message is handled by at most one branch, and
        /// a type with no branch has no effect here.
        /// </summary>
        protected override void DataUpdated<TMessage>(TMessage data)
        {
            // Index 0 must be the dictionary holding Tip, SystemMessage and the LangKey texts; a
            // different merge order changes which dictionary these lookups hit.
            var ResourceDictionary =  System.Windows.Application.Current.Resources.MergedDictionaries[0];
            if (data is FMTS_PAROU)
            {
             
                var messageSro=(data as FMTS_PAROU);

                //查找交易窗口返回的参数
                var tradeDataManager = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                // Replies are matched to the view model registered under their request ID; a reply
                // whose REQID has no entry ends processing here without touching any view model.
                if (tradeDataManager.ReqToTradeViewModel.Where(s => s.Key == messageSro.PAROU_PUBLIC.REQID).Count() == 0) return;
                var tradeViewModel = tradeDataManager.ReqToTradeViewModel.Where(s => s.Key == messageSro.PAROU_PUBLIC.REQID).FirstOrDefault().Value;
                
                //查询打开交易窗口继续移除请求ID
                tradeDataManager.RemoveReqID(messageSro.PAROU_PUBLIC.REQID);             

                #region 处理通用参数
                // The type checks run in this order and only the first match runs, so a view model
                // that passes more than one check is handled by the earliest branch, while one
                // matching none still gets the common setup at the end.
                if (tradeViewModel is ForwardTradeViewModel)
                {
                    var forwardVm = tradeViewModel as ForwardTradeViewModel;
                    // The old collection is emptied before the property gets a new one, so
                    // anything still holding the old instance sees it empty; the new list starts
                    // with its fixed entry ahead of the product names.
                    forwardVm.CcyList.Clear();
                    forwardVm.CcyList = new ObservableCollection<string>()
                                 {
                                     "全部"
                                 };

                    // Duplicate product names are added once: the list and the dictionary keep the
                    // first CCYPAIR for a name, and later ones with a different TRADE_MODE are
                    // dropped here. Every CCYPAIR built here has PRIVILEGE 0.
                    foreach (var item in messageSro.PAROU_PRIVATE.PRODUCTNAMES)
                    {
                        var ccy = new CCYPAIR()
                        {
                            CCYPAIRNAME = item.NAME,
                          PRIVILEGE = 0,
                            TRADE_MODE = item.TRADE_MODE
                        };
                        if (!forwardVm.CcyList.Contains(item.NAME))
                            forwardVm.CcyList.Add(item.NAME);

                        if (!(forwardVm.CurrencyPairConfigDic.Keys.Contains(item.NAME)))
                            forwardVm.CurrencyPairConfigDic.Add(item.NAME, ccy);
                    }

                    // Currency info is keyed by NAME and the first entry for a name wins; entries
                    // already present from an earlier reply are kept, not replaced.
                    foreach (var item in messageSro.PAROU_PRIVATE.DCCURRINFOGROUP)
                    {
                        if (!(forwardVm.CurrinfoListDic.Keys.Contains(item.NAME)))
                        {
                            forwardVm.CurrinfoListDic.Add(item.NAME, item);
                        }
                    }
                }
                else if (tradeViewModel is SwapTradeViewModel)
                {
                    // Same steps as the forward branch, applied to the swap view model's own lists
                    // and dictionaries.
                    var swapVm = tradeViewModel as SwapTradeViewModel;
                    swapVm.CcyList.Clear();
                    swapVm.CcyList = new ObservableCollection<string>()
                                 {
                                     "全部"
                                 };

                    foreach (var item in messageSro.PAROU_PRIVATE.PRODUCTNAMES)
                    {
                        var ccy = new CCYPAIR()
                        {
                            CCYPAIRNAME = item.NAME,
                            PRIVILEGE = 0,
                            TRADE_MODE = item.TRADE_MODE
                        };
                        if (!swapVm.CcyList.Contains(item.NAME))
                            swapVm.CcyList.Add(item.NAME);

                        if (!(swapVm.CurrencyPairConfigDic.Keys.Contains(item.NAME)))
                            swapVm.CurrencyPairConfigDic.Add(item.NAME, ccy);
                    }

                    foreach (var item in messageSro.PAROU_PRIVATE.DCCURRINFOGROUP)
                    {
                        if (!(swapVm.CurrinfoListDic.Keys.Contains(item.NAME)))
                        {
                            swapVm.CurrinfoListDic.Add(item.NAME, item);
                        }
                    }


                }
                else if (tradeViewModel is ComTradeViewModelBase)
                {
                    //初始化场外仅预约的交易对，期限；有预约会没有预约
                    var comfVm = tradeViewModel as ComTradeViewModelBase;
                    // The com view model reads the whole reply itself, and afterwards still
                    // receives the common tenor and visibility setup below.
                    comfVm.InitParam(messageSro);
                }
                else if (tradeViewModel is TradeViewModel)
                {
                    //初始化增加币对中通用交易对和货币对集合
                    messageSro.PAROU_PRIVATE.TARGETS.ForEach(s =>
                    {
                        (tradeViewModel as TradeViewModel).ConterPartyList.Add(s);
                        // ConterPartyList gets every target, repeats included, while the query
                        // list gets a new TARGET, with NAME and QueryName both set to the target
                        // name, only when no entry with that name is present.
                        if ((tradeViewModel as TradeViewModel).TradeQueryViewModel.ConterPartyList.Where(t => t.NAME == s.NAME).FirstOrDefault() == null)
                        {
                            (tradeViewModel as TradeViewModel).TradeQueryViewModel.ConterPartyList.Add(new TARGET()
                            {
                                NAME = s.NAME,
                                QueryName = s.NAME
                            });
                        }
                    });

                    //初始化产品参数
                    (tradeViewModel as TradeViewModel).AddCurrencyViewModel.InitConterPartyList((tradeViewModel as TradeViewModel).ConterPartyList);
                        (tradeViewModel as TradeViewModel).CcyList.Clear();
                          (tradeViewModel as TradeViewModel).CcyList = new ObservableCollection<string>()
                                 {
                                     "全部"
                                 };
                  

                    // Each product is stored twice: NewCurrencyPairConfigDic keys on NAME plus
                    // TRADE_MODE, CurrencyPairConfigDic on NAME alone. A name X offered with modes
                    // 1 and 2 gives keys X1 and X2 in the first, but only the mode 1 pair under X
                    // in the second.
                    foreach (var item in messageSro.PAROU_PRIVATE.PRODUCTNAMES)
                    {
                        var ccy = new CCYPAIR()
                        {
                            CCYPAIRNAME = item.NAME,
                            PRIVILEGE = 0,
                            TRADE_MODE = item.TRADE_MODE
                        };

                        //订阅币对或新增货对初始化
                        if (!(tradeViewModel as TradeViewModel).NewCurrencyPairConfigDic.Keys.Contains(item.NAME + item.TRADE_MODE))
                            (tradeViewModel as TradeViewModel).NewCurrencyPairConfigDic.Add(item.NAME + item.TRADE_MODE, ccy);

                        //汇总交易中查询产品参数
                        if (!(tradeViewModel as TradeViewModel).CurrencyPairConfigDic.Keys.Contains(item.NAME))
                            (tradeViewModel as TradeViewModel).CurrencyPairConfigDic.Add(item.NAME, ccy);


                        if (!(tradeViewModel as TradeViewModel).CcyList.Contains(item.NAME))
                        {
                            (tradeViewModel as TradeViewModel).CcyList.Add(item.NAME);
                        }
                    }

                    foreach (var item in messageSro.PAROU_PRIVATE.DCCURRINFOGROUP)
                    {
                        if (!(tradeViewModel as TradeViewModel).CurrinfoListDic.ContainsKey(item.NAME))
                        {
                            (tradeViewModel as TradeViewModel).CurrinfoListDic.Add(item.NAME, item);
                        }
                    }

                    // Runs after all products are stored, so both add-currency lists hold each
                    // pair name once, even when NewCurrencyPairConfigDic holds it under several
                    // trade modes.
                    foreach (var item in (tradeViewModel as TradeViewModel).NewCurrencyPairConfigDic.Values)
                    {
                        if (!(tradeViewModel as TradeViewModel).AddCurrencyViewModel.CurrencyPairList.Contains(item.CCYPAIRNAME)) (tradeViewModel as TradeViewModel).AddCurrencyViewModel.CurrencyPairList.Add(item.CCYPAIRNAME);
                        if (!(tradeViewModel as TradeViewModel).AddCurrencyViewModel.NewCurrencyPairList.Contains(item.CCYPAIRNAME)) (tradeViewModel as TradeViewModel).AddCurrencyViewModel.NewCurrencyPairList.Add(item.CCYPAIRNAME);
                    }

                    //初始化小数
                    tradeViewModel.DecimalConfigViewModel.InitDecimalConfigDic();
                    tradeViewModel.DecimalConfigViewModel.InitCurrencyPairList();

                    //查单窗口，用于交易后刷新
                    (tradeViewModel as TradeViewModel).InquiryOrderDealQuery.InitAction();
                }
                else if(tradeViewModel is QuoteCardViewModel)
                {
                    //行情初始化币对列表
                    var quoteViewModel = (tradeViewModel as QuoteCardViewModel);
                    // Rebuilds the subscription rows from scratch, one unticked QuoteItem per
                    // product name with no duplicate check, so a name listed twice gives two rows
                    // and earlier ticks are lost.
                    quoteViewModel.QuoteConfigViewModel.SubscribeCollection.Clear();
                    messageSro.PAROU_PRIVATE.PRODUCTNAMES.ForEach(s =>
                        {
                            quoteViewModel.QuoteConfigViewModel.SubscribeCollection.Add(new Quote.QuoteItem() {CurrPair = s.NAME,QuoteCheck = false});
                        });
                    //不然执行下方代码
                    return;
                }
                #endregion

                #region 通用逻辑处理
                // Reached by every branch except the quote card one, including view models that
                // matched no type check; the tenor list is built from the same product names.
                tradeViewModel.InitTenorList(messageSro.PAROU_PRIVATE.PRODUCTNAMES);
                //通用查单初始设置准备数据区域隐藏
                tradeViewModel.PreparParameterVisibility = Visibility.Hidden;
                #endregion
            }
            else if (data is FMTS_10008)
            {
                var message =(data as FMTS_10008);
                var service = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
                // Replaces the backup server list wholesale: clearing first drops servers missing
                // from the new message, and the list is left empty if SERVERLIST is empty.
                service.BackupTradeServerList.Clear();
                service.BackupTradeServerList.AddRange(message.SERVERLIST);

            }
            else if (data is FMTS_10004)//抢登
            {
                var message =(data as FMTS_10004);
                var Tip = ResourceDictionary["LangKey_View57"].ToString();
                // REASON is used as a resource key; a key missing from the dictionary shows the
                // raw reason instead.
                AlertWindow.ShowDialog("", Tip + (ResourceDictionary[message.REASON] ?? message.REASON));
                // Shutdown is requested right after the dialog call, so the application ends once
                // this forced-logout notice has been shown.
                Application.Current.Shutdown();
                   
            }else if (data is FMTS_99999)//服务异常
            {
                var message =(data as FMTS_99999);
                var showTip = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
                string result=string.Empty;
                // GetError takes the current language from DataCenter plus the exception code and
                // description, and returns the text shown after the SystemMessage prefix.
                result = ReadErrorText.GetError(DataCenter.Instance.GetData("CURRENTLANGUAGE").ToString(), message.EXCEPTIONCODE, message.EXCEPTIONDES);
                var distributeDataServcie = DataCenter.CreateInstance().GetDataService<DistributeDataService>();
                var serviceList = distributeDataServcie.GetAllDistributeService();

              
                showTip.RealData.Show(ResourceDictionary["Tip"].ToString(), ResourceDictionary["SystemMessage"].ToString() + "：" + result);
            }
            else if(data is FMTS_99998)
            {
                FMTS_99998 message=(data as FMTS_99998);

                var statusBarDataManager = DataCenter.CreateInstance().GetDataManager<StatusBarDataManager>(AppDomain.CurrentDomain);
                // The codes form four pairs: a 000 suffix sets the matching status bar flag to
                // false and 001 sets it to true. MKD codes drive the quote channel flags and ORD
                // codes the trade channel flags. UBSCONN codes set the IsUBS flags and PROCONN
                // codes the IsServer flags.
                if (message.EXCEPTIONCODE == "UBSCONN-MKD-000")
                { 

                    statusBarDataManager.StatusBarViewModel.IsUBSQuoteChannelConnected = false;
                }
                else if (message.EXCEPTIONCODE == "UBSCONN-MKD-001")
                {
                    statusBarDataManager.StatusBarViewModel.IsUBSQuoteChannelConnected = true;
                }
                else if (message.EXCEPTIONCODE == "UBSCONN-ORD-000")
                {
                    statusBarDataManager.StatusBarViewModel.IsUBSTradeChannelConnected = false;
                }  
                else if (message.EXCEPTIONCODE == "UBSCONN-ORD-001") 
                {
                    statusBarDataManager.StatusBarViewModel.IsUBSTradeChannelConnected = true;
                }          
                else if (message.EXCEPTIONCODE == "PROCONN-MKD-000")
                {
                    statusBarDataManager.StatusBarViewModel.IsServerQuoteChannelConnected = false;
                }
                else if (message.EXCEPTIONCODE == "PROCONN-MKD-001")
                {
                    statusBarDataManager.StatusBarViewModel.IsServerQuoteChannelConnected = true;
                }  
                else if (message.EXCEPTIONCODE == "PROCONN-ORD-000")
                {
                    statusBarDataManager.StatusBarViewModel.IsServerTradeChannelConnected = false;
                }
                else if (message.EXCEPTIONCODE == "PROCONN-ORD-001")
                {
                    statusBarDataManager.StatusBarViewModel.IsServerTradeChannelConnected = true;
                }
                else
                {
                    // Any other code is treated as an error message: the same text is shown
                    // through the tip service and written to the system log, each behind a
                    // different resource prefix.
                    var service = DataCenter.Instance.GetDataService<DistributeDataService>();
                    var showTip = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().
                        FirstOrDefault();                    
                    string result=string.Empty;
                    result = ReadErrorText.GetError(DataCenter.Instance.GetData("CURRENTLANGUAGE").ToString(), message.EXCEPTIONCODE, message.EXCEPTIONDES);

                     showTip.RealData.Show(ResourceDictionary["Tip"].ToString(), ResourceDictionary["SystemMessage"].ToString() + "：" + result);
                    LogHelper.GetSystemLogger().Info(ResourceDictionary["LangKey_View67"].ToString() + "：" + result);
                }

            }


        }

    }
}
