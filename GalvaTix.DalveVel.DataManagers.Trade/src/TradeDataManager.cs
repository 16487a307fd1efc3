namespace GalvaTix.DalveVel.DataManagers.Trade
{
    using GalvaTix.Framework.Core;
    using GalvaTix.Framework.Core.Events;
    using GalvaTix.DalveVel.DataManager.Base;
    using GalvaTix.DalveVel.DataManagers.Trade.Base;
    using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
    using GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.GFMMFxTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.GFMMMetalTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.GFMMOSRMBTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.GFMMRMBTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade;
    using GalvaTix.DalveVel.DataManagers.Trade.Handler;
    using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
    using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
    using GalvaTix.DalveVel.Infrastructure.Communication.Quote;
    using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
    using GalvaTix.DalveVel.Infrastructure.Communication.System;
    using GalvaTix.DalveVel.Infrastructure.Entity.System;
    using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
    using GalvaTix.DalveVel.Infrastructure.Interfaces;
    using GalvaTix.DalveVel.Infrastructure.Log;
    using GalvaTix.DalveVel.Utility;
    using GalvaTix.PlugInFramework.Core;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Collections.Generic;

    /// <summary>
    /// 交易插件数据管理类
    /// </summary>
    [DataManagerPlugIn(DisplayName = "TradeDataManager", InitializationMode = InitializationMode.Auto)]
    public class TradeDataManager : DataManagerPlugIn
    {
        #region 字段

        /// <summary>
        /// 一般交易界面ViewModel
        /// </summary>
        public ComForwardTrade.ComForwardTradeViewModel ComForwardTradeViewModel { get; set; }

        /// <summary>
        /// 大宗掉期交易界面ViewModel
        /// </summary>
        public ComSwapTrade.ComSwapTradeViewModel ComSwapTradeViewModel { get; set; }

        /// <summary>
        /// 商品查询
        /// </summary>
        /// <param name="pdqou">商品查询参数</param>
        private void dealFmtsPdqou(FMTS_PDQOU pdqou) {
            string reqID = pdqou.REQID;
            // The product info is delivered once, and then the request mapping is released.
            ComRfqViewModelBase viewModel = GetComRfqViewModel(reqID);
            if (viewModel.NotNull()) {
                viewModel?.GetProductInfo(pdqou);
                RemoveComRfqReqID(reqID);
            }
        }

        /// <summary>
        /// 商品询价响应
        /// </summary>
        /// <param name="msg">商品询价响应参数</param>
        private void dealFmtsCrfou(FMTS_CRFOU msg) {
            var res = Application.Current.Resources.MergedDictionaries[0];

            TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.REQID);
            if (tradeViewModel.NotNull() && tradeViewModel is ComTradeViewModelBase) {
                var comRfqItemViewModel = tradeViewModel.ComRfqItemCollection.Where(i => i.ClientID == msg.REQID).FirstOrDefault();
                if (comRfqItemViewModel.NotNull()) {
                    if (msg.TS != "1") {
                        comRfqItemViewModel.ComRfqViewModel.IsBtnConfirmEnable = true;
                        tradeViewModel.ComRfqItemCollection.Remove(comRfqItemViewModel);
                        service.RealData.Show(res["Tip"].ToString(), "商品询价失败：错误代码" + msg.ERRCODE + ",错误信息" + msg.ERRMSG);
                        RemoveReqID(msg.REQID);
                    }
                }
            }
        }
      
        /// <summary>
        /// 商品询价成交推送
        /// </summary>
        /// <param name="msg">商品询价成交推送参数</param>
        private void dealFmtsCrfdt(FMTS_CRFDT msg) {
            var res = Application.Current.Resources.MergedDictionaries[0];

            TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.REQID);
            if (tradeViewModel.NotNull() && tradeViewModel is ComTradeViewModelBase) {
                if (msg.TS != "1") {
                    var productName = ProdConverterHandler.GetProductName(tradeViewModel.Product);
                    var comRfqItemViewModel = tradeViewModel.ComRfqItemCollection.Where(i => i.ClientID == msg.REQID).FirstOrDefault();
                    tradeViewModel.ComRfqItemCollection.Remove(comRfqItemViewModel);
                    service.RealData.Show(res["Tip"].ToString(), productName + "询价异常" + msg.REQID + "商品询价拒绝报价：错误代码" + msg.ERRCODE + ",错误信息" + msg.ERRMSG);
                    RemoveReqID(msg.REQID);
                }
                else {
                    ((ComTradeViewModelBase)tradeViewModel).GetRfqPrice(msg);
                }
            }
        }

        /// <summary>
        /// 货币贵金属挂单响应
        /// </summary>
        /// <param name="msg">货币贵金属挂单响应参数</param>
        private void dealFmtsCodou(FMTS_CODOU msg) {
            var res = Application.Current.Resources.MergedDictionaries[0];

            var reqID = msg.REQID;
            var tradeViewModel = GetTradeViewModelById(reqID);
            if (tradeViewModel.NotNull() && tradeViewModel is IComTradeViewModel) {
                IComTradeViewModel comForward  =(IComTradeViewModel)tradeViewModel;
                // FLAG "1" with TS "1" starts authorisation and keeps the REQID mapping for the
                // follow-up. Every other combination is a final reply, so the mapping is released.
                if (msg.FLAG == "1" && msg.TS == "1") {
                    comForward.DoAuth(msg);
                }
                else {
                    comForward.GetRfqOrderRetrun(msg);
                    ReqToTradeViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 处理货币贵金属交易明细返回报文
        /// </summary>
        private void dealFmtsCtqou(FMTS_CTQOU data) {
            var res = Application.Current.Resources.MergedDictionaries[0];
            ComForwardTrade.ComForwardTradeViewModel tradeViewModel = GetTradeViewModelById(data.PUBLIC.REQID) as ComForwardTrade.ComForwardTradeViewModel;
            RemoveReqID(data.PUBLIC.REQID);
            tradeViewModel.GetQueryResult<FMTS_CTQOU>(data);
        }

        /// <summary>
        /// 处理货币贵金属挂单终结查询返回报文
        /// </summary>
        private void dealFmtsEdqou(FMTS_EDQOU data) {
            ComForwardTerminationViewModel viewModel = GetTerminationViewModel(data.REQID);
            RemoveTerminationViewModelReqID(data.REQID);
            viewModel.GetTerminatableDealResult(data);
        }

        /// <summary>
        /// 处理货币贵金属询价终结响应报文
        /// </summary>
        private void dealFmtsEndou(FMTS_ENDOU data) {
            // The REQID mapping is kept after this acknowledgement. The FMTS_ENDDT handler is the
            // one that removes it.
            ComForwardTerminationViewModel viewModel = GetTerminationViewModel(data.REQID);
            viewModel.GetTerminateDealAck(data);
        }

        /// <summary>
        /// 处理询价终结推送报文
        /// </summary>
        private void dealFmtsEnddt(FMTS_ENDDT data) {
            ComForwardTerminationViewModel viewModel = GetTerminationViewModel(data.REQID);
            RemoveTerminationViewModelReqID(data.REQID);
            viewModel.GetTerminationDealResult(data);
        }

        /// <summary>
        /// 处理货币贵金属应答报文明细
        /// </summary>
        private void dealFmtsCaqou(FMTS_CAQOU data)
        {
            ComForwardTrade.ComForwardTradeViewModel tradeViewModel = GetTradeViewModelById(data.REQID) as ComForwardTrade.ComForwardTradeViewModel;
            RemoveReqID(data.REQID);
            tradeViewModel.GetQueryResult<FMTS_CAQOU>(data);
        }

        /// <summary>
        /// 处理货币贵金属疑单查询返回报文
        /// </summary>
        private void dealFmtsTeqou(FMTS_TEQOU data)
        {
            ComForwardTrade.ComForwardTradeViewModel tradeViewModel = GetTradeViewModelById(data.REQID) as ComForwardTrade.ComForwardTradeViewModel;
            RemoveReqID(data.REQID);
            tradeViewModel.GetQueryResult<FMTS_TEQOU>(data);
        }

        /// <summary>
        /// 处理货币贵金属交易明细查询返回报文
        /// </summary>
        private void dealFmtsTdqou(FMTS_TDQOU data)
        {
            ComForwardTrade.ComForwardTradeViewModel tradeViewModel = GetTradeViewModelById(data.REQID) as ComForwardTrade.ComForwardTradeViewModel;
            RemoveReqID(data.REQID);
            tradeViewModel.GetQueryResult<FMTS_TDQOU>(data);
        }

        /// <summary>
        /// 处理货币贵金属疑单状态确认返回报文
        /// </summary>
        private void dealFmtsTiqin(FMTS_TIQOU data)
        {
            ComForwardTrade.ComForwardTradeViewModel tradeViewModel = GetTradeViewModelById(data.REQID) as ComForwardTrade.ComForwardTradeViewModel;
            if (tradeViewModel.NotNull())
            {
                RemoveReqID(data.REQID);
                tradeViewModel.GetSuspectedStatusResult(data);
            }
        }

        /// <summary>
        /// 历史查询框ViewModel
        /// </summary>
        public GFMMFxTrade.FxTradeViewModel FxTradeViewModel { get; set; }

        /// <summary>
        /// 历史查询框ViewModel
        /// </summary>
        public GFMMRMBTrade.RMBTradeViewModel RMBTradeViewModel { get; set; }

        /// <summary>
        /// 历史查询框ViewModel
        /// </summary>
        public GFMMMetalTrade.NobelMetalTradeViewModel NobelMetalTradeViewModel { get; set; }

        /// <summary>
        /// 历史查询框ViewModel
        /// </summary>
        public GFMMOSRMBTrade.OffShoreRMBTradeViewModel OffShoreRMBTradeViewModel { get; set; }       

        /// <summary>
        /// 远期询价框ViewModel
        /// </summary>
        public GFMMForwardTrade.ForwardTradeViewModel ForwardTradeViewModel { get; set; }

        /// <summary>
        /// 掉期询价框ViewModel
        /// </summary>
        public GFMMSwapTrade.SwapTradeViewModel SwapTradeViewModel { get; set; }

        /// <summary>
        /// 远期询价框ViewModel
        /// </summary>
        public GFMMRMBTrade.RMBForwardTradeViewModel RMBForwardTradeViewModel { get; set; }

        /// <summary>
        /// 掉期询价框ViewModel
        /// </summary>
        public GFMMRMBTrade.RMBSwapTradeViewModel RMBSwapTradeViewModel { get; set; }

        /// <summary>
        /// 远期询价框ViewModel
        /// </summary>
        public GFMMMetalTrade.NobelMetalForwardTradeViewModel NobelMetalForwardTradeViewModel { get; set; }

        /// <summary>
        /// 掉期询价框ViewModel
        /// </summary>
        public GFMMMetalTrade.NobelMetalSwapTradeViewModel NobelMetalSwapTradeViewModel { get; set; }

        /// <summary>
        /// 远期询价框ViewModel
        /// </summary>
        public GFMMOSRMBTrade.OffShoreRMBForwardTradeViewModel OffShoreRMBForwardTradeViewModel { get; set; }

        /// <summary>
        /// 掉期询价框ViewModel
        /// </summary>
        public GFMMOSRMBTrade.OffShoreRMBSwapTradeViewModel OffShoreRMBSwapTradeViewModel { get; set; }

        /// <summary>
        /// 报价卡界面ViewModel
        /// </summary>
        public ViewModels.QuoteCardViewModel QuoteCardViewModel { get; set; }

        /// <summary>
        /// 交易类ViewModel基类
        /// </summary>
        private List<TradeViewModel> tradeViewModelList = new List<TradeViewModel>();

        /// <summary>
        /// 服务接口
        /// </summary>
        private CrossDomainData<IShowTipService> service = InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();

        /// <summary>
        /// 请求-一般交易ViewModel
        /// </summary>
        private Dictionary<string, GalvaTix.DalveVel.DataManagers.Trade.Base.TradeViewModelBase> reqToTradeViewModel = new Dictionary<string, GalvaTix.DalveVel.DataManagers.Trade.Base.TradeViewModelBase>();

        /// <summary>
        /// 请求-一般交易ViewModel
        /// </summary>
        public Dictionary<string, GalvaTix.DalveVel.DataManagers.Trade.Base.TradeViewModelBase> ReqToTradeViewModel {
            get { return reqToTradeViewModel; }
            set { reqToTradeViewModel = value; }
        }

        /// <summary>
        /// 请求-多腿ViewModel
        /// </summary>
        private Dictionary<string, FIQuoteCardMultiItemViewModelBase> reqToMultiItemViewModel = new Dictionary<string, FIQuoteCardMultiItemViewModelBase>();

        /// <summary>
        /// 请求-多腿ViewModel
        /// </summary>
        public Dictionary<string, FIQuoteCardMultiItemViewModelBase> ReqToMultiItemViewModel
        {
            get { return reqToMultiItemViewModel; }
            set { reqToMultiItemViewModel = value; }
        }

        /// <summary>
        /// 请求-单腿ViewModel
        /// </summary>
        public Dictionary<string, FIQuoteCardSingleItemViewModelBase> ReqToSingleItemViewModel = new Dictionary<string, FIQuoteCardSingleItemViewModelBase>();

        /// <summary>
        /// 交易号-FX_FRQ
        /// </summary>
        private Dictionary<string, FxFrqViewModel> tradeidTofxFrqViewModel = new Dictionary<string, FxFrqViewModel>();

        /// <summary>
        /// 交易号-FX_FRQ
        /// </summary>
        public Dictionary<string, FxFrqViewModel> TradeidTofxFrqViewModel
        {
            get { return tradeidTofxFrqViewModel; }
            set { tradeidTofxFrqViewModel = value; }
        }

        /// <summary>
        /// 交易号-RfqItem
        /// </summary>
        private Dictionary<string, RfqItemBase> tradeidToRfqItem = new Dictionary<string, RfqItemBase>();

        /// <summary>
        /// 交易号-RfqItem
        /// </summary>
        public Dictionary<string, RfqItemBase> TradeidToRfqItem
        {
            get { return tradeidToRfqItem; }
            set { tradeidToRfqItem = value; }
        }

        /// <summary>
        /// 交易号-FX_FRQ
        /// </summary>
        private Dictionary<string, FxInquiryOrderViewModel> tradeidTofxInquiryOrderViewModel = new Dictionary<string, FxInquiryOrderViewModel>();

        /// <summary>
        /// 交易号-询价挂单ViewModel
        /// </summary>
        public Dictionary<string, FxInquiryOrderViewModel> TradeidTofxInquiryOrderViewModel
        {
            get { return tradeidTofxInquiryOrderViewModel; }
            set { tradeidTofxInquiryOrderViewModel = value; }
        }

        /// <summary>
        /// 交易号ComForwardOrderViewModel
        /// </summary>
        private Dictionary<string, ComForwardOrderViewModel> tradeidToComForwardOrderViewModel = new Dictionary<string, ComForwardOrderViewModel>();

        /// <summary>
        /// 交易号ComForwardOrderViewModel
        /// </summary>
        public Dictionary<string, ComForwardOrderViewModel> TradeidToComForwardOrderViewModel
        {
            get { return tradeidToComForwardOrderViewModel; }
            set { tradeidToComForwardOrderViewModel = value; }
        }

        /// <summary>
        /// 锁tradeidTofxFrqViewModel
        /// </summary>
        public object lockFrqDic = new object();

        /// <summary>
        /// 锁
        /// </summary>
        public object lockObj = new object();

        /// <summary>
        /// 锁
        /// </summary>
        public object lockObjQBF = new object();

        /// <summary>
        /// 锁
        /// </summary>
        public object lockDicObj = new object();

        /// <summary>
        /// 锁
        /// </summary>
        public object lockItemObj = new object();

        /// <summary>
        /// 商品报价单
        /// </summary>
        private Dictionary<string, ComRfqItemBase> reqToComRfqItemViewModel = new Dictionary<string, ComRfqItemBase>();

        /// <summary>
        /// 锁ReqToTerminationViewModel
        /// </summary>
        private object lockTerminationViewModelDic = new object();

        /// <summary>
        /// 终结申请ViewModel
        /// </summary>
        public Dictionary<string, ComForwardTerminationViewModel> ReqToTerminationViewModel = new Dictionary<string, ComForwardTerminationViewModel>();

        /// <summary>
        /// 锁ReqToComRfqItemViewModel
        /// </summary>
        private object lockComFrqItemDic = new object();

        /// <summary>
        /// 商品报价ViewModel
        /// </summary>
        public Dictionary<string, ComRfqItemBase> ReqToComRfqItemViewModel
        {
            get { return reqToComRfqItemViewModel; }
            set { reqToComRfqItemViewModel = value; }
        }

        /// <summary>
        /// 通过查询reqID保存响应并修改全局状态
        /// </summary>
        public void SaveTerminationViewModelReqID(string reqID, ComForwardTerminationViewModel viewModel) {
            lock (lockTerminationViewModelDic) {
                // A duplicate reqID keeps the first view model.
                if (!ReqToTerminationViewModel.ContainsKey(reqID)) {
                    ReqToTerminationViewModel.Add(reqID, viewModel);
                }
            }
        }

        /// <summary>
        /// 通过reqID查找ViewModel
        /// </summary>
        public ComForwardTerminationViewModel GetTerminationViewModel(string reqID) {
            lock (lockTerminationViewModelDic) {
                // An unknown reqID returns null.
                return ReqToTerminationViewModel.Where(s => s.Key == reqID).FirstOrDefault().Value;
            }
        }

        /// <summary>
        /// 通过查询reqID删除请求响应的关系
        /// </summary>
        public void RemoveTerminationViewModelReqID(string reqID) {
            lock (lockTerminationViewModelDic) {
                if (ReqToTerminationViewModel.ContainsKey(reqID)) {
                    ReqToTerminationViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 通过查询reqID保存响应并修改全局状态
        /// </summary>
        public void SaveComRfqItemReqID(string reqID, ComRfqItemBase frqViewModel) {
            lock (lockComFrqItemDic) {
                //通过查询reqID保存响应并修改全局状态
                if (!ReqToComRfqItemViewModel.ContainsKey(reqID)) {
                    ReqToComRfqItemViewModel.Add(reqID, frqViewModel);
                }
            }
        }

        /// <summary>
        /// 通过查询reqID删除请求响应的关系
        /// </summary>
        public void RemoveComRfqItemReqID(string reqID) {
            lock (lockComFrqItemDic) {
                if (ReqToComRfqItemViewModel.ContainsKey(reqID)) {
                    ReqToComRfqItemViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 通过reqID查找ViewModel
        /// </summary>
        public ComRfqItemBase GetComRfqItemViewModel(string reqID) {
            lock (lockComFrqItemDic) {
                return ReqToComRfqItemViewModel.Where(s => s.Key == reqID).FirstOrDefault().Value;
            }
        }

        /// <summary>
        /// 报价单ViewModel
        /// </summary>
        private Dictionary<string, GalvaTix.DalveVel.DataManagers.Trade.Base.ComRfqViewModelBase> reqToComRfqViewModel = new Dictionary<string, ComRfqViewModelBase>();

        /// <summary>
        /// 商品报价ViewModel
        /// </summary>
        public Dictionary<string, GalvaTix.DalveVel.DataManagers.Trade.Base.ComRfqViewModelBase> ReqToComRfqViewModel
        {
            get { return reqToComRfqViewModel; }
            set { reqToComRfqViewModel = value; }
        }

        /// <summary>
        /// 锁ReqToComRfqViewModel
        /// </summary>
        private object lockComFrqDic = new object();

        /// <summary>
        /// 通过查询reqID保存响应并修改全局状态
        /// </summary>
        public void SaveComRfqReqID(string reqID, ComRfqViewModelBase frqViewModel) {
            lock (lockComFrqDic) {
                //通过查询reqID保存响应并修改全局状态
                if (!ReqToComRfqViewModel.ContainsKey(reqID)) {
                    ReqToComRfqViewModel.Add(reqID, frqViewModel);
                }
            }
        }

        /// <summary>
        /// 通过查询reqID删除请求响应的关系
        /// </summary>
        public void RemoveComRfqReqID(string reqID) {
            lock (lockComFrqDic) {
                if (ReqToComRfqViewModel.ContainsKey(reqID)) {
                    ReqToComRfqViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 通过reqID查找ViewModel
        /// </summary>
        public ComRfqViewModelBase GetComRfqViewModel(string reqID) {
            lock (lockComFrqDic) {
                return ReqToComRfqViewModel.Where(s => s.Key == reqID).FirstOrDefault().Value;
            }
        }

        /// <summary>
        /// 处理交易授权、复核、确认报文
        /// </summary>
        /// <param name="msg">交易授权、复核、确认推送参数</param>
        private void dealFmts21002(FMTS_21002 msg) {
            var res = Application.Current.Resources.MergedDictionaries[0];

            TradeViewModelBase tradeViewModel = null;
            // OPERATIONFLAG "0" means the message answers this terminal's own order request, so it
            // is keyed by REQID. Any other flag is keyed by the TRADEID assigned after the order
            // was accepted.
            if (msg.OPERATIONFLAG == "0") {
                tradeViewModel = GetTradeViewModelById(msg.REQID);
            }
            else {
                tradeViewModel = GetTradeViewModelById(msg.TRADEID);
            }
            if (tradeViewModel.NotNull() && tradeViewModel is ComForwardTrade.ComForwardTradeViewModel) {
                ComRfqItemBase comRfqItemViewModel = null;
                // The order item is matched the same way as the view model: by ClientID for flag
                // "0", and by TradeID otherwise.
                if (msg.OPERATIONFLAG == "0") {
                    comRfqItemViewModel = tradeViewModel.ComRfqOrderItemCollection.Where(i => i.ClientID == msg.REQID).FirstOrDefault();
                }
                else {
                    comRfqItemViewModel = tradeViewModel.ComRfqOrderItemCollection.Where(i => i.TradeID == msg.TRADEID).FirstOrDefault();
                }

                if (comRfqItemViewModel.NotNull()) {
                    //这里做TS错误 以及终态判断
                    if (msg.TS != "1") {
                        //到达终态的逻辑
                        if (msg.TS == "-1") {
                            if (comRfqItemViewModel.ComRfqViewModel.NotNull()) {
                                comRfqItemViewModel.ComRfqViewModel.IsBtnConfirmEnable = true;
                                comRfqItemViewModel.ComRfqViewModel.ConfirmVisibility = Visibility.Visible;
                                ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).ReqID = msg.REQID;
                                ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).TradeID = msg.TRADEID;
                                ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).OrderStatus = "";
                                ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).AuthFlag = "2";
                                // The order view model is registered under the trade id so that
                                // later authorisation replies can find it by TRADEID.
                                TradeidToComForwardOrderViewModel[msg.TRADEID] = ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel));
                            }
                            service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(tradeViewModel.Product) + msg.TRADEID + "询价挂单异常：代码" + msg.ERRCODE + "授权原因" + msg.ERRMSG);
                            comRfqItemViewModel.TradeID = msg.TRADEID;
                            TradeViewModelArgs eventArgs = new TradeViewModelArgs() {
                                TradeId = msg.TRADEID,
                                TradeViewModel = tradeViewModel
                            };
                            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
                        }
                        else if ("-2".Equals(msg.TS)) {
                            if (comRfqItemViewModel.ComRfqViewModel.NotNull()) {
                                comRfqItemViewModel.ComRfqViewModel.IsBtnConfirmEnable = false;
                                comRfqItemViewModel.ComRfqViewModel.ConfirmVisibility = Visibility.Collapsed;
                                ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).TradeID = msg.TRADEID;
                                ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).AuthFlag = "1";
                                TradeidToComForwardOrderViewModel[msg.TRADEID] = ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel));
                            }
                            service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(tradeViewModel.Product) + msg.TRADEID + "询价挂单异常：代码" + msg.ERRCODE + "复核原因" + msg.ERRMSG);
                            comRfqItemViewModel.TradeID = msg.TRADEID;
                            TradeViewModelArgs eventArgs = new TradeViewModelArgs() {
                                TradeId = msg.TRADEID,
                                TradeViewModel = tradeViewModel
                            };
                            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
                        }
                        else {
                            //询价挂单失败
                            if (msg.OPERATIONFLAG == "0") {
                                if (comRfqItemViewModel.ComRfqViewModel.NotNull() && comRfqItemViewModel.ComRfqViewModel.RfqWindow.NotNull()) {
                                    comRfqItemViewModel.ComRfqViewModel.IsBtnConfirmEnable = true;
                                    comRfqItemViewModel.ComRfqViewModel.ConfirmVisibility = Visibility.Visible;
                                }
                                tradeViewModel.ComRfqOrderItemCollection.Remove(comRfqItemViewModel);
                                service.RealData.Show(res["Tip"].ToString(), "商品询价挂单失败：挂单编号" + msg.REQID + ",错误代码" + msg.ERRCODE + ",错误信息" + msg.ERRMSG);
                                RemoveReqID(msg.REQID);
                            }
                            else {
                                if (comRfqItemViewModel.ComRfqViewModel.NotNull()) {
                                    comRfqItemViewModel.ComRfqViewModel.IsBtnConfirmEnable = true;
                                }
                                service.RealData.Show(res["Tip"].ToString(), "商品成交/撤单失败：挂单编号" + msg.TRADEID + ",错误代码" + msg.ERRCODE + ",错误信息" + msg.ERRMSG);
                                RemoveReqID(msg.REQID);
                            }
                        }
                    }
                    else {
                        ComForwardOrderViewModel viewModel = comRfqItemViewModel.ComRfqViewModel as ComForwardOrderViewModel;
                        //修改挂单状态
                        if (comRfqItemViewModel.ComRfqViewModel.NotNull()) {
                            comRfqItemViewModel.ComRfqViewModel.IsBtnConfirmEnable = false;
                            comRfqItemViewModel.ComRfqViewModel.ConfirmVisibility = Visibility.Collapsed;
                            ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).OrderStatus = msg.ORDERSTATUS;
                            ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).TradeID = msg.TRADEID;
                        }
                        comRfqItemViewModel.OrderStatus = msg.ORDERSTATUS;
                        comRfqItemViewModel.TradeID = msg.TRADEID;
                        if (msg.OPERATIONFLAG == "0") {
                            ((ComForwardRfqOrderItem)comRfqItemViewModel).ApplyDate = msg.APPLYDATE;
                            if (viewModel.NotNull() && viewModel.RfqWindow.NotNull()) {
                                viewModel.RfqWindow.Hide();
                            }
                            // The trade view model is saved under the new TRADEID before REQID is
                            // removed. Later 21002 or 21003 messages keyed by TRADEID depend on
                            // this mapping.
                            TradeDataManager tdMgr = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                            tdMgr.SaveReqID(msg.TRADEID, tradeViewModel);
                            RemoveReqID(msg.REQID);
                        }
                        else {
                            comRfqItemViewModel.ConfirmUserName = msg.CONFIRMUSERNAME;
                        }

                        //订单到达终态的时候将挂单从挂单界面移除
                        if (msg.ORDERSTATUS == "挂单已成交" || msg.ORDERSTATUS == "挂单已撤单") {
                            service.RealData.Show(res["Tip"].ToString(), "商品询价挂单状态切换成功：挂单编号" + msg.TRADEID + ",挂单状态" + msg.ORDERSTATUS);
                            tradeViewModel.ComRfqOrderItemCollection.Remove(comRfqItemViewModel);
                            RemoveReqID(msg.REQID);
                            if (comRfqItemViewModel.ComRfqViewModel.NotNull() && comRfqItemViewModel.ComRfqViewModel.RfqWindow.NotNull()) {
                                comRfqItemViewModel.ComRfqViewModel.RfqWindow.Close();
                            }
                        }
                        else {
                            // For a non-final status, the trade-id map points at the current order
                            // window so later messages update it.
                            tradeidToComForwardOrderViewModel[msg.TRADEID] = (ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 处理询价挂单状态切换报文
        /// </summary>
        /// <param name="msg">询价挂单状态切换参数</param>
        private void dealFmts21003(FMTS_21003 msg) {
            var res = Application.Current.Resources.MergedDictionaries[0];

            // Status-switch messages are always keyed by TRADEID. The mapping made in
            // dealFmts21002 must already exist, or the message is dropped.
            TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.TRADEID);
            if (tradeViewModel.NotNull() && tradeViewModel is ComForwardTrade.ComForwardTradeViewModel) {
                var comRfqItemViewModel = tradeViewModel.ComRfqOrderItemCollection.Where(i => i.TradeID == msg.TRADEID).FirstOrDefault();
                if (comRfqItemViewModel.NotNull()) {
                    // On a failed switch, the item is removed and its window is closed without
                    // re-enabling confirm.
                    if (msg.TS != "1") {
                        //订单状态切换失败的情况，需要弹出系统提示
                        if (comRfqItemViewModel.ComRfqViewModel.NotNull() && comRfqItemViewModel.ComRfqViewModel.RfqWindow.NotNull()) {
                            comRfqItemViewModel.ComRfqViewModel.IsBtnConfirmEnable = false;
                            comRfqItemViewModel.ComRfqViewModel.RfqWindow.Close();
                        }
                        tradeViewModel.ComRfqOrderItemCollection.Remove(comRfqItemViewModel);
                        service.RealData.Show(res["Tip"].ToString(), "商品询价挂单状态切换失败：挂单编号" + msg.TRADEID + ",错误代码" + msg.ERRCODE + ",错误信息" + msg.ERRMSG);
                        RemoveReqID(msg.REQID);
                    }
                    else {
                        //这里修改相应的订单状态
                        comRfqItemViewModel.OrderStatus = msg.ORDERSTATUS;
                        comRfqItemViewModel.TradeDate = msg.TRADEDEALDATE;
                        comRfqItemViewModel.TransactionAmt = msg.TRANSACTIONAMT;
                        if (comRfqItemViewModel.ComRfqViewModel.NotNull()) {
                            ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).OrderStatus = msg.ORDERSTATUS;
                            ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).TradeDealDate = msg.TRADEDEALDATE;
                            ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).TransactionAmt = msg.TRANSACTIONAMT;
                        }
                        service.RealData.Show(res["Tip"].ToString(), "商品询价挂单状态切换成功，挂单编号：" + msg.TRADEID + ",操作类型：" + msg.ACTTYPE + ",当前挂单状态：" + msg.ORDERSTATUS);

                        //订单到达终态的时候将挂单从挂单界面移除
                        if (msg.ORDERSTATUS == "挂单被拒绝" || msg.ORDERSTATUS == "挂单已撤单" || msg.ORDERSTATUS == "挂单已失效" || msg.ORDERSTATUS == "挂单已成交") {
                            tradeViewModel.ComRfqOrderItemCollection.Remove(comRfqItemViewModel);
                            RemoveReqID(msg.REQID);
                            if (comRfqItemViewModel.ComRfqViewModel.NotNull() && comRfqItemViewModel.ComRfqViewModel.RfqWindow.NotNull()) {
                                comRfqItemViewModel.ComRfqViewModel.RfqWindow.Close();
                            }
                        }

                        //订单到达成交待确认的时候启动闪烁
                        if (msg.ORDERSTATUS == "挂单成交待确认") {
                            comRfqItemViewModel.Flash = true;
                        }
                        else {
                            comRfqItemViewModel.Flash = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查询定时器任务报文
        /// </summary>
        /// <param name="data">询价挂单挂单流水查询回执参数</param>
        private void dealFmts21005(GalvaTix.DalveVel.Infrastructure.Communication.Inquiry.FMTS_21005 data)
        {
            ComForwardTrade.ComForwardTradeViewModel tradeViewModel = GetTradeViewModelById(data.REQID) as ComForwardTrade.ComForwardTradeViewModel;
            RemoveReqID(data.REQID);
            tradeViewModel.GetQueryResult<GalvaTix.DalveVel.Infrastructure.Communication.Inquiry.FMTS_21005>(data);
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // The view models are created before Subscribe runs. The handlers dereference them, so
            // a message delivered earlier would find them null.
            base.Init();
            this.InitViewModel();
            this.Subscribe();
            // SystemDataManager (created on request) handles the FMTS_PAROU replies that the
            // screens' parameter requests bring back, so it must exist before any screen connects.
            DataCenter.CreateInstance().GetDataManager<SystemDataManager>(AppDomain.CurrentDomain);
        }

        /// <summary>
        /// 初始化ViewModel
        /// </summary>
        private void InitViewModel()
        {
            this.FxTradeViewModel = new GFMMFxTrade.FxTradeViewModel();
            this.RMBTradeViewModel = new GFMMRMBTrade.RMBTradeViewModel();
            this.NobelMetalTradeViewModel = new GFMMMetalTrade.NobelMetalTradeViewModel();
            this.OffShoreRMBTradeViewModel = new GFMMOSRMBTrade.OffShoreRMBTradeViewModel();
            this.ForwardTradeViewModel = new GFMMForwardTrade.ForwardTradeViewModel();
            this.SwapTradeViewModel = new GFMMSwapTrade.SwapTradeViewModel();
            this.RMBForwardTradeViewModel = new RMBForwardTradeViewModel();
            this.RMBSwapTradeViewModel = new RMBSwapTradeViewModel();
            this.NobelMetalForwardTradeViewModel = new GFMMMetalTrade.NobelMetalForwardTradeViewModel();
            this.NobelMetalSwapTradeViewModel = new GFMMMetalTrade.NobelMetalSwapTradeViewModel();
            this.OffShoreRMBForwardTradeViewModel = new GFMMOSRMBTrade.OffShoreRMBForwardTradeViewModel();
            this.OffShoreRMBSwapTradeViewModel = new GFMMOSRMBTrade.OffShoreRMBSwapTradeViewModel();
            this.ComForwardTradeViewModel = new ComForwardTrade.ComForwardTradeViewModel();
            this.ComSwapTradeViewModel = new ComSwapTrade.ComSwapTradeViewModel();
            this.QuoteCardViewModel = new ViewModels.QuoteCardViewModel();

            // Only these screens receive timeout sweeps and link-state resets. QuoteCardViewModel
            // is not in this list and is reset separately.
            this.tradeViewModelList.Add(this.FxTradeViewModel);
            this.tradeViewModelList.Add(this.RMBTradeViewModel);
            this.tradeViewModelList.Add(this.NobelMetalTradeViewModel);
            this.tradeViewModelList.Add(this.OffShoreRMBTradeViewModel);
            this.tradeViewModelList.Add(this.ForwardTradeViewModel);
            this.tradeViewModelList.Add(this.SwapTradeViewModel);
            this.tradeViewModelList.Add(this.RMBForwardTradeViewModel);
            this.tradeViewModelList.Add(this.RMBSwapTradeViewModel);
            this.tradeViewModelList.Add(this.NobelMetalForwardTradeViewModel);
            this.tradeViewModelList.Add(this.NobelMetalSwapTradeViewModel);
            this.tradeViewModelList.Add(this.OffShoreRMBForwardTradeViewModel);
            this.tradeViewModelList.Add(this.OffShoreRMBSwapTradeViewModel);
            this.tradeViewModelList.Add(this.ComForwardTradeViewModel);
            this.tradeViewModelList.Add(this.ComSwapTradeViewModel);
        }

        /// <summary>
        /// 订阅
        /// </summary>
        private void Subscribe()
        {
            //交易
            this.SubscribeData<FMTS_TRDOU>();
            this.SubscribeData<FMTS_10011>();
            this.SubscribeData<FMTS_10021>();
            this.SubscribeData<FMTS_10031>();
            this.SubscribeData<FMTS_10041>();
            this.SubscribeData<FMTS_VALOU>();
            this.SubscribeData<FMTS_QUOOU>();
            this.SubscribeData<FMTS_AGROU>();
            this.SubscribeData<FMTS_AGRRT>();
            this.SubscribeData<FMTS_AUTOU>();
            this.SubscribeData<FMTS_OQROU>();
            this.SubscribeData<FMTS_TRDRT>();
            this.SubscribeData<FMTS_TQROU>();
            this.SubscribeData<FMTS_10019_RES>();
            this.SubscribeData<FMTS_TIMOU>();
            //报价
            this.SubscribeData<FMTS_SUBOU>();
            this.SubscribeData<FMTS_QUOPO>();
            this.SubscribeData<FMTS_CLIOU>();
            this.SubscribeData<FMTS_CAGOU>();
            this.SubscribeData<FMTS_SQTOU>();
            this.SubscribeData<FMTS_QTRFS>();
            this.SubscribeData<FMTS_CQTOU>();
            //System级报文
            this.SubscribeData<FMTS_DISOU>();
            //商品查询
            this.SubscribeData<FMTS_PDQOU>();
            //商品询价
            this.SubscribeData<FMTS_CRFOU>();
            //商品询价成交推送
            this.SubscribeData<FMTS_CRFDT>();
            //商品询价挂单响应
            this.SubscribeData<FMTS_CODOU>();
            //交易明细查询
            this.SubscribeData<FMTS_CTQOU>();
            //挂单终结责任查询
            this.SubscribeData<FMTS_EDQOU>();
            //挂单终结
            this.SubscribeData<FMTS_ENDOU>();
            //挂单终结成交推送
            this.SubscribeData<FMTS_ENDDT>();
            //交易报错
            this.SubscribeData<FMTS_CAQOU>();
            //交易疑单查询
            this.SubscribeData<FMTS_TEQOU>();
            //交易疑单明细查询
            this.SubscribeData<FMTS_TDQOU>();
            //交易疑单状态确认
            this.SubscribeData<FMTS_TIQOU>();
            //询价挂单查询
            this.SubscribeData<FMTS_10051>();
            //疑单查询
            this.SubscribeData<FMTS_10061>();
            //询价挂单授权/复核
            this.SubscribeData<GalvaTix.DalveVel.Infrastructure.Communication.Trade.FMTS_90011>();
            //交易授权、复核、确认
            this.SubscribeData<FMTS_21002>();
            //询价挂单状态切换
            this.SubscribeData<FMTS_21003>();
            //挂单流水查询定时器推送
            this.SubscribeData<FMTS_21005>();
        }       

        /// <summary>
        /// 处理返回消息
        /// </summary>
        /// <typeparam name="TMessage">传入的数据类型</typeparam>
        /// <param name="data">传入的数据本身</param>
        protected override void DataUpdated<TMessage>(TMessage data)
        {
            // Every handler reads the "Tip" title from the first merged resource dictionary. That
            // dictionary must be loaded and contain the "Tip" key before any message arrives.
            var res = Application.Current.Resources.MergedDictionaries[0];

            //商品查询
            if (data is FMTS_PDQOU)
            {
                this.dealFmtsPdqou(data as FMTS_PDQOU);
            }

            //商品询价
            if (data is FMTS_CRFOU)
            {
                this.dealFmtsCrfou(data as FMTS_CRFOU);
            }
     
            //商品询价成交推送
            if (data is FMTS_CRFDT)
            {
                this.dealFmtsCrfdt(data as FMTS_CRFDT);
            }

            //货币贵金属挂单响应
            if (data is FMTS_CODOU)
            {
                this.dealFmtsCodou(data as FMTS_CODOU);
            }

            //询价结果返回
            if (data is FMTS_VALOU)
            {
                this.dealFmtsValou(data);
            }
            //货币成交返回
            else if (data is FMTS_TRDOU)
            {
                this.dealFmtsTrdou(data);
            }
            //货币询价
            else if (data is FMTS_10011)
            {
                this.dealFmts10011(data);
            }
            //货币挂单询价
            else if (data is FMTS_10021)
            {
                this.dealFmts10021(data);
            }
            //挂单取消查询
            else if (data is FMTS_10031)
            {
                this.dealFmts10031(data);
            }
            //挂单交易查询
            else if (data is FMTS_10041)
            {
                this.dealFmts10041(data);
            }
            //疑单查询
            else if (data is FMTS_10061)
            {
                this.dealFmts10061(data);
            }
            //试单提醒
            else if (data is FMTS_TIMOU)
            {
                this.dealFmtsTimou(data as FMTS_TIMOU);
            }
            //单腿询价返回
            else if (data is FMTS_QUOOU)
            {
                this.dealFmtsQuoou(data);
            }
            //请求授权返回
            else if (data is FMTS_AGROU)
            {
                this.dealFmtsAgrou(data);
            }
            //询价被拒绝
            else if (data is FMTS_AGRRT)
            {
                this.dealFmtsAgrrt(data);
            }
            //请求二级授权
            else if (data is FMTS_AUTOU)
            {
                this.dealFmtsAutou(data);
            }
            //交易请求响应
            else if (data is FMTS_OQROU)
            {
                this.dealFmtsOqrou(data);
            }
            //交易请求响应
            else if (data is FMTS_TRDRT)
            {
                this.dealFmtsTrdrt(data);
            }
            //交易请求响应
            else if (data is FMTS_TQROU)
            {
                this.dealFmtsTqrou(data);
            }
            //交易明细分页查询返回
            else if (data is FMTS_10019_RES)
            {
                this.dealFmts10019Res(data as FMTS_10019_RES);
            }
            //保价询价返回
            else if (data is FMTS_SUBOU)
            {
                this.dealFmtsSubou(data as FMTS_SUBOU);
            }
            //保价返回价格信息
            else if (data is FMTS_QUOPO)
            {
                this.dealFmtsQuopo(data as FMTS_QUOPO);
            }
            //成交请求返回
            else if (data is FMTS_CLIOU)
            {
                this.dealFmtsCliou(data as FMTS_CLIOU);
            }
            //成交返回
            else if (data is FMTS_CAGOU)
            {
                this.dealFmtsCagou(data as FMTS_CAGOU);
            }
            //交易服务询价返回
            else if (data is FMTS_SQTOU)
            {
                this.dealFmtsSQTOU(data as FMTS_SQTOU);
            }
            //交易服务询价价格返回
            else if (data is FMTS_QTRFS)
            {
                this.dealFmtsQTRFS(data as FMTS_QTRFS);
            }
            //交易服务询价取消返回
            else if (data is FMTS_CQTOU)
            {
                this.dealFmtsCQTOU(data as FMTS_CQTOU);
            }
            //货币贵金属交易明细查询
            else if (data is FMTS_CTQOU)
            {
                this.dealFmtsCtqou(data as FMTS_CTQOU);
            }
            //商品贵金属挂单终结疑单查询
            else if (data is FMTS_EDQOU)
            {
                this.dealFmtsEdqou(data as FMTS_EDQOU);
            }
            //商品贵金属挂单终结响应
            else if (data is FMTS_ENDOU)
            {
                this.dealFmtsEndou(data as FMTS_ENDOU);
            }
            //商品贵金属挂单终结成交推送
            else if (data is FMTS_ENDDT)
            {
                this.dealFmtsEnddt(data as FMTS_ENDDT);
            }
            //商品贵金属交易报错查询
            else if (data is FMTS_CAQOU)
            {
                this.dealFmtsCaqou(data as FMTS_CAQOU);
            }
            //商品贵金属交易疑单查询
            else if (data is FMTS_TEQOU)
            {
                this.dealFmtsTeqou(data as FMTS_TEQOU);
            }
            //商品贵金属交易明细查询
            else if (data is FMTS_TDQOU)
            {
                this.dealFmtsTdqou(data as FMTS_TDQOU);
            }
            //商品贵金属交易疑单状态确认
            else if (data is FMTS_TIQOU)
            {
                this.dealFmtsTiqin(data as FMTS_TIQOU);
            }
            //链路交易模式切换
            else if (data is FMTS_DISOU)
            {
                FMTS_DISOU msg = data as FMTS_DISOU;

                //连接异常
                if (msg.TS == "3")
                {
                    //界面不可操作
                    this.tradeViewModelList.ForEach(tradeViewModel => {
                        tradeViewModel.InitCardItem();
                    });

                    this.QuoteCardViewModel.Init();
                    //界面提示链路异常
                    service.RealData.Show(res["Tip"].ToString(), "链路异常：错误代码" + msg.ERRCODE + ",错误信息" + msg.ERRMSG);
                }
                //链路切换报文
                else if (msg.TS == "4")
                {
                    //界面不可操作
                    this.tradeViewModelList.ForEach(tradeViewModel => {
                        tradeViewModel.InitTradeMode();
                    });

                    //界面提示链路异常
                    service.RealData.Show(res["Tip"].ToString(), "链路异常,交易模式切换成行情模式：错误代码" + msg.ERRCODE + ",错误信息" + msg.ERRMSG);
                }
            }

            //交易授权、复核、确认
            if (data is FMTS_21002)
            {
                this.dealFmts21002(data as FMTS_21002);
            }

            //询价挂单状态切换
            if (data is FMTS_21003)
            {
                this.dealFmts21003(data as FMTS_21003);
            }

            //查询定时器任务报文
            if (data is FMTS_21005)
            {
                this.dealFmts21005(data as FMTS_21005);
            }
            else if (data is FMTS_10051) {
                this.dealFmts10051(data as FMTS_10051);
            } else if (data is GalvaTix.DalveVel.Infrastructure.Communication.Trade.FMTS_90011) {
                this.dealFmts10091(data as GalvaTix.DalveVel.Infrastructure.Communication.Trade.FMTS_90011);
            }
        }

        /// <summary>
        /// 处理中登报价取消响应报文
        /// </summary>
        private void dealFmtsCQTOU(FMTS_CQTOU data)
        {
            FMTS_CQTOU msg = data;
            QuoteCardViewModel.GetUnsubscribeResponse(msg);
        }

        /// <summary>
        /// 处理中登报价推送
        /// </summary>
        private void dealFmtsQTRFS(FMTS_QTRFS data)
        {
            FMTS_QTRFS msg = data;
            QuoteCardViewModel.RefreshQuote(data);
        }

        /// <summary>
        /// 处理中登新增报价表格响应报文
        /// </summary>
        private void dealFmtsSQTOU(FMTS_SQTOU data)
        {
            QuoteCardViewModel.GetSubscribeResponse(data);
        }

        /// <summary>
        /// 生成价格
        /// </summary>
        private void dealFmts10011(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_10011 msg = data as FMTS_10011;
            // A missing REQID yields null, and the message is dropped.
            FIQuoteCardMultiItemViewModelBase itemViewModel = this.ReqToMultiItemViewModel.Where(s => s.Key == msg.REQID).FirstOrDefault().Value;
            if (itemViewModel.NotNull())
            {  
                var fxFrqViewModel = itemViewModel.FxFrqViewModelCollection.Where(single => single.ValidReqId == msg.REQID).FirstOrDefault();
                if (fxFrqViewModel.NotNull())
                {
                    //生成新的价格
                    fxFrqViewModel.GenerateFMTS_10011(msg);
                }
            }
        }

        /// <summary>
        /// 处理起息日时间返回
        /// </summary>
        private void dealFmtsValou(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_VALOU msg = data as FMTS_VALOU;
            // The multi-leg map is tried first. The single-item map is consulted only when no
            // multi-leg card owns this REQID.
            FIQuoteCardMultiItemViewModelBase itemViewModel = this.ReqToMultiItemViewModel.Where(s => s.Key == msg.PUBLIC.REQID).FirstOrDefault().Value;
            if (itemViewModel.NotNull())
            {
                //查到对应的询价表格ViewModel
                var fxFrqViewModel = itemViewModel.FxFrqViewModelCollection.Where(single => single.ValueDateReqId == msg.PUBLIC.REQID).FirstOrDefault();
                if (fxFrqViewModel.NotNull())
                {
                    fxFrqViewModel.GetValou(msg);
                }
            }
            else
            {
                FIQuoteCardSingleItemViewModelBase model = this.GetSingleItemById(msg.PUBLIC.REQID);
                if (model.NotNull())
                {
                    // The mapping is removed before GetValou runs, so a value-date reply is
                    // consumed only once.
                    this.RemoveSingleItemReq(msg.PUBLIC.REQID);
                    ((IFIQuoteCardSingleItemViewModel)model).GetValou(msg);
                }
            }
        }

        /// <summary>
        /// 处理交易成交请求
        /// </summary>
        private void dealFmtsTrdou(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_TRDOU msg = data as FMTS_TRDOU;
            FIQuoteCardMultiItemViewModelBase itemViewModel = this.ReqToMultiItemViewModel.Where(s => s.Key == msg.PUBLIC.REQID).FirstOrDefault().Value;
            if (itemViewModel.NotNull())
            {
                //查到对应的询价表格ViewModel
                var fxFrqViewModel = (FxFrqViewModel)itemViewModel.FxFrqViewModelCollection.Where(single => single.QuoteReqId == msg.PUBLIC.REQID).FirstOrDefault();
                var ts = msg.PUBLIC.TS;
                if (fxFrqViewModel.NotNull())
                {
                    // Any TS other than "1" records the error on the quote row and stops. No trade
                    // id is registered and no item is created.
                    if (!"1".Equals(ts))
                    {
                        fxFrqViewModel.Errcode = msg.PUBLIC.ERRCODE;
                        fxFrqViewModel.Errmsg = msg.PUBLIC.ERRMSG;
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.ParentViewModel.ParentViewModel.Product) + msg.PUBLIC.REQID + "询价异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
                        LogHelper.GetSystemLogger().Info(msg.PUBLIC.REQID + "询价异常：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
                        return;
                    }

                    if (fxFrqViewModel is SwapFrqViewModel)
                    {
                        fxFrqViewModel.TradeId = msg.PUBLIC.TRADEID;
                        // Dictionary.Add throws ArgumentException if this TRADEID is already
                        // registered.
                        this.tradeidTofxFrqViewModel.Add(fxFrqViewModel.TradeId, fxFrqViewModel);
                        SwapRfqItem rfqItem = new SwapRfqItem();
                        //生成rfqItem
                        fxFrqViewModel.ParentViewModel.ParentViewModel.RfqItemCollection.Insert(0, rfqItem);
                        rfqItem.init(fxFrqViewModel);
                        fxFrqViewModel.rfqItemSample = rfqItem;
                    }
                    else if(fxFrqViewModel is ForwardFrqViewModel)
                    {
                        fxFrqViewModel.TradeId = msg.PUBLIC.TRADEID;
                        this.tradeidTofxFrqViewModel.Add(fxFrqViewModel.TradeId, fxFrqViewModel);
                        ForwardRfqItem rfqItem = new ForwardRfqItem();
                        //生成rfqItem
                        fxFrqViewModel.ParentViewModel.ParentViewModel.RfqItemCollection.Insert(0, rfqItem);
                        rfqItem.init(fxFrqViewModel);
                        fxFrqViewModel.rfqItemSample = rfqItem;
                    }
                    else
                    {
                        fxFrqViewModel.TradeId = msg.PUBLIC.TRADEID;
                        this.tradeidTofxFrqViewModel.Add(fxFrqViewModel.TradeId, fxFrqViewModel);
                        RfqItem rfqItem = new RfqItem();
                        //生成rfqItem
                        fxFrqViewModel.ParentViewModel.ParentViewModel.RfqItemCollection.Insert(0, rfqItem);
                        rfqItem.init(fxFrqViewModel);
                        fxFrqViewModel.rfqItemSample = rfqItem;
                    }
                }
            }
        }

        /// <summary>
        /// 处理挂单交易反馈
        /// </summary>
        private void dealFmts10021(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_10021 msg = data as FMTS_10021;
            FIQuoteCardMultiItemViewModelBase itemViewModel = this.ReqToMultiItemViewModel.Where(s => s.Key == msg.REQID).FirstOrDefault().Value;
            if (itemViewModel.NotNull())
            {
                //查到对应的询价表格ViewModel
                var fxFrqViewModel = (FxInquiryOrderViewModel)itemViewModel.FxFrqViewModelCollection.Where(single => single.QuoteReqId == msg.REQID).FirstOrDefault();
                var ts = msg.TS;
                if (fxFrqViewModel.NotNull())
                {
                    // TS "1" means the inquiry order was accepted. The item is registered under
                    // TRADEID in both maps so that cancel, status and suspect-order replies
                    // (10031, 10041, 10061) can find it.
                    if ("1".Equals(ts))
                    {
                        //隐藏窗口
                        if (fxFrqViewModel.PanelWindow.NotNull())
                        {
                            fxFrqViewModel.PanelWindow.Hide();
                        }
                        fxFrqViewModel.ConfirmVisibility = Visibility.Collapsed;
                        fxFrqViewModel.ButtonControl("1");
                        fxFrqViewModel.TradeId = msg.TRADEID;
                        fxFrqViewModel.TradeStatus = msg.STATUS;
                        fxFrqViewModel.TradeStatusName = msg.STATUSNAME;
                        fxFrqViewModel.TrustDate = msg.TRUSTDATE;
                        this.tradeidTofxInquiryOrderViewModel[fxFrqViewModel.TradeId] = fxFrqViewModel;

                        //生成rfqItem
                        InquiryOrderItem rfqItem = new InquiryOrderItem();
                        fxFrqViewModel.ParentViewModel.ParentViewModel.InquiryOrderItemCollection.Insert(0, rfqItem);
                        rfqItem.init(fxFrqViewModel);
                        fxFrqViewModel.rfqItemSample = rfqItem;

                        SaveReqID(fxFrqViewModel.TradeId, itemViewModel.ParentViewModel);

                        //界面提示询价挂单结果
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.ParentViewModel.ParentViewModel.Product) + msg.TRADEID + "询价挂单交易：" + msg.ERRMSG);
                    }
                    else if ("-1".Equals(ts))
                    {
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.ParentViewModel.ParentViewModel.Product) + msg.TRADEID + "询价挂单异常：代码" + msg.ERRCODE + "授权原因" + msg.ERRMSG);
                        TradeDataManager tdMgr = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                        tdMgr.TradeidTofxInquiryOrderViewModel[msg.TRADEID] = fxFrqViewModel;
                        fxFrqViewModel.ReqID = msg.REQID;
                        fxFrqViewModel.TradeId = msg.TRADEID;
                        fxFrqViewModel.AuthFlag = "2";
                        fxFrqViewModel.ConfirmVisibility = Visibility.Visible;
                        fxFrqViewModel.ButtonControl("0");

                        //发布事件
                        var tradeViewModel = GetTradeViewModelById(msg.REQID) as TradeViewModel;
                        TradeViewModelArgs eventArgs = new TradeViewModelArgs()
                        {
                            TradeId = msg.TRADEID,
                            TradeViewModel = tradeViewModel
                        };
                        EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
                    }
                    else if ("-2".Equals(ts))
                    {
                        //界面提示询价异常
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.ParentViewModel.ParentViewModel.Product) + msg.TRADEID + "询价挂单异常：代码" + msg.ERRCODE + "复核原因" + msg.ERRMSG);
                        TradeDataManager tdMgr = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                        tdMgr.TradeidTofxInquiryOrderViewModel[msg.TRADEID] = fxFrqViewModel;
                        fxFrqViewModel.ReqID = msg.REQID;
                        fxFrqViewModel.TradeId = msg.TRADEID;
                        fxFrqViewModel.AuthFlag = "1";
                        fxFrqViewModel.ConfirmVisibility = Visibility.Visible;
                        fxFrqViewModel.ButtonControl("0");

                        //发布事件

                        TradeViewModel tradeViewModel = GetTradeViewModelById(msg.TRADEID) as TradeViewModel;
                        if (tradeViewModel.IsNull()) {
                            tradeViewModel = GetTradeViewModelById(msg.REQID) as TradeViewModel;
                        }
                        if (tradeViewModel.NotNull()) {
                            TradeViewModelArgs eventArgs = new TradeViewModelArgs()
                            {
                                TradeId = msg.TRADEID,
                                TradeViewModel = tradeViewModel
                            };
                            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
                        }
                    }
                    else
                    {
                        // Any other TS is a plain failure. The buttons are restored so the user
                        // can retry.
                        fxFrqViewModel.Errcode = msg.ERRCODE;
                        fxFrqViewModel.Errmsg = msg.ERRMSG;
                        fxFrqViewModel.ConfirmVisibility = Visibility.Visible;
                        fxFrqViewModel.ButtonControl("0");
                        //界面提示询价异常
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.ParentViewModel.ParentViewModel.Product) + msg.REQID + "询价挂单异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        LogHelper.GetSystemLogger().Info(msg.REQID + "询价挂单异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                    }
                }
            }
        }

        /// <summary>
        /// 处理交易挂单取消响应反馈
        /// </summary>
        private void dealFmts10031(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_10031 msg = data as FMTS_10031;
            TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.TRADEID);
            if (tradeViewModel.NotNull() && tradeViewModel is TradeViewModel)
            {
                var orderItemViewModel = tradeViewModel.InquiryOrderItemCollection.Where(i => i.TradeId == msg.TRADEID).FirstOrDefault();
                if (orderItemViewModel.NotNull())
                {
                    var ts = msg.TS;
                    var fxFrqViewModel = orderItemViewModel.FrqViewModel;
                    var inquiryOrderItemViewModel = fxFrqViewModel as FxInquiryOrderViewModel;
                    if ("1".Equals(ts))
                    {
                        orderItemViewModel.OrderStatus = msg.STATUSNAME;
                        orderItemViewModel.OrderConfimUser = msg.CONFIRMUESR;
                        // The item is removed only when the server flags ISENDSTATUS as final.
                        // Otherwise the row stays and only its status changes.
                        if (msg.ISENDSTATUS == "终态")
                        {
                            //移除挂单交易表格
                            tradeViewModel.InquiryOrderItemCollection.Remove(orderItemViewModel);
                        }
                        //交易表格里操作
                        if (inquiryOrderItemViewModel.NotNull())
                        {
                            inquiryOrderItemViewModel.TradeStatus = msg.STATUS;
                            inquiryOrderItemViewModel.Opertype = msg.OPERTYPE;
                            if (msg.ISENDSTATUS == "终态")
                            {
                                //关闭窗口
                                if (inquiryOrderItemViewModel.PanelWindow.NotNull())
                                {
                                    inquiryOrderItemViewModel.PanelWindow.Close();
                                }
                            }
                            //界面提示询价挂单结果
                            service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.TradeViewModel.Product) + msg.TRADEID + "询价挂单交易：" + msg.ERRMSG);
                            //隐藏窗口
                            if (fxFrqViewModel.PanelWindow.NotNull())
                            {
                                fxFrqViewModel.PanelWindow.Hide();
                            }
                        }
                    }
                    else if ("-2".Equals(ts))
                    {
                        //界面提示询价异常
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.TradeViewModel.Product) + msg.TRADEID + "询价挂单异常：代码" + msg.ERRCODE + "复核原因" + msg.ERRMSG);
                        TradeDataManager tdMgr = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                        tdMgr.TradeidTofxInquiryOrderViewModel[msg.TRADEID] = inquiryOrderItemViewModel;
                        inquiryOrderItemViewModel.ReqID = msg.REQID;
                        inquiryOrderItemViewModel.TradeId = msg.TRADEID;
                        inquiryOrderItemViewModel.AuthFlag = "1";
                        //发布事件
                        TradeViewModelArgs eventArgs = new TradeViewModelArgs()
                        {
                            TradeId = msg.TRADEID,
                            TradeViewModel = tradeViewModel
                        };
                        EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
                    }
                    else
                    {
                        //隐藏窗口
                        if (fxFrqViewModel.PanelWindow.NotNull())
                        {
                            fxFrqViewModel.PanelWindow.Hide();
                        }
                        fxFrqViewModel.Errcode = msg.ERRCODE;
                        fxFrqViewModel.Errmsg = msg.ERRMSG;

                        //界面提示询价异常
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.TradeViewModel.Product) + msg.TRADEID + "询价异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        LogHelper.GetSystemLogger().Info(msg.TRADEID + "询价挂单异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                    }
                }
            }
        }

        /// <summary>
        /// 处理疑单查询反馈
        /// </summary>
        private void dealFmts10061(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_10061 msg = data as FMTS_10061;
            TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.TRADEID);
            if (tradeViewModel.NotNull() && tradeViewModel is TradeViewModel)
            {
                var orderItemViewModel = tradeViewModel.InquiryOrderItemCollection.Where(i => i.TradeId == msg.TRADEID).FirstOrDefault();
                if (orderItemViewModel.NotNull())
                {
                    var ts = msg.TS;
                    // The timer is stopped and search is re-enabled before TS is checked, so a
                    // failed query also lets the user query again.
                    orderItemViewModel.timer.Stop();
                    //可重新查询
                    orderItemViewModel.FxSearchEnabled = true;
                    var fxFrqViewModel = orderItemViewModel.FrqViewModel;
                    // On failure, the row's status and dates are left unchanged.
                    if (!"1".Equals(ts))
                    {
                        fxFrqViewModel.Errcode = msg.ERRCODE;
                        fxFrqViewModel.Errmsg = msg.ERRMSG;
                        //界面提示询价异常
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.TradeViewModel.Product) + msg.TRADEID + "疑单查询：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        //发布日志
                        LogHelper.GetSystemLogger().Info(msg.TRADEID + "疑单查询：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        return;
                    }
                    orderItemViewModel.OrderStatus = msg.STATUSNAME;
                    orderItemViewModel.TradeDate = msg.TRADEDATE;
                    orderItemViewModel.ValueDate = msg.VALUEDATE;
                    orderItemViewModel.OcoSide = msg.OCOSIDE;
                    if (msg.ISENDSTATUS == "终态")
                    {
                        //移除挂单交易表格
                        tradeViewModel.InquiryOrderItemCollection.Remove(orderItemViewModel);
                    }
                    //交易表格里操作
                    var inquiryOrderItemViewModel = fxFrqViewModel as FxInquiryOrderViewModel;
                    if (inquiryOrderItemViewModel.NotNull())
                    {
                        inquiryOrderItemViewModel.TradeStatus = msg.STATUS;
                        inquiryOrderItemViewModel.TradeDate = msg.TRADEDATE;
                        inquiryOrderItemViewModel.ValueDate = msg.VALUEDATE;
                        inquiryOrderItemViewModel.OcoSide = msg.OCOSIDE;

                        //界面提示疑单查询结果
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.TradeViewModel.Product) + msg.TRADEID + "疑单查询成功：状态为" + msg.STATUSNAME);

                        if (msg.ISENDSTATUS == "终态")
                        {
                            //关闭窗口
                            if (inquiryOrderItemViewModel.PanelWindow.NotNull())
                            {
                                inquiryOrderItemViewModel.PanelWindow.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 处理交易状态查询相应反馈
        /// </summary>
        private void dealFmts10041(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_10041 msg = data as FMTS_10041;
            TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.TRADEID);
            if (tradeViewModel.NotNull() && tradeViewModel is TradeViewModel)
            {
                //查到对应的挂单明细ViewModel
                var orderItemViewModel = tradeViewModel.InquiryOrderItemCollection.Where(i => i.TradeId == msg.TRADEID).FirstOrDefault();
                if (orderItemViewModel.NotNull())
                {
                    var ts = msg.TS;
                    var fxFrqViewModel = orderItemViewModel.FrqViewModel;
                    if (!"1".Equals(ts))
                    {
                        fxFrqViewModel.Errcode = msg.ERRCODE;
                        fxFrqViewModel.Errmsg = msg.ERRMSG;

                        //界面提示询价异常
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.TradeViewModel.Product) + msg.REQID + "询价挂单异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        LogHelper.GetSystemLogger().Info(msg.TRADEID + "询价挂单异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        return;
                    }
                    orderItemViewModel.OrderStatus = msg.STATUSNAME;
                    orderItemViewModel.TradeDate = msg.TRADEDATE;
                    orderItemViewModel.ValueDate = msg.VALUEDATE;
                    orderItemViewModel.OcoSide = msg.OCOSIDE;
                    if (msg.ISENDSTATUS == "终态")
                    {
                        //移除挂单交易表格
                        tradeViewModel.InquiryOrderItemCollection.Remove(orderItemViewModel);
                    }
                    //交易表格里操作
                    var inquiryOrderItemViewModel = fxFrqViewModel as FxInquiryOrderViewModel;
                    if (inquiryOrderItemViewModel.NotNull())
                    {
                        inquiryOrderItemViewModel.TradeStatus = msg.STATUS;
                        inquiryOrderItemViewModel.TradeDate = msg.TRADEDATE;
                        inquiryOrderItemViewModel.ValueDate = msg.VALUEDATE;
                        inquiryOrderItemViewModel.OcoSide = msg.OCOSIDE;

                        //界面提示状态变更
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(fxFrqViewModel.TradeViewModel.Product) + msg.TRADEID + "询价挂单交易：" + msg.ACTTYPE + ",状态变更为" + msg.STATUSNAME);

                        if (msg.ISENDSTATUS == "终态")
                        {
                            //关闭窗口
                            if (inquiryOrderItemViewModel.PanelWindow.NotNull())
                            {
                                inquiryOrderItemViewModel.PanelWindow.Close();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 处理交易请求反馈
        /// </summary>
        private void dealFmtsTrdrt(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_TRDRT msg = data as FMTS_TRDRT;
            var ts = msg.TS;
            if (!"1".Equals(ts))
            {
                var tradeId = msg.TRADEID;
                // Only trade ids registered by dealFmtsTrdou are handled. Failures for unknown ids
                // are ignored.
                if (this.tradeidTofxFrqViewModel.ContainsKey(tradeId))
                {
                    FxFrqViewModel fxFrqViewModel = this.tradeidTofxFrqViewModel[tradeId];

                    //交易异常，前端对应界面重置，提示询价异常
                    if (fxFrqViewModel.NotNull())
                    {
                        TradeViewModelBase tradeViewModel = fxFrqViewModel.ParentViewModel.ParentViewModel;

                        //移除询价对应的Item
                        tradeViewModel.RfqItemCollection.Remove(tradeViewModel.RfqItemCollection.Where(item => item.TradeId == tradeId).FirstOrDefault());

                        this.RemoveReqID(tradeId);

                        //界面提示询价异常
                        service.RealData.Show(res["Tip"].ToString(), "询价单号" + tradeId + "询价异常：错误代码" + msg.ErrCode + "  错误信息" + msg.ErrMsg + "  请重新发起询价");
                    }
                }
            }
        }

        /// <summary>
        /// 处理贵金属询价试单提醒反馈
        /// </summary>
        /// <param name="data">超时询价单参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]//线程安全方法
        private void dealFmtsTimou(FMTS_TIMOU data)
        {
            var records = data.PUBLIC.INVALIDRECORDS;
            records.ForEach(record => {
                this.tradeViewModelList.ForEach(tradeViewModel => {
                    //先找界面要显示的单是远期还是掉期的ViewModel
                    var rfqItemViewModel = tradeViewModel.RfqItemCollection.Where(s => s.TradeId == record.TRADEID).FirstOrDefault();
                    if (rfqItemViewModel.NotNull())
                    {
                        tradeViewModel.RfqItemCollection.Remove(rfqItemViewModel);
                        service.RealData.Show(Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), ProdConverterHandler.GetProductName(tradeViewModel.Product) + "询价单" + rfqItemViewModel.TradeId + "超时");
                    }
                    else
                    {
                        var comRfqItemViewModelBase = tradeViewModel.ComRfqItemCollection.Where(s => s.ClientID == record.TRADEID).FirstOrDefault();
                        if (comRfqItemViewModelBase.NotNull())
                        {
                            tradeViewModel.ComRfqItemCollection.Remove(comRfqItemViewModelBase);
                            service.RealData.Show(Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), ProdConverterHandler.GetProductName(tradeViewModel.Product) + "询价单" + record.TRADEID + "超时");
                        }
                        else {
                            var items = tradeViewModel.TerminationItemList.Where(s => s.APPLYSEQ == record.TRADEID).ToList();
                            if (items.NotNull() && items.Count() > 0) {
                                items.Foreach(comTerminationItem => {
                                    tradeViewModel.TerminationItemList.Remove(comTerminationItem);
                                });
                                service.RealData.Show(Application.Current.Resources.MergedDictionaries[0]["Tip"].ToString(), ProdConverterHandler.GetProductName(tradeViewModel.Product) + "询价单" + record.TRADEID + "超时");
                            }
                        }
                    }
                });
            });
        }

        /// <summary>
        /// 处理单腿询价反馈
        /// </summary>
        private void dealFmtsQuoou(object data)
        {
            try
            {
                var res = Application.Current.Resources.MergedDictionaries[0];

                FMTS_QUOOU msg = data as FMTS_QUOOU;
                var tradeId = msg.PUBLIC.TRADEID;
                FxFrqViewModel fxFrqViewModel = GetFrqViewModelById(tradeId);
                if (fxFrqViewModel.NotNull())
                {

                    // An ORDERFLAG other than "1" means the quote was rejected. The row's status
                    // is updated, the row is removed and the trade mapping is released.
                    if (!"1".Equals(msg.PUBLIC.ORDERFLAG))
                    {
                        if (fxFrqViewModel is SwapFrqViewModel)
                        {
                            service.RealData.Show(res["Tip"].ToString(), "询价单号" + tradeId + "询价被拒绝,请重新发起");
                            LogHelper.GetSystemLogger().Info("询价单号" + tradeId + "询价被拒绝,请重新发起");
                        }
                        else if (fxFrqViewModel is ForwardFrqViewModel)
                        {
                            service.RealData.Show(res["Tip"].ToString(), "询价单号" + tradeId + "询价被拒绝,请重新发起");
                            LogHelper.GetSystemLogger().Info("[Forward]询价单号" + tradeId + "询价被拒绝,请重新发起");
                        }
                        else
                        {
                            service.RealData.Show(res["Tip"].ToString(), "询价单号" + tradeId + "询价被拒绝,请重新发起");
                            LogHelper.GetSystemLogger().Info("询价单号" + tradeId + "询价被拒绝,请重新发起");
                        }
                                               

                        fxFrqViewModel.rfqItemSample.OrderStatus = msg.PUBLIC.STATUS;

                        //直接在界面删除该条记录
                        TradeViewModelBase tradeViewModel = fxFrqViewModel.ParentViewModel.ParentViewModel;

                        //移除询价对应的Item
                        tradeViewModel.RfqItemCollection.Remove(tradeViewModel.RfqItemCollection.Where(item => item.TradeId == tradeId).FirstOrDefault());

                        this.RemoveReqID(tradeId);

                        return;
                    }

                    fxFrqViewModel.Price = msg.PUBLIC.PRICE;
                    fxFrqViewModel.PriceTimeout = msg.PUBLIC.PRICETIMEOUT;
                    fxFrqViewModel.IsBuySubmitEnable = true;
                    fxFrqViewModel.IsBuyRejectEnable = true;
                    fxFrqViewModel.TimeOutThread();
                    fxFrqViewModel.OrderStatus = msg.PUBLIC.STATUS;
                    fxFrqViewModel.rfqItemSample.OrderStatus = msg.PUBLIC.STATUS;
                    fxFrqViewModel.rfqItemSample.Price = msg.PUBLIC.PRICE;

                    fxFrqViewModel.rfqItemSample.Flash = true;

                    // A swap quote carries a second price for the far leg. That price goes to both
                    // the view model and the list item.
                    if (fxFrqViewModel is SwapFrqViewModel)
                    {
                        var swapFrqViewModel = (SwapFrqViewModel)fxFrqViewModel;
                        swapFrqViewModel.Price2 = msg.PUBLIC.PRICE2;

                        ((SwapRfqItem)swapFrqViewModel.rfqItemSample).Price2 = msg.PUBLIC.PRICE2;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.GetExceptionLogger().Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// 处理授权报文返回
        /// </summary>
        private void dealFmtsAgrou(object data)
        {
            try
            {
                var res = Application.Current.Resources.MergedDictionaries[0];
                string tradeId=string.Empty, ts=string.Empty, productName=string.Empty;
                FMTS_AGROU msg = data as FMTS_AGROU;

                tradeId=msg.PUBLIC.TRADEID;
                FxFrqViewModel fxFrqViewModel = this.tradeidTofxFrqViewModel.ContainsKey(tradeId) ? this.tradeidTofxFrqViewModel[tradeId] : null;
                ts=msg.PUBLIC.TS;

                var tradeViewModel = ReqToTradeViewModel.Where(s => s.Key == tradeId).FirstOrDefault().Value;
                //授权标识
                if (this.tradeidTofxFrqViewModel.ContainsKey(tradeId))
                {
                    if (fxFrqViewModel!=null)
                    {
                        fxFrqViewModel.ExcessQuoteFlag = msg.PUBLIC.FLAG;
                        fxFrqViewModel.ExcessQuoteFlagMsg = msg.PUBLIC.FLAGMSG;
                    }


                    // FLAG "1" means the quote exceeds a limit and needs authorisation. The auth
                    // controls are shown and AuthEvent is published.
                    if ("1".Equals(msg.PUBLIC.FLAG))
                    {
                        fxFrqViewModel.AuthVisibility = Visibility.Visible;
                        fxFrqViewModel.IsAuthEnable=true;
                        fxFrqViewModel.IsBuyRejectEnable=true;

                        productName = ProdConverterHandler.GetProductName(fxFrqViewModel.ParentViewModel.ParentViewModel.PlugInInfoModel.Product);
                        service.RealData.Show(res["Tip"].ToString(), productName + "询价单号" + tradeId + "需要进行授权：" + msg.PUBLIC.FLAGMSG);
                        LogHelper.GetSystemLogger().Info(productName + "询价单号" + tradeId + "需要进行授权：" + msg.PUBLIC.FLAGMSG);
                        TradeViewModelArgs eventArgs = new TradeViewModelArgs()
                        {
                            TradeId = tradeId,
                            TradeViewModel = tradeViewModel
                        };
                        EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
                    }
                }
                // When no authorisation is needed and TS is not "-1", only the list row's status
                // is refreshed.
                if ("1"!=msg.PUBLIC.FLAG&&"-1"!=msg.PUBLIC.TS) {
                    var removeDilverly = tradeViewModel.RfqItemCollection.Where(dilverly=>dilverly.TradeId==tradeId).FirstOrDefault();
                    removeDilverly.OrderStatus=msg.PUBLIC.STATUS;
                }
            }
            catch (Exception ex)
            {
                LogHelper.GetExceptionLogger().Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// 处理二级授权报文返回
        /// </summary>
        private void dealFmtsAutou(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_AUTOU msg = data as FMTS_AUTOU;
            // Messages with PRODID "222" or "223" go to the commodity forward or swap view model.
            // All other messages follow the FX quote path.
            if (msg.PUBLIC.PRODID == "222" || msg.PUBLIC.PRODID == "223") {
                IComTradeViewModel viewModel = GetTradeViewModelById(msg.PUBLIC.REQID) as IComTradeViewModel;
                viewModel.GetAuthReturn(data as FMTS_AUTOU);
            } else {
                string tradeId = msg.PUBLIC.TRADEID;
                FxFrqViewModel fxFrqViewModel = this.GetFrqViewModelById(tradeId);

                var ts = msg.PUBLIC.TS;
                if (fxFrqViewModel.NotNull())
                {
                    // A failed authorisation shows the auth controls again so the user can retry.
                    // A success hides them.
                    if (!"1".Equals(ts))
                    {
                        fxFrqViewModel.Errcode = msg.PUBLIC.ERRCODE;
                        fxFrqViewModel.Errmsg = msg.PUBLIC.ERRMSG;
                        fxFrqViewModel.AuthVisibility = Visibility.Visible;
                        fxFrqViewModel.IsAuthEnable = true;
                        fxFrqViewModel.IsBuyRejectEnable = true;

                        var product = ProdConverterHandler.GetProductName(fxFrqViewModel.ParentViewModel.ParentViewModel.Product);
                        var tip = product + "询价单号" + tradeId + "授权失败：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG;
                        service.RealData.Show(res["Tip"].ToString(), tip);
                        LogHelper.GetSystemLogger().Info(tip);
                        return;
                    }
                    fxFrqViewModel.AuthVisibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 处理询价被拒绝报文返回
        /// </summary>
        private void dealFmtsAgrrt(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_AGRRT msg = data as FMTS_AGRRT;
            string tradeId = msg.FMTSTRADE_ID;
            FxFrqViewModel fxFrqViewModel = this.GetFrqViewModelById(tradeId);
            //这是由于在操作过程中，由于位置移动导致表格ViewModel销毁的操作，因此需要做null判断
            if (fxFrqViewModel.NotNull())
            {
                // The quote row's thread is stopped before TS is checked, so both rejection and
                // fill end it.
                fxFrqViewModel.StopThread();

                var ts = msg.TS;

                //根据reqId，查对应的TradeViewModelBase
                TradeViewModelBase tradeViewModel = ReqToTradeViewModel.Where(s => s.Key == tradeId).FirstOrDefault().Value;
                if (tradeViewModel.NotNull())
                {
                    if (!"1".Equals(ts))
                    {

                        tradeViewModel.RfqItemCollection.Remove(tradeViewModel.RfqItemCollection.Where(item => item.TradeId == tradeId).FirstOrDefault());

                        fxFrqViewModel.Errcode = msg.ERRCODE;
                        fxFrqViewModel.Errmsg = msg.ERRMSG;
                        var productName = ProdConverterHandler.GetProductName(tradeViewModel.Product);
                        service.RealData.Show(res["Tip"].ToString(), productName + "询价单号" + tradeId + "获取成交明细异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        LogHelper.GetSystemLogger().Info(productName + "询价单号" + tradeId + "获取成交明细异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        return;
                    }
                    else
                    {
                        // On success, the row is removed and a fill summary is shown only if the
                        // trade id is still registered.
                        if (this.tradeidTofxFrqViewModel.ContainsKey(tradeId))
                        {
                            //确保是真正的有效数据，才移除
                            this.RemoveReqID(tradeId);
                            
                            RfqItem rfqItemSample = tradeViewModel.RfqItemCollection.Where(item => item.TradeId == tradeId).FirstOrDefault();
                            if (rfqItemSample.NotNull())
                            {
                                tradeViewModel.RfqItemCollection.Remove(rfqItemSample);
                                
                                var productName = ProdConverterHandler.GetProductName(tradeViewModel.Product);
                                var tip = "";
                                // A swap summary lists near and far direction, price and tenor.
                                // The other summary lists a single leg.
                                if (rfqItemSample is SwapRfqItem)
                                {
                                    tip = string.Format(productName + "询价单号{0}：币种对{1},交易币种{2},近端买卖方向{3},金额{4},近端价格{5},近端期限{6},远端买卖方向{7},远端价格{8},远端期限{9},该笔询价已成交",
                                                tradeId, rfqItemSample.CcyPair, rfqItemSample.DealCurrency, rfqItemSample.TradeDirection,
                                                rfqItemSample.Volumn, rfqItemSample.Price, rfqItemSample.Tenor,
                                                ((SwapRfqItem)rfqItemSample).TradeDirection2, ((SwapRfqItem)rfqItemSample).Price2, ((SwapRfqItem)rfqItemSample).Tenor2);
                                }
                                else
                                {
                                    tip = string.Format(productName + "询价单号{0}：币种对{1} 交易币种{2} 买卖方向{3} 金额{4} 价格{5} 期限{6} 该笔询价已成交",
                                                tradeId, rfqItemSample.CcyPair, rfqItemSample.DealCurrency, rfqItemSample.TradeDirection,
                                                rfqItemSample.Volumn, rfqItemSample.Price, rfqItemSample.Tenor);
                                }

                                service.RealData.Show(res["Tip"].ToString(), tip);
                                LogHelper.GetSystemLogger().Info(tip);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 操作完成返回
        /// </summary>
        private void dealFmtsOqrou(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_OQROU msg = data as FMTS_OQROU;
            TradeViewModelBase tradeViewModel= GetTradeViewModelById(msg.PUBLIC.REQID);
            // The previous results are cleared first, so an empty reply leaves an empty list along
            // with the tip.
            tradeViewModel.RfqResultCollection.Clear();

            var resultCount=msg.PRIVATE.ORDERRECORDS.Count;
            if (!(resultCount>0)) {
                service.RealData.Show(res["Tip"].ToString(), "无该查找范围内的询价单");
            }
            else {
                msg.PRIVATE.ORDERRECORDS.ForEach(eachOrder => {
                    RfqItem rfqItem;
                    // The item type follows the screen: swap rows, forward rows, or plain rows.
                    if (tradeViewModel is GFMMSwapTrade.SwapTradeViewModel)
                    {
                        rfqItem = new GFMMSwapTrade.SwapRfqItem();
                    }
                    else if (tradeViewModel is GFMMForwardTrade.ForwardTradeViewModel)
                    {
                        rfqItem = new GFMMForwardTrade.ForwardRfqItem();
                    }
                    else
                    {
                        rfqItem = new RfqItem();
                    }
                    //生成rfqItem
                    rfqItem.init(eachOrder);
                    tradeViewModel.RfqResultCollection.Add(rfqItem);

                });
                RemoveReqID(msg.PUBLIC.REQID);
            }
        }

        /// <summary>
        /// 处理交易查询反馈
        /// </summary>
        private void dealFmtsTqrou(object data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            FMTS_TQROU msg = data as FMTS_TQROU;
            TradeViewModelBase tradeViewModel= GetTradeViewModelById(msg.PUBLIC.REQID);
            if (tradeViewModel.NotNull())
            {
                // TS "1" and "0" both fill the deal list, and "0" also shows the server message.
                // Any other value stops before the list is cleared.
                if (!"1".Equals(msg.PUBLIC.TS) && !"0".Equals(msg.PUBLIC.TS)) {
                    var productName = ProdConverterHandler.GetProductName(tradeViewModel.Product);
                    service.RealData.Show(res["Tip"].ToString(), productName + "交易单查询失败，错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
                    LogHelper.GetSystemLogger().Info(productName + "交易单查询失败，错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG);
                    return;
                }
                if ("0".Equals(msg.PUBLIC.TS)) {
                    var productName = ProdConverterHandler.GetProductName(tradeViewModel.Product);
                    service.RealData.Show(res["Tip"].ToString(), productName + "交易单查询结果：" + msg.PUBLIC.ERRMSG);
                }
                tradeViewModel.DealItemCollection.Clear();

                var resultCount=msg.PRIVATE.TRADERECORDS.Count;
                if (!(resultCount>0)) {
                    service.RealData.Show(res["Tip"].ToString(),"无该查找范围内的成交明细单");
                }
                else {
                    // The request mapping is released only when records arrive. An empty reply
                    // leaves it in place.
                    RemoveReqID(msg.PUBLIC.REQID);
                    msg.PRIVATE.TRADERECORDS.ForEach(eachOrder => {
                        DealItem dealItem = new DealItem();
                        dealItem.init(eachOrder);
                        if (!tradeViewModel.DealItemCollection.Contains(dealItem))
                            tradeViewModel.DealItemCollection.Add(dealItem);
                    });
                }
            }
        }

        /// <summary>
        /// 处理交易明细分页查询返回：交给发出查询的界面的TradeQueryViewModel
        /// </summary>
        private void dealFmts10019Res(FMTS_10019_RES msg)
        {
            TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.REQID);
            if (tradeViewModel.NotNull())
            {
                RemoveReqID(msg.REQID);
                tradeViewModel.TradeQueryViewModel.GetQueryResult(msg);
            }
        }

        /// <summary>
        /// 处理保价询价返回
        /// </summary>
        /// <param name="msg">保价询价返回参数</param>
        private void dealFmtsSubou(FMTS_SUBOU msg)
        {
            FIQuoteCardSingleItemViewModelBase itemViewModel = GetSingleItemById(msg.REQID);
            if (itemViewModel.NotNull())
            {
                itemViewModel.GetSubou(msg);
            }
        }

        /// <summary>
        /// 处理保价价格推送
        /// </summary>
        /// <param name="quopo">保价价格参数</param>
        private void dealFmtsQuopo(FMTS_QUOPO quopo)
        {
            FIQuoteCardSingleItemViewModelBase itemViewModel = GetSingleItemById(quopo.REQID);
            if (itemViewModel.NotNull())
            {
                itemViewModel.RefreshPrice(quopo);
            }
        }

        /// <summary>
        /// 处理成交请求返回
        /// </summary>
        /// <param name="cliou">成交请求返回参数</param>
        private void dealFmtsCliou(FMTS_CLIOU cliou)
        {
            FIQuoteCardSingleItemViewModelBase itemViewModel = GetSingleItemById(cliou.REQID);
            if (itemViewModel.NotNull())
            {
                itemViewModel.QuoteTradeSwitch(cliou);
            }
            // The single-item mapping is removed even when no item matched, so a reply for an
            // unknown REQID still releases it.
            RemoveSingleItemReq(cliou.REQID);
        }

        /// <summary>
        /// 处理成交返回
        /// </summary>
        /// <param name="cagou">成交返回参数</param>
        private void dealFmtsCagou(FMTS_CAGOU cagou)
        {
            FIQuoteCardSingleItemViewModelBase itemViewModel = GetSingleItemById(cagou.REQID);
            if (itemViewModel.NotNull())
            {
                itemViewModel.Deal(cagou);
            }
            RemoveSingleItemReq(cagou.REQID);
        }

        /// <summary>
        /// 处理询价挂单查询返回报文
        /// </summary>
        /// <param name="data">询价挂单查询返回参数</param>
        private void dealFmts10051(FMTS_10051 data)
        {
            FMTS_10051 msg = data;
            TradeViewModel tradeViewModel = GetTradeViewModelById(msg.PUBLIC.REQID) as TradeViewModel;
            tradeViewModel.GetQueryResult<FMTS_10051>(msg);
        }

        /// <summary>
        /// 处理询价挂单授权/复核返回报文
        /// </summary>
        /// <param name="data">授权/复核返回参数</param>
        private void dealFmts10091(GalvaTix.DalveVel.Infrastructure.Communication.Trade.FMTS_90011 data)
        {
            var res = Application.Current.Resources.MergedDictionaries[0];

            var msg = data;
            // The owner is found in this order: the multi-leg quote card by REQID, then the
            // inquiry order by TRADEID, then the trade view model by REQID and finally by TRADEID.
            FIQuoteCardMultiItemViewModelBase itemViewModel = this.ReqToMultiItemViewModel.Where(s => s.Key == msg.REQID).FirstOrDefault().Value;
            FxInquiryOrderViewModel inquiryOrderViewModel = this.TradeidTofxInquiryOrderViewModel.Where(s => s.Key == msg.TRADEID).FirstOrDefault().Value;
            if (itemViewModel.NotNull())
            {
                //查到对应的询价表格ViewModel
                var fxFrqViewModel = (FxInquiryOrderViewModel)itemViewModel.FxFrqViewModelCollection.Where(single => single.QuoteReqId == msg.REQID).FirstOrDefault();
                if (!"1".Equals(msg.TS))
                {
                    this.NotifyInquiryOrderAuthError(res, fxFrqViewModel, msg);
                }
            }
            else if (inquiryOrderViewModel.NotNull())
            {
                if (!"1".Equals(msg.TS))
                {
                    this.NotifyInquiryOrderAuthError(res, inquiryOrderViewModel, msg);
                }
            }
            else
            {
                TradeViewModelBase tradeViewModel = GetTradeViewModelById(msg.REQID);
                if (tradeViewModel.IsNull())
                {
                    tradeViewModel = GetTradeViewModelById(msg.TRADEID);
                }
                if (tradeViewModel.NotNull() && tradeViewModel is ComForwardTrade.ComForwardTradeViewModel)
                {
                    var comRfqItemViewModel = tradeViewModel.ComRfqOrderItemCollection.Where(i => i.TradeID == msg.TRADEID).FirstOrDefault();
                    // Any TS other than "1" records REQID, TRADEID and the server's FLAG on the
                    // order window and publishes AuthEvent. On success, the window is only hidden.
                    if (!"1".Equals(msg.TS))
                    {
                        service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(tradeViewModel.Product) + msg.TRADEID + "授权/复核异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        LogHelper.GetSystemLogger().Info(msg.TRADEID + "授权/复核异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
                        TradeDataManager tdMgr = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                        if (comRfqItemViewModel.NotNull() && comRfqItemViewModel.ComRfqViewModel.NotNull())
                        {
                            var orderViewModel = (ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel);
                            tdMgr.TradeidToComForwardOrderViewModel[msg.TRADEID] = orderViewModel;
                            orderViewModel.ReqID = msg.REQID;
                            orderViewModel.TradeID = msg.TRADEID;
                            orderViewModel.AuthFlag = msg.FLAG;
                        }
                        //发布事件
                        TradeViewModelArgs eventArgs = new TradeViewModelArgs()
                        {
                            TradeId = msg.TRADEID,
                            TradeViewModel = tradeViewModel
                        };
                        EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
                    }
                    else
                    {
                        if (comRfqItemViewModel.NotNull() && comRfqItemViewModel.ComRfqViewModel.NotNull())
                        {
                            ((ComForwardOrderViewModel)(comRfqItemViewModel.ComRfqViewModel)).RfqWindow.Hide();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 提示询价挂单授权/复核异常并发布授权事件
        /// </summary>
        /// <param name="res">资源字典</param>
        /// <param name="viewModel">询价挂单ViewModel</param>
        /// <param name="msg">授权/复核返回参数</param>
        private void NotifyInquiryOrderAuthError(ResourceDictionary res, FxInquiryOrderViewModel viewModel, GalvaTix.DalveVel.Infrastructure.Communication.Trade.FMTS_90011 msg)
        {
            service.RealData.Show(res["Tip"].ToString(), ProdConverterHandler.GetProductName(viewModel.TradeViewModel.Product) + msg.REQID + "授权/复核异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
            LogHelper.GetSystemLogger().Info(msg.REQID + "授权/复核异常：错误代码" + msg.ERRCODE + "错误信息" + msg.ERRMSG);
            TradeDataManager tdMgr = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
            // The view model is registered under TRADEID so that later authorisation replies can
            // reach it.
            tdMgr.TradeidTofxInquiryOrderViewModel[msg.TRADEID] = viewModel;
            viewModel.ReqID = msg.REQID;
            viewModel.TradeId = msg.TRADEID;
            viewModel.AuthFlag = msg.FLAG;

            //发布事件
            var tradeViewModel = GetTradeViewModelById(msg.REQID) as TradeViewModel;
            TradeViewModelArgs eventArgs = new TradeViewModelArgs()
            {
                TradeId = msg.TRADEID,
                TradeViewModel = tradeViewModel
            };
            EventAggregator.Instance.GetEvent<AuthEvent>().Publish(eventArgs);
        }

        /// <summary>
        /// 新增/保存请求响应关系表
        /// </summary>
        public virtual void SaveReqID(string reqID, TradeViewModelBase tradeViewModel)
        {
            lock (lockDicObj)
            {
                // The first view model saved for a reqID wins. Later saves under the same key are
                // silently ignored.
                if (!this.ReqToTradeViewModel.ContainsKey(reqID))
                {
                    this.ReqToTradeViewModel.Add(reqID, tradeViewModel);
                }
            }
        }
             
        /// <summary>
        /// 新增/保存请求响应关系表，包含多腿
        /// </summary>
        public virtual void SaveMutilViewModelReq(string reqID, FIQuoteCardMultiItemViewModelBase itemViewModel)
        {
            lock (lockDicObj)
            {
                //单腿不在里面保存且不为空
                if(reqID.NotNullAndEmpty() && !this.ReqToMultiItemViewModel.ContainsKey(reqID))
                    {
                    this.ReqToMultiItemViewModel.Add(reqID, itemViewModel);
                }
            }
        }
        /// <summary>
        /// 保存tradeId-ViewModel关系表
        /// </summary>
        public void SaveFrqReqID(string reqID, FxFrqViewModel frqViewModel)
        {
            lock (lockFrqDic)
            {
                if (!this.TradeidTofxFrqViewModel.ContainsKey(reqID))
                {
                    this.TradeidTofxFrqViewModel.Add(reqID, frqViewModel);
                }
            }
        }

        /// <summary>
        /// 保存tradeId-数据关系表
        /// </summary>
        public void SaveRfqItemReqID(string reqID, RfqItemBase rfqItem)
        {
            lock (lockFrqDic)
            {
                if (!this.TradeidToRfqItem.ContainsKey(reqID))
                {
                    this.TradeidToRfqItem.Add(reqID, rfqItem);
                }
            }
        }

        /// <summary>
        /// 移除请求-多腿ViewModel关系表
        /// </summary>
        public virtual void RemoveMutilViewModelReq(string reqID, FIQuoteCardMultiItemViewModelBase itemViewModel)
        {
            if (reqID.NotNullAndEmpty() && this.ReqToMultiItemViewModel.ContainsKey(reqID))
            {
                lock (lockDicObj)
                {
                    this.ReqToMultiItemViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 移除请求-交易ViewModel关系表
        /// </summary>
        public virtual void RemoveReqID(string reqID)
        {
            // A null or empty reqID is ignored, as is one that is not mapped, so this can be
            // called repeatedly for the same request.
            if (reqID.NotNullAndEmpty() && this.ReqToTradeViewModel.ContainsKey(reqID))
            {
                lock (lockDicObj)
                {
                    this.ReqToTradeViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 移除请求-多腿ViewModel关系表
        /// </summary>
        public virtual void RemoveMutilViewModelReq(string reqID)
        {
            if (reqID.NotNullAndEmpty() && this.ReqToMultiItemViewModel.ContainsKey(reqID))
            {
                lock (lockDicObj)
                {
                    this.ReqToMultiItemViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 移除请求-报价交易Item关系表
        /// </summary>
        public virtual void RemoveFrqReq(string reqID)
        {
            if (reqID.NotNullAndEmpty() && this.TradeidTofxFrqViewModel.ContainsKey(reqID))
            {
                lock (lockFrqDic)
                {
                    this.TradeidTofxFrqViewModel.Remove(reqID);
                }
            }
        }

        /// <summary>
        /// 根据reqId获取交易ViewModel基类
        /// </summary>
        /// <param name="reqId">请求Id</param>
        public TradeViewModelBase GetTradeViewModelById(string reqId)
        {
            // A missing key gives the default KeyValuePair, whose Value is null. Callers get null
            // instead of a KeyNotFoundException and must check for it.
            var viewModel = this.ReqToTradeViewModel.Where(s => s.Key == reqId).FirstOrDefault();
            return viewModel.Value;
        }

        /// <summary>
        /// 根据reqID获取FX_FRQ的ViewModel
        /// </summary>
        /// <param name="reqID">请求Id</param>
        public FxFrqViewModel GetFrqViewModelById(string reqID)
        {
            FxFrqViewModel viewModel = this.TradeidTofxFrqViewModel.Where(s => s.Key == reqID).FirstOrDefault().Value;
            return viewModel;
        }

        /// <summary>
        /// 保存瞬时卡请求与ItemViewModel的映射关系
        /// </summary>
        public virtual void SaveSingleItemReq(string reqID, FIQuoteCardSingleItemViewModelBase itemViewModel)
        {
            lock (lockItemObj)
            {

                // A null or empty reqID is never stored. A duplicate key keeps the first item.
                if (reqID.NotNullAndEmpty() && !this.ReqToSingleItemViewModel.ContainsKey(reqID))
                {
                    this.ReqToSingleItemViewModel.Add(reqID, itemViewModel);
                }
            }
        }

        public FIQuoteCardSingleItemViewModelBase GetSingleItemById(string reqId)
        {
            var singleItem = ReqToSingleItemViewModel.Where(s => s.Key == reqId).FirstOrDefault();
            return singleItem.Value;
        }

        /// <summary>
        /// 移除瞬时卡请求与ItemViewModel的映射关系
        /// </summary>
        public virtual void RemoveSingleItemReq(string reqID)
        {
            if (reqID.NotNullAndEmpty() && this.ReqToSingleItemViewModel.ContainsKey(reqID))
            {
                lock (lockItemObj)
                {
                    this.ReqToSingleItemViewModel.Remove(reqID);
                    LogHelper.GetDebugLogger().Info("删除订阅关系" + reqID);
                }
            }
        }
    #endregion
    }
}
