/*
 * Serves as a base trading view model that turns parameter and server messages into UI state.
 * InitParam fills the product and counterparty lists. RfqBindData and OrderBindData each bind a
 * window to a new child view model that receives those lists, and register that view model in
 * ComForwardWinCollection. Price, timeout, authorization-request and authorization-result messages
 * are matched to an entry of ComRfqItemCollection, by ClientID against REQID or by TradeID, and
 * update that entry or its view model. The Show methods bring back the window reached through a
 * selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Practices.MVVM;
using System.Collections.ObjectModel;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;

using System.Windows;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;


using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using System.Windows.Controls;

using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;




using System.Windows.Interop;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.Framework.Core.Events;





namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 即期基类
    /// </summary>
    public class ComTradeViewModelBase : TradeViewModel
    {
        
        /// <summary>
        /// 询价明细中被选中的行
        /// </summary>
        private ComRfqItemBase selectedRfqItemQuery;

        /// <summary>
        /// 价格选中项展期解除列表中被选中的行
        /// </summary>
        public ComForwardRfqTerminationItem selectedTerminationItem;

        /// <summary>
        /// 订单列表中被选中的行
        /// </summary>
        private ComRfqItemBase selectedRfqOrderItem;

        /// <summary>
        /// 当前交易最大可交易量
        /// </summary>
        private int maxCount;

        /// <summary>
        /// 交易产品集合
        /// </summary>
        public ObservableCollection<Commodity> totalProductList = new ObservableCollection<Commodity>();

        /// <summary>
        /// 交易产品集合
        /// </summary>
        private ObservableCollection<Commodity> productList = new ObservableCollection<Commodity>();

        /// <summary>
        /// 询价产品集合
        /// </summary>
        private ObservableCollection<Commodity> rfqProductList = new ObservableCollection<Commodity>();

        /// <summary>
        /// 交易对手列表，可新增交易对手
        /// </summary>
        public ObservableCollection<string> targetList = new ObservableCollection<string>();

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComTradeViewModelBase()
        { }
        #endregion

        #region 属性
        /// <summary>
        /// 交易产品集合
        /// </summary>
        public ObservableCollection<Commodity> TotalProductList
        {
            get { return this.totalProductList; }
            set
            {
                // Reference comparison: assigning a different collection raises TotalProductList,
                // while Clear and Add on the current instance notify only through the
                // ObservableCollection itself.
                if (value != this.totalProductList)
                {
                    this.totalProductList = value;
                    this.OnPropertyChanged("TotalProductList");
                }
            }
        }

        /// <summary>
        /// 交易产品集合
        /// </summary>
        public ObservableCollection<Commodity> ProductList
        {
            get { return this.productList; }
            set
            {
                if (value != this.productList)
                {
                    this.productList = value;
                    this.OnPropertyChanged("ProductList");
                }
            }
        }

        /// <summary>
        /// 询价产品集合
        /// </summary>
        public ObservableCollection<Commodity> RfqProductList
        {
            get { return this.rfqProductList; }
            set
            {
                if (value != this.rfqProductList)
                {
                    this.rfqProductList = value;
                    this.OnPropertyChanged("RfqProductList");
                }
            }
        }

        public ComRfqItemBase SelectedRfqItemQuery
        {
            get { return this.selectedRfqItemQuery; }
            set
            {
                if (value != this.selectedRfqItemQuery)
                {
                    this.selectedRfqItemQuery = value;
                    this.OnPropertyChanged("SelectedRfqItemQuery");
                }
            }
        }

        /// <summary>
        /// 交易对手列表，可新增交易对手
        /// </summary>
        public ObservableCollection<string> TargetList
        {
            get { return this.targetList; }
            set
            {
                if (value != this.targetList)
                {
                    this.targetList = value;
                    this.OnPropertyChanged("TargetList");
                }
            }
        }

        /// <summary>
        /// 价格选中项
        /// </summary>
        public ComForwardRfqTerminationItem SelectedTerminationItem
        {
            get { return this.selectedTerminationItem; }
            set
            {
                if (value != this.selectedTerminationItem)
                {
                    this.selectedTerminationItem = value;
                    this.OnPropertyChanged("SelectedTerminationItem");
                }
            }
        }

        /// <summary>
        /// 订单列表中被选中的行
        /// </summary>
        public ComRfqItemBase SelectedRfqOrderItem
        {
            get { return this.selectedRfqOrderItem; }
            set
            {
                if (value != this.selectedRfqOrderItem)
                {
                    this.selectedRfqOrderItem = value;
                    this.OnPropertyChanged("SelectedRfqOrderItem");
                }
            }
        }

        /// <summary>
        /// 可交易的最大数量
        /// 超过该最大值将不能报价和询价
        /// </summary>
        public int MaxCount
        {
            get { return this.maxCount; }
            // MaxCount raises no PropertyChanged, so a bound control keeps showing the old value
            // after assignment until it reads the property again.
            set { this.maxCount = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化参数：交易对手与产品列表
        /// </summary>
        /// <param name="Parameter">返回参数信息</param>
        public virtual void InitParam(FMTS_PAROU Parameter)
        {
            TotalProductList.Clear();
            // PRODUCTNAMES and TARGETS must be non-null; each call rebuilds both lists, which the
            // RFQ windows and search objects are given.
            Parameter.PAROU_PRIVATE.PRODUCTNAMES.ForEach(product =>
            {
                // Each Commodity pairs a product's NAME with its TARGET, in message order, and
                // duplicates are kept as they arrive.
                TotalProductList.Add(new Commodity(product.NAME, product.TARGET));
            });

            TargetList.Clear();
            Parameter.PAROU_PRIVATE.TARGETS.ForEach(target =>
            {
                // Only the NAME of each target is kept in TargetList.
                TargetList.Add(target.NAME);
            });
        }

        /// <summary>
        /// 绑定询价界面
        /// </summary>
        /// <param name="window">询价窗体</param>
        public virtual void RfqBindData(Window window)
        {
            // The new view model receives the current targetList and totalProductList instances,
            // this view model's Product and QuoteDs, and this instance as its parent.
            var RfqWindowViewModel = new ComForwardRfqViewModel(targetList, totalProductList, Product, QuoteDs, this as ComTradeViewModelBase);
            window.DataContext = RfqWindowViewModel;
            // Storing the window on the view model lets ShowRfqWindow reach it later through the
            // item's ComRfqViewModel.RfqWindow.
            RfqWindowViewModel.RfqWindow = window;
            // 加入到实例集合
            ComForwardWinCollection.Add(RfqWindowViewModel);
        }

        /// <summary>
        /// 绑定下单界面
        /// </summary>
        /// <param name="window"></param>
        public virtual void OrderBindData(Window window)
        {
            // This is the same wiring as RfqBindData, but with ComForwardOrderViewModel.
            // ShowRfqOrderWindow later reaches the window through
            // SelectedRfqOrderItem.ComRfqViewModel.RfqWindow.
            var RfqWindowViewModel = new ComForwardOrderViewModel(targetList, totalProductList, Product, QuoteDs, this as ComTradeViewModelBase);
            window.DataContext = RfqWindowViewModel;
            RfqWindowViewModel.RfqWindow = window;
            // 加入到实例集合
            ComForwardWinCollection.Add(RfqWindowViewModel);
        }

        /// <summary>
        /// 获取询价后的价格信息
        /// </summary>
        /// <param name="msg">询价后返回信息</param>
        public override void GetRfqPrice(FMTS_CRFDT msg)
        {           
            // The first entry whose ClientID equals the message's REQID wins. A quote for a
            // request with no entry, for example one already removed by PriceTimeOut, is dropped
            // with no effect.
            var item = ComRfqItemCollection.Where(ps => ps.ClientID == msg.REQID).FirstOrDefault();
            if (item.NotNull())
            {

                item.Price = msg.RATE;
                item.ComRfqViewModel.GetPrice(msg);
                // The TradeID recorded here is the key GetAuthReturn later matches on.
                // ShowRfqWindow clears the Flash highlight again when the row's window is opened.
                item.TradeID = msg.TRADEID;
                // 通過設置實例的某個字段來改變樣式
                item.Flash = true;               
            }
        }


        /// <summary>
        /// Empty hook: a derived class overrides it to handle an order return message, and without
        /// an override the message is ignored.
        /// </summary>
        public virtual void GetRfqOrderRetrun(FMTS_CODOU msg)
        { }

        /// <summary>
        /// 触发询价超时任务
        /// </summary>
        /// <param name="ClientID"></param>
        public void PriceTimeOut(string ClientID)
        {
            // If no entry matches, for example because it was already removed, nothing is removed,
            // but the timeout notice below is still shown.
            var rfq = ComRfqItemCollection.Where(item => item.ClientID == ClientID).FirstOrDefault();
            if (rfq.NotNull())
            {
                ComRfqItemCollection.Remove(rfq);
            }
            string productCode = ProdConverterHandler.GetProductName(Product);
            // The Tip title comes from the first merged dictionary, so this throws if there are no
            // merged dictionaries or that dictionary has no "Tip" entry.
            ResourceDictionary rs = Application.Current.Resources.MergedDictionaries[0];
            service.RealData.Show(rs["Tip"].ToString(), productCode + "询价单号" + ClientID + "询价超时请重新发起询价");


        }

        /// <summary>
        /// 显示询价界面
        /// </summary>
        public void ShowRfqWindow()
        {
            // This needs a selected item whose view model holds a window; a null anywhere in that
            // chain throws before anything is shown.
            Window window = this.SelectedRfqItem.ComRfqViewModel.RfqWindow;
            this.SelectedRfqItem.Flash = false;
            if (!window.IsActive)
            {
                // A Hidden window is added back to ComForwardWinCollection before it is shown,
                // matching the registration RfqBindData does on first binding. Show makes the
                // window visible and Activate brings it forward; an already active window only
                // gets Activate.
                if (window.Visibility == Visibility.Hidden)
                {
                    ComForwardWinCollection.Add(this.SelectedRfqItem.ComRfqViewModel);
                }
                window.Show();
                window.Activate();
            }
            else
            {
                window.Activate();
            }
        }

        /// <summary>
        /// 显示预约界面
        /// </summary>
        public void ShowRfqOrderWindow()
        {
            Window window = this.SelectedRfqOrderItem.ComRfqViewModel.RfqWindow;
            if (!window.IsActive)
            {
                if (window.Visibility == Visibility.Hidden)
                {
                    ComForwardWinCollection.Add(this.SelectedRfqOrderItem.ComRfqViewModel);
                }
                window.Show();
                window.Activate();
            }
            else
            {
                window.Activate();
            }
        }

        /// <summary>
        /// 显示展期界面
        /// </summary>
        public void ShowTerminationindow()
        {
            // Unlike the RFQ and order windows, the termination window is shown without being
            // added to ComForwardWinCollection.
            Window window = this.SelectedTerminationItem.ComTerminationViewModel.TerminationWindow;
            if (!window.IsActive)
            {
                window.Show();
                window.Activate();
            }
            else
            {
                window.Activate();
            }
        }

        #region 获取授权

        /// <summary>
        /// 授权处理
        /// </summary>
        /// <param name="msg">待处理消息</param>
        public void DoAuth(FMTS_CODOU msg)
        {
            // Lookup uses ClientID against REQID, as in GetRfqPrice. An unmatched message changes
            // nothing, logs nothing and publishes no event.
            ComRfqItemBase item = ComRfqItemCollection.Where(qi => qi.ClientID == msg.REQID).FirstOrDefault();
            if (item.NotNull())
            {   
                //将界面中授权按钮开放，在询价单的行情界面有授权提示
                ComRfqViewModelBase comRfqViewModel = item.ComRfqViewModel;
                // The auth controls are turned on and the deal button off, with reject still
                // allowed, so while waiting the trade can only be authorized or rejected.
                comRfqViewModel.AuthVisibility = Visibility.Visible;
                comRfqViewModel.IsAuthEnable = true;
                comRfqViewModel.IsBtnDealEnable = false;
                comRfqViewModel.IsBtnRejectEnable = true;

                string pro = ProdConverterHandler.GetProductName(this.Product);
                string Suspect = pro + "询价单号" + comRfqViewModel.TradeID + "需要进行授权：" + msg.FLAGMSG;
                // Here Tip is resolved through Application.Current.Resources, whose lookup also
                // searches the merged dictionaries.
                service.RealData.Show(Application.Current.Resources["Tip"].ToString(), Suspect);
                LogHelper.GetSystemLogger().Info(Suspect);
    
                // The event carries the view model's TradeID together with this instance, so a
                // subscriber can route its answer back here.
                var tradeViewModelArgs = new TradeViewModelArgs() { TradeId = comRfqViewModel.TradeID, TradeViewModel = this };
                //此处需要进行授权后发送获利反馈
                EventAggregator.Instance.GetEvent<AuthEvent>().Publish(tradeViewModelArgs);
            }
        }

        /// <summary>
        /// 授权获取
        /// </summary>
        /// <param name="msg">待处理消息</param>
        public void GetAuthReturn(FMTS_AUTOU msg)
        {
            // Matches the item's TradeID, which GetRfqPrice assigns from the quote's TRADEID,
            // against the result's PUBLIC.TRADEID.
            ComRfqItemBase item = ComRfqItemCollection.Where(qi => qi.TradeID == msg.PUBLIC.TRADEID).FirstOrDefault();
            if (item.NotNull())
            {
                string ts = msg.PUBLIC.TS;
                ComRfqViewModelBase comRfqViewModel = item.ComRfqViewModel;
                // Calling Equals on the literal lets a null TS count as failure instead of
                // throwing; any TS other than "1" is handled as a failed authorization.
                if (!"1".Equals(ts))
                {
                    // On failure the auth controls stay shown and enabled so authorization can be
                    // retried, and the error code and message are shown and logged.
                    comRfqViewModel.AuthVisibility = Visibility.Visible;
                    comRfqViewModel.IsAuthEnable = true;
                    string pro = ProdConverterHandler.GetProductName(this.Product);
                    string Suspect = pro + "询价单号" + comRfqViewModel.TradeID + "授权失败：错误代码" + msg.PUBLIC.ERRCODE + "错误信息" + msg.PUBLIC.ERRMSG;
                    service.RealData.Show(Application.Current.Resources["Tip"].ToString(), Suspect);
                    LogHelper.GetSystemLogger().Info(Suspect);

                }
                else
                {
                    // On success only the auth controls are hidden; IsAuthEnable and the deal and
                    // reject buttons keep the state DoAuth gave them.
                    comRfqViewModel.AuthVisibility = Visibility.Collapsed;
                }
            }
        }

        #endregion 
        #endregion
    }
}
