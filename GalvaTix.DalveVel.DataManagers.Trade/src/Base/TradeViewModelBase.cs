/*
 * Holds the bindable state for a WPF trade screen: collections of RFQ, inquiry, deal and
 * quote-card items, query filters, connection indicators and commands, which derived screens fill
 * and display. The constructor binds commands to virtual or abstract handlers and subscribes to
 * quote-server connection events; the connect and disconnect handlers check TEMPLATEID, so they
 * act only on the screen's own channel once PlugInInfoModel has been assigned. Assigning
 * PlugInInfoModel copies the template ID, channel and group names into the instance and then runs
 * a custom-config handler against it. A TradeDataManager looked up per AppDomain maps request IDs
 * to view models, and FinalizeTradeViewModel removes this instance's entries when the screen
 * closes. A set of parse helpers turns numeric or string codes from trade messages into display
 * text.
 */
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.StatusBar.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.PlugInFramework.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Input;
using GalvaTix.TerminalFramework.Core;
using GalvaTix.DalveVel.Utility;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade;
using System.Windows.Media.Animation;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using System.Linq.Expressions;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
	/// <summary>
	/// Derived screens supply the abstract channel, skin and clear operations and override the
	/// empty virtual handlers that the commands and events call.
	/// </summary>
	public abstract class TradeViewModelBase : ViewModelBase
	{
		/// <summary>
		/// Resource dictionary read by getDicValue; it is assigned through setDic and replaced by
		/// the base GetOrderReturn.
		/// </summary>
		public ResourceDictionary dic;
		/// <summary>
		/// Starts empty; InitTenorList deserializes from this path, so a derived class must set it
		/// before that call.
		/// </summary>
		protected string tenorConfigPath = string.Empty;

		/// <summary>
		/// Resolved once per instance while the object is built: the first IShowTipService
		/// registered with InteractionServiceContainer, or the default value if none is registered.
		/// setService overwrites it later.
		/// </summary>
		public CrossDomainData<IShowTipService> service =
			InteractionServiceContainer.Instance.GetInteractionServices<IShowTipService>().FirstOrDefault();
		/// <summary>
		/// quoteip and quoteport are written by GetServerIP, which reads the plug-in model, and by
		/// FromServerGroup, which reads configuration. Whichever runs last decides the values.
		/// </summary>
		protected string quoteip;
		protected int quoteport;

        /// <summary>
        /// Backing field for QuoteDs, the order-book data service.
        /// </summary>
        protected DistributeDataServiceBase quoteDs;

        /// <summary>
        /// Created in the constructor. The connection handlers write this status bar's
        /// IsClientQuoteChannelConnected, not the property of the same name on this class.
        /// </summary>
        public StatusBarViewModel StatusBarViewModel;

        public TradeViewModelBase()
        {
            StatusBarViewModel = new StatusBarViewModel();

            // Each command wraps a method group. ShowCreditView, ShowRiskView and the query
            // methods are virtual and ChangeSkin is abstract, so executing a command runs the
            // derived override.
            ShowCreditViewCommand = new BasicCommand<object>(ShowCreditView);
            ShowRiskViewCommand = new BasicCommand<object>(ShowRiskView);
            SkinChangeCommand = new BasicCommand<object>(ChangeSkin);

            OrderQueryCommand = new BasicCommand<object>(RfqQuery);
            InquiryQueryCommand = new BasicCommand<object>(InquiryQuery);
            DealQueryCommand = new BasicCommand<object>(DealQuery);
            ViewTradeDetailCommand = new BasicCommand<object>(ViewTrade);

            // The config dictionaries are created empty here, so derived code and the config
            // handler can add entries without null checks.
            DecimalConfigDic = new Dictionary<string, DecimalConfigItemBase>();

            // The reconnect-failure handler passes the event's TEMPLATEID to Clear(string) without
            // comparing it to this instance's ID. Every subscribed screen therefore gets the call,
            // and the override decides whether the ID is its own.
            EventAggregator.Instance.GetEvent<QuoteServerReConnectedFailedEvent>().Subscribe(s => Clear(s.TEMPLATEID));
            ProdKindConfigDic = new Dictionary<string, PRODUCTNAME>();
            CurrencyPairConfigDic = new Dictionary<string, CCYPAIR>();
            NewCurrencyPairConfigDic = new Dictionary<string, CCYPAIR>();
            CurrinfoListDic = new Dictionary<string, CURRINFO>();

            // The lambda reads TEMPLATEID when the event fires, not when it subscribes. Before
            // PlugInInfoModel is set, TEMPLATEID is null, and only events whose TEMPLATEID is also
            // null pass the check.
            EventAggregator.Instance.GetEvent<QuoteServerDisconnectedEvent>().Subscribe(t =>
            {
                if (t.TEMPLATEID == TEMPLATEID)
                {
                    // A disconnect shows the connect indicator but leaves
                    // TradeServerConnectingVisibility unchanged.
                    TradeServerConnectVisibility = Visibility.Visible;
                    StatusBarViewModel.IsClientQuoteChannelConnected = false;
                }
            });

            EventAggregator.Instance.GetEvent<QuoteServerConnectedEvent>().Subscribe(t =>
            {
                if (t.TEMPLATEID == TEMPLATEID)
                {
                    // A connect hides both indicators and marks the status bar's quote channel as
                    // connected.
                    TradeServerConnectVisibility = Visibility.Collapsed;
                    TradeServerConnectingVisibility = Visibility.Collapsed;
                    StatusBarViewModel.IsClientQuoteChannelConnected = true;
                }
            });

            // Every reconnected event reaches AfterQuoteConnected without a TEMPLATEID check here.
            // The base version does nothing, so overrides must filter by ID themselves if they
            // need to.
            EventAggregator.Instance.GetEvent<QuoteServerReConnectedEvent>().Subscribe(AfterQuoteConnected);
        }

        public void setDic(ResourceDictionary resource)
        {
            this.dic = resource;
        }

        /// <summary>
        /// Requires dic to be assigned first, through setDic or GetOrderReturn. For a key the
        /// dictionary does not hold, the ResourceDictionary indexer returns null, and the ToString
        /// call then throws NullReferenceException.
        /// </summary>
        public string getDicValue(String key)
        {
			return dic[key].ToString();
        }

       

        /// <summary>
        /// Replaces the tip service resolved during construction. The new value is used by any
        /// later code that reads the field.
        /// </summary>
        public void setService(CrossDomainData<IShowTipService> serv)
        {
            service= serv;
        }


        #region Window Event

        /// <summary>
        /// Opt-in: the constructor does not call this, so a derived screen must call it to receive
        /// close notifications through BeforeClose.
        /// </summary>
        public void CollectWindowEvent()
        {
            EventAggregator.Instance.GetEvent<CollectWindowEvent>().Subscribe(BeforeClose);
        }

        /// <summary>
        /// Called with the CloseWindow payload once CollectWindowEvent has been subscribed. The
        /// base version does nothing.
        /// </summary>
        public virtual void BeforeClose(CloseWindow closeWindow)
        {
            
        }

        #endregion

        #region Property Info

        /// <summary>
        /// The control that displays this view model, assigned from outside.
        /// </summary>
        public UserControl View { get; set; }

        /// <summary>
        /// 盘口的数据服务
        /// </summary>
        public DistributeDataServiceBase QuoteDs
        {
            get
            {
                return quoteDs;
            }
            set
            {
                quoteDs = value;
            }
        }

        #endregion

        #region Config Info

        public Dictionary<string, DecimalConfigItemBase> DecimalConfigDic { get; set; }

        public Dictionary<string, PRODUCTNAME> ProdKindConfigDic { get; set; }

        public Dictionary<string, CCYPAIR> CurrencyPairConfigDic { get; set; }

        public Dictionary<string, CCYPAIR> NewCurrencyPairConfigDic { get; set; }

        public Dictionary<string, CURRINFO> CurrinfoListDic { get; set; }

        #endregion

        #region Property

        private DecimalConfigViewModelBase decimalConfigViewModel;

        /// <summary>
        /// Like the other object-valued properties here, the setter raises PropertyChanged only
        /// when a different instance is assigned.
        /// </summary>
        public DecimalConfigViewModelBase DecimalConfigViewModel
        {
            get
            {
                return decimalConfigViewModel;
            }
            set
            {
                if (decimalConfigViewModel != value)
                {
                    decimalConfigViewModel = value;
                    OnPropertyChanged("DecimalConfigViewModel");
                }
            }
        }

        /// <summary>
        /// Collection properties raise PropertyChanged only when a different collection instance is
        /// assigned. Adding to or removing from the current collection is reported by
        /// ObservableCollection itself.
        /// </summary>
        private ObservableCollection<RfqItem> rfqItemCollection = new ObservableCollection<RfqItem>();

        public ObservableCollection<RfqItem> RfqItemCollection
        {
            get
            {
                return rfqItemCollection;
            }
            set
            {
                if (rfqItemCollection != value)
                {
                    rfqItemCollection = value;
                    OnPropertyChanged("RfqItemCollection");
                }
            }
        }

        private ObservableCollection<InquiryOrderItem> inquiryOrderItemCollection = new ObservableCollection<InquiryOrderItem>();

        public ObservableCollection<InquiryOrderItem> InquiryOrderItemCollection
        {
            get
            {
                return inquiryOrderItemCollection;
            }
            set
            {
                if (inquiryOrderItemCollection != value)
                {
                    inquiryOrderItemCollection = value;
                    OnPropertyChanged("InquiryOrderItemCollection");
                }
            }
        }

        private RfqItemBase selectedInquiryOrderItem;

        public RfqItemBase SelectedInquiryOrderItem
        {
            get
            {
                return selectedInquiryOrderItem;
            }
            set
            {
                if (selectedInquiryOrderItem != value)
                {
                    selectedInquiryOrderItem = value;
                    OnPropertyChanged("SelectedInquiryOrderItem");
                }
            }
        }

        /// <summary>
        /// Row positions for the RFQ and deal lists. They notify only when the value actually
        /// changes.
        /// </summary>
        private int rfqIndex = 0;

        public int RfqIndex
        {
            get
            {
                return rfqIndex;
            }
            set
            {
                if (rfqIndex != value)
                {
                    rfqIndex = value;
                    OnPropertyChanged("RfqIndex");
                }
            }
        }

        private ObservableCollection<RfqItem> rfqResultCollection = new ObservableCollection<RfqItem>();

        public ObservableCollection<RfqItem> RfqResultCollection
        {
            get
            {
                return rfqResultCollection;
            }
            set
            {
                if (rfqResultCollection != value)
                {
                    rfqResultCollection = value;
                    OnPropertyChanged("RfqResultCollection");
                }
            }
        }

        private ObservableCollection<DealItem> dealItemCollection = new ObservableCollection<DealItem>();

        public ObservableCollection<DealItem> DealItemCollection
        {
            get
            {
                return dealItemCollection;
            }
            set
            {
                if (dealItemCollection != value)
                {
                    dealItemCollection = value;
                    OnPropertyChanged("DealItemCollection");
                }
            }
        }

        private int dealIndex = 0;

        public int DealIndex
        {
            get
            {
                return dealIndex;
            }
            set
            {
                if (dealIndex != value)
                {
                    dealIndex = value;
                    OnPropertyChanged("DealIndex");
                }
            }
        }

        private ObservableCollection<ComRfqItemBase> comRfqItemCollection = new ObservableCollection<ComRfqItemBase>();

        public ObservableCollection<ComRfqItemBase> ComRfqItemCollection
        {
            get
            {
                return comRfqItemCollection;
            }
            set
            {
                if (comRfqItemCollection != value)
                {
                    comRfqItemCollection = value;
                    OnPropertyChanged("ComRfqItemCollection");
                }
            }
        }

        private ComRfqItemBase selectedRfqItem;

        public ComRfqItemBase SelectedRfqItem
        {
            get
            {
                return selectedRfqItem;
            }
            set
            {
                if (selectedRfqItem != value)
                {
                    selectedRfqItem = value;
                    OnPropertyChanged("SelectedRfqItem");
                }
            }
        }

        private ObservableCollection<ComRfqItemBase> comRfqOrderItemCollection = new ObservableCollection<ComRfqItemBase>();

        public ObservableCollection<ComRfqItemBase> ComRfqOrderItemCollection
        {
            get
            {
                return comRfqOrderItemCollection;
            }
            set
            {
                if (comRfqOrderItemCollection != value)
                {
                    comRfqOrderItemCollection = value;
                    OnPropertyChanged("ComRfqOrderItemCollection");
                }
            }
        }

        /// <summary>
        /// Holds the open combined-forward RFQ windows as view models.
        /// </summary>
        private ObservableCollection<ComRfqViewModelBase> comForwardWinCollection = new ObservableCollection<ComRfqViewModelBase>();

        public ObservableCollection<ComRfqViewModelBase> ComForwardWinCollection
        {
            get
            {
                return comForwardWinCollection;
            }
            set
            {
                if (comForwardWinCollection != value)
                {
                    comForwardWinCollection = value;
                    OnPropertyChanged("ComForwardWinCollection");
                }
            }
        }
        /// <summary>
        /// The field is public, so code that assigns it directly skips the change notification the
        /// property raises.
        /// </summary>
        public ObservableCollection<ComForwardRfqTerminationItem> terminationItemList = new ObservableCollection<ComForwardRfqTerminationItem>();

        public ObservableCollection<ComForwardRfqTerminationItem> TerminationItemList
        {
            get
            {
                return terminationItemList;
            }
            set
            {
                if (terminationItemList != value)
                {
                    terminationItemList = value;
                    OnPropertyChanged("TerminationItemList");
                }
            }
        }

        private ObservableCollection<FIQuoteCardSingleItemViewModelBase> fiQuoteCardSingleItemViewModelCollection =
            new ObservableCollection<FIQuoteCardSingleItemViewModelBase>();

        public ObservableCollection<FIQuoteCardSingleItemViewModelBase>
            FIQuoteCardSingleItemViewModelCollection
        {
            get
            {
                return fiQuoteCardSingleItemViewModelCollection;
            }
            set
            {
                if (fiQuoteCardSingleItemViewModelCollection != value)
                {
                    fiQuoteCardSingleItemViewModelCollection = value;
                    OnPropertyChanged("FIQuoteCardSingleItemViewModelCollection");
                }
            }
        }

        private ObservableCollection<FIQuoteCardMultiItemViewModelBase> fiQuoteCardMultiItemViewModelCollection =
            new ObservableCollection<FIQuoteCardMultiItemViewModelBase>();

        public ObservableCollection<FIQuoteCardMultiItemViewModelBase>
            FiQuoteCardMultiItemViewModelCollection
        {
            get
            {
                return fiQuoteCardMultiItemViewModelCollection;
            }
            // Unlike the other collection setters, this one ignores null and keeps the previous
            // collection. It raises PropertyChanged for any non-null value, even the same
            // instance.
            set
            {
                if (value != null)
                {
                    fiQuoteCardMultiItemViewModelCollection = value;
                    OnPropertyChanged("FiQuoteCardMultiItemViewModelCollection");
                }
            }
        }

        /// <summary>
        /// Auto-property without notification.
        /// </summary>
        public int BoxNum { get; set; }

        private string _templateID;

        /// <summary>
        /// Set from PlugInInfoModel.ID and compared against the TEMPLATEID of each connection
        /// event. It raises no change notification.
        /// </summary>
        public string TEMPLATEID
        {
            get
            {
                return _templateID;
            }
            set
            {
                _templateID = value;
            }
        }

        private PlugInInfoModel plugInInfoModel;

        public PlugInInfoModel PlugInInfoModel
        {
            get { return plugInInfoModel; }
            // Setting null stores null and skips the block below. TEMPLATEID, the channel and
            // group names and TradeDetailConfig then keep the values taken from the previous
            // model.
            set
            {
                if (plugInInfoModel != value)
                {
                    plugInInfoModel = value;
                    if (plugInInfoModel.NotNull())
                    {
                        // TEMPLATEID is assigned first, so the constructor's connection handlers
                        // start matching this plug-in's events right away.
                        TEMPLATEID = PlugInInfoModel.ID;

                        string productName = plugInInfoModel.ProductFolder;
                        string custConfig = plugInInfoModel.TradeDetailConfig;
                        string custQueryConfig = plugInInfoModel.TradeDetailQueryConfig;

                        // Builds the per-user folder as BaseDirectory + the "CustConfig" setting +
                        // "/" + USERID + "/" + ProductFolder. For example, base "C:\App\", setting
                        // "Cust", user "u1" and folder "FX" give "C:\App\Cust/u1/FX".
                        string custPath = AppDomain.CurrentDomain.BaseDirectory +
                            ConfigFactory.GetConfigManager().GetValue("CustConfig") +
                            "/" + DataCenter.Instance.GetData("USERID").ToString() + "/" + productName;
                        string custConfigPath = custPath + "/" + custConfig;
                        string custQueryConfigPath = custPath + "/" + custQueryConfig;

                              // These values are copied before the handler runs, so the handler
                              // sees this plug-in's names and detail config on the instance it
                              // receives.
                              QuoteChannelName = plugInInfoModel.QuoteChannelName;
                              QuoteGroupName = plugInInfoModel.QuoteGroupName;
                              TradeGroupName = plugInInfoModel.TradeGroupName;
                              TradeDetailConfig = plugInInfoModel.TradeDetailConfig;

                              // The handler is given this instance and works on it as a
                              // TradeViewModelBase.
                              new CustomConfigHandler<TradeViewModelBase>().Handler(this);

                    }
                }
            }
        }

        public string QuoteChannelName { get; set; }

        public string QuoteGroupName { get; set; }

        public string TradeGroupName { get; set; }

        /// <summary>
        /// Takes the quote server address and port from the plug-in model, so PlugInInfoModel must
        /// be non-null when this runs.
        /// </summary>
        private void GetServerIP()
        {
            quoteip = plugInInfoModel.ServerIPQuote;
            quoteport = plugInInfoModel.ServerPortQuote;
        }

        /// <summary>
        /// Public backing field; code that writes it directly bypasses the property, which has no
        /// notification anyway.
        /// </summary>
        public string _tradeDetailConfig = string.Empty;

        public string TradeDetailConfig
        {
            get
            {
                return _tradeDetailConfig;
            }
            set
            {
                _tradeDetailConfig = value;
            }
        }

        /// <summary>
        /// Column configuration for the grids, exposed with change notification.
        /// </summary>
        private ColumnConfigViewModel columnConfigViewModel;

        public ColumnConfigViewModel ColumnConfigViewModel
        {
            get { return columnConfigViewModel; }
            set
            {
                if (columnConfigViewModel != value)
                {
                    columnConfigViewModel = value;
                    OnPropertyChanged("ColumnConfigViewModel");
                }
            }
        }

        /// <summary>
        /// Backing field for the trade-query view model that handles deal queries.
        /// </summary>
        private TradeQueryViewModelBase tradeQueryViewModel;

        /// <summary>
        /// 查询成交处理ViewModel
        /// </summary>
        public TradeQueryViewModelBase TradeQueryViewModel
        {
            get
            {
                return tradeQueryViewModel;
            }
            set
            {
                if (tradeQueryViewModel != value)
                {
                    tradeQueryViewModel = value;
                    OnPropertyChanged("TradeQueryViewModel");
                }
            }
        }

        /// <summary>
        /// Single quote-card view model for the metal product, kept apart from
        /// FIQuoteCardSingleItemViewModelCollection.
        /// </summary>
        private FIQuoteCardSingleItemViewModelBase metalCardSingleItemViewModel;

        public FIQuoteCardSingleItemViewModelBase MetalCardSingleItemViewModel
        {
            get
            {
                return metalCardSingleItemViewModel;
            }
            set
            {
                if (metalCardSingleItemViewModel != value)
                {
                    metalCardSingleItemViewModel = value;
                    OnPropertyChanged("MetalCardSingleItemViewModel");
                }
            }
        }

        #endregion

        #region 全局变量
        /// <summary>
        /// 我的询价Grid 数据对象
        /// </summary>
        public DataGrid DataGrid { get; set; }

        /// <summary>
        /// 我的订单Grid 数据对象
        /// </summary>
        public DataGrid OrderGrid { get; set; }

        /// <summary>
        /// 界面闪烁动画
        /// </summary>
        public Storyboard Storyboard { get; set; }

        /// <summary>
        /// 位置标记变量
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                if (index != value)
                {
                    index = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        #endregion

        #region private 变量

        /// <summary>
        /// Backing field for Index.
        /// </summary>
        private int index;

        /// <summary>
        /// A screen starts active; IsActive exposes the flag.
        /// </summary>
        private bool isActive = true;

        private Visibility creditViewVisibility = Visibility.Collapsed;

        private Visibility riskViewVisibility = Visibility.Collapsed;

        /// <summary>
        /// Both connection indicators start Visible, and the first matching connected event
        /// collapses them.
        /// </summary>
        private Visibility tradeServerConnectVisibility = Visibility.Visible;

        private Visibility tradeServerConnectingVisibility = Visibility.Visible;

        /// <summary>
        /// Hidden, unlike Collapsed in WPF, keeps the error area's layout space while it is not
        /// shown.
        /// </summary>
        private Visibility systemErrorVisibility = Visibility.Hidden;

        /// <summary>
        /// Starts Visible; derived code is expected to collapse it once parameters are ready.
        /// </summary>
        private Visibility preparParameterVisibility = Visibility.Visible;

        #endregion

        public Visibility CreditViewVisibility
        {
            get
            {
                return creditViewVisibility;
            }
            set
            {
                if (creditViewVisibility != value)
                {
                    creditViewVisibility = value;
                    OnPropertyChanged("CreditViewVisibility");
                }
            }
        }

        public Visibility RiskViewVisibility
        {
            get
            {
                return riskViewVisibility;
            }
            set
            {
                if (riskViewVisibility != value)
                {
                    riskViewVisibility = value;
                    OnPropertyChanged("RiskViewVisibility");
                }
            }
        }

        /// <summary>
        /// 交易服务器连接状态Visibility
        /// </summary>
        public Visibility TradeServerConnectVisibility
        {
            get
            {
                return tradeServerConnectVisibility;
            }
            set
            {
                if (tradeServerConnectVisibility != value)
                {
                    tradeServerConnectVisibility = value;
                    OnPropertyChanged("TradeServerConnectVisibility");
                }
            }
        }

        /// <summary>
        /// 交易服务器连接状态Visibility
        /// </summary>
        public Visibility TradeServerConnectingVisibility
        {
            get
            {
                return tradeServerConnectingVisibility;
            }
            set
            {
                if (tradeServerConnectingVisibility != value)
                {
                    tradeServerConnectingVisibility = value;
                    OnPropertyChanged("TradeServerConnectingVisibility");
                }
            }
        }

        /// <summary>
        /// 系统出错Visibility
        /// </summary>
        public Visibility SystemErrorVisibility
        {
            get
            {
                return systemErrorVisibility;
            }
            set
            {
                if (systemErrorVisibility != value)
                {
                    systemErrorVisibility = value;
                    OnPropertyChanged("SystemErrorVisibility");
                }
            }
        }

        private string systemErrorDes;

        public string SystemErrorDes
        {
            get { return systemErrorDes; }
            set
            {
                if (value != systemErrorDes)
                {
                    systemErrorDes = value;
                    OnPropertyChanged("SystemErrorDes");
                }
            }
        }

        public Visibility PreparParameterVisibility
        {
            get
            {
                return preparParameterVisibility;
            }
            set
            {
                if (preparParameterVisibility != value)
                {
                    preparParameterVisibility = value;
                    OnPropertyChanged("PreparParameterVisibility");
                }
            }
        }

        /// <summary>
        /// Separate from the status bar flag of the same name. The constructor's connection
        /// handlers do not update this one.
        /// </summary>
        private bool isClientQuoteChannelConnected;

        /// <summary>
        /// 报价服务器连接状态
        /// </summary>
        public bool IsClientQuoteChannelConnected
        {
            get
            {
                return isClientQuoteChannelConnected;
            }
            set
            {
                if (isClientQuoteChannelConnected != value)
                {
                    isClientQuoteChannelConnected = value;
                    OnPropertyChanged("IsClientQuoteChannelConnected");
                }
            }
        }

        private bool isClientTradeChannelConnected;

        /// <summary>
        /// 交易通道定时查询时是否已经连接了
        /// </summary>
        public bool IsClientTradeChannelConnected
        {
            get
            {
                return isClientTradeChannelConnected;
            }
            set
            {
                if (isClientTradeChannelConnected != value)
                {
                    isClientTradeChannelConnected = value;
                    OnPropertyChanged("IsClientTradeChannelConnected");
                }
            }
        }

        private String product;

        /// <summary>
        /// Reads straight through PlugInInfoModel, so it requires the model to be assigned, and it
        /// raises no change notification.
        /// </summary>
        public String Product
        {
            get { return PlugInInfoModel.Product; }
        }

        private ICommand _showCreditViewCommand = null;

        /// <summary>
        /// Gets or sets the ShowCreditView command.
        /// </summary>
        public ICommand ShowCreditViewCommand
        {
            get
            {
                return _showCreditViewCommand;
            }
            set
            {
                if (_showCreditViewCommand != value)
                {
                    _showCreditViewCommand = value;
                    OnPropertyChanged("ShowCreditViewCommand");
                }
            }
        }

        private ICommand _showRiskViewCommand = null;

        /// <summary>
        /// Gets or sets the ShowRiskView command.
        /// </summary>
        public ICommand ShowRiskViewCommand
        {
            get
            {
                return _showRiskViewCommand;
            }
            set
            {
                if (_showRiskViewCommand != value)
                {
                    _showRiskViewCommand = value;
                    OnPropertyChanged("ShowRiskViewCommand");
                }
            }
        }

        private ICommand _skinChangeCommand = null;

        /// <summary>
        /// Gets or sets the SkinChange command.
        /// </summary>
        public ICommand SkinChangeCommand
        {
            get
            {
                return _skinChangeCommand;
            }
            set
            {
                if (_skinChangeCommand != value)
                {
                    _skinChangeCommand = value;
                    OnPropertyChanged("SkinChangeCommand");
                }
            }
        }

        /// <summary>
        /// 关闭界面时调用 该方法来回收某个界面创建的对象
        /// </summary>
        public virtual void FinalizeTradeViewModel()
        {
            // Gets the TradeDataManager held by DataCenter for the current AppDomain, which keeps
            // the request-ID map shared by the open trade view models.
            var dm =
             DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);

            // Entries are matched by instance, so request IDs mapped to any other open view model
            // are kept. The keys are copied before any removal.
            dm.ReqToTradeViewModel.Where(s => ReferenceEquals(s.Value, this)).Select(s => s.Key).ToList()
                .Foreach(tradeviewModelKey => dm.RemoveReqID(tradeviewModelKey));
        }

        /// <summary>
        /// Bound to SkinChangeCommand in the constructor.
        /// </summary>
        protected abstract void ChangeSkin(object param);

        public abstract void ConnectChannel();

        public abstract void DisConnectTradeChannel();

        /// <summary>
        /// Two Clear overloads: the one taking a template ID is what the quote reconnect-failure
        /// event calls, with the ID from the event.
        /// </summary>
        public abstract void Clear();

        public abstract void Clear(string TemplateID);

        /// <summary>
        /// 显示信用视图
        /// </summary>
        protected virtual void ShowCreditView(object param)
        {
        }

        #region Rfq

        public virtual void RfqQuery(object param)
        {
        }

        #endregion Rfq

        #region Inquiry

		public virtual void InquiryQuery(object param)
        {
        }

        #endregion Inquiry

        #region Deal

        public virtual void DealQuery(object param)
        {
        }

        public virtual void ViewTrade(object param)
        {
        }

        #endregion Deal

        protected virtual void ShowRiskView(object param)
        {
        }

        /// <summary>
        /// MaxSubNum raises PropertyChanged on change; WarnSubNum below does not, so bindings to it
        /// keep the old value after a set.
        /// </summary>
        private int maxSubNum;

        public int MaxSubNum
        {
            get { return maxSubNum; }
            set
            {
                if (value != maxSubNum)
                {
                    maxSubNum = value;
                    OnPropertyChanged("MaxSubNum");
                }
            }
        }


        private int warnSubNum;
        public int WarnSubNum
        {
            get { return warnSubNum; }
            set { warnSubNum = value; }
        }

        /// <summary>
        /// Holds the most recent request IDs in arrival order, oldest at the head, capped at 20 by
        /// SaveRecentReqID.
        /// </summary>
        public Queue<string> recentUsedReqID = new Queue<string>();

        /// <summary>
        /// When the queue already holds 20 IDs, the oldest is dropped before the new one is added,
        /// so the count never goes above 20. Duplicates are not filtered. For example, after saving
        /// r1 through r21, r1 is gone and IsRecentReqID("r1") returns false.
        /// </summary>
        public void SaveRecentReqID(string reqID)
        {
            if (recentUsedReqID.Count >= 20)
            {
                recentUsedReqID.Dequeue();
            }
            recentUsedReqID.Enqueue(reqID);
        }

        /// <summary>
        /// Linear search over at most 20 entries. An ID is recent only while it is still in the
        /// queue.
        /// </summary>
        public bool IsRecentReqID(string reqID)
        {
            return recentUsedReqID.Contains(reqID);
        }

        /// <summary>
        /// Each instance starts with its own empty counterparty source.
        /// </summary>
        private ConterPartySource conterPartyList = new ConterPartySource();

        public ConterPartySource ConterPartyList
        {
            get
            {
                return conterPartyList;
            }
            set
            {
                if (conterPartyList != value)
                {
                    conterPartyList = value;
                    OnPropertyChanged("ConterPartyList");
                }
            }
        }

        /// <summary>
        /// Takes the quote address from configuration instead of the plug-in model and logs the
        /// result to the reconnection logger.
        /// </summary>
        protected void FromServerGroup()
        {
            // The "QuoteIP" setting is resolved through DNS, and the first returned address is
            // used as text. The port is parsed with int.Parse, so a missing or non-numeric
            // "QuotePort" value throws before anything is logged.
            quoteip = Dns.GetHostAddresses(ConfigFactory.GetConfigManager().GetValue("QuoteIP")).FirstOrDefault().ToString();
            quoteport = int.Parse(ConfigFactory.GetConfigManager().GetValue("QuotePort"));

            LogHelper.GetReconnectionLogger().Info(string.Format("创建连接：GROUPNAME={0},IP={1},PORT={2}", this.QuoteGroupName, quoteip, quoteport));
        }

        /// <summary>
        /// 行情连接建立成功后的事件	
        /// </summary>
        /// <param name="quoteConnected"></param>
        public virtual void AfterQuoteConnected(QuoteServerReConnected quoteConnected)
        {
        }

        /// <summary>
        /// 显示成功的订单
        /// </summary>
        /// <param name="executionReportUpdate"></param>
        public virtual void ShowSuccessOrder(FMTS_10018 executionReportUpdate)
        {
        }

        /// <summary>
        /// 显示失败的订单
        /// </summary>
        /// <param name="executionReportUpdate"></param>
        public virtual void ShowFailedOrder(FMTS_10015 executionReportUpdate)
        {
        }

		public void InsertError(string errorMsg)
        {
        }

        /// <summary>
        /// 解析订单状态
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string ParseOrderStatus(string p)
        {
            switch (p)
            {
                case "0":
                    return "New";

                case "1":
                    return "Partially Filled";

                case "2":
                    return "Filled";

                case "4":
                    return "Cancelled";

                case "8":
                    return "Rejected";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// 解析交易类型
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string ParseTradeType(int p)
        {
            switch (p)
            {
                case 1:
                    return "SPOT";

                case 2:
                    return "Forward";

                case 3:
                    return "Swap";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Codes here are one-based: 1 is "Buy" and 0 is "Unknown". Codes 5 and 6 give the lend and
        /// borrow labels.
        /// </summary>
        public string ParseSide(int p)
        {
            switch (p)
            {
                case 1:
                    return "Buy";

                case 2:
                    return "Sell";

                case 3:
                    return "Sell/Buy";

                case 4:
                    return "Buy/Sell";

                case 5:
                    return "Lend(indepositdeals)";

                case 6:
                    return "Borrow(indepositdeals)";

                default:
                    return "Unknown";
            }
        }
        /// <summary>
        /// Codes here are zero-based, unlike ParseSide, and the labels are Chinese: ParseSide(1)
        /// gives "Buy", but ParseSideDefault(1) gives the sell label. Values outside 0 to 3 give an
        /// empty string.
        /// </summary>
        public string ParseSideDefault(int p)
        {
            switch (p)
            {
                case 0:
                    return "买";

                case 1:
                    return "卖";

                case 2:
                    return "卖/买";

                case 3:
                    return "买/卖";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Codes 1 to 5 each map to a Chinese reject-reason label; any other code gives the Chinese
        /// label for an unknown type.
        /// </summary>
        public string ParseRejectType(int type)
        {
            switch (type)
            {
                case 1:
                    return "交易员限额超";

                case 2:
                    return "单笔限额超";

                case 3:
                    return "交易对手笔数超";

                case 4:
                    return "授信额度超";

                case 5:
                    return "UBS拒绝";

                default:
                    return "未知类型";
            }
        }

        /// <summary>
        /// "1" maps to Market, "2" to Limit and "D" to PreviousQuote. Every other input, including
        /// null, also gives "Limit", so an unrecognized type shows the same as "2".
        /// </summary>
        public string ParseOrderType(string type)
        {
             switch (type)
            {
                case "1":
                    return "Market";
                case "2":
                    return "Limit";
                case "D":
                    return "PreviousQuote";
                default:
                    return "Limit";


            }
        }

        /// <summary>
        /// 开始闪烁
        /// </summary>
        public void BeginFlashing()
        {
            // Requires Storyboard to be assigned first, because the call goes straight to
            // Storyboard.Begin.
            Storyboard.Begin();
        }

		/// <summary>
		/// The base version only points dic at the first merged dictionary of the application
		/// resources, so overrides that call it can then use getDicValue. It throws if the
		/// application has no merged dictionaries.
		/// </summary>
		public virtual void GetOrderReturn(FMTS_COROU executionReportUpdate)
        {
            dic = Application.Current.Resources.MergedDictionaries[0];
		}

		protected void InsertError(string errorMsg, TradeViewModelBase TradeViewModel)
        {
        }

        #region 公共流水接口查询的信息

        /// <summary>
        /// The date filters default to the day the object is built, formatted "yyyy/MM/dd". They
        /// are compared as strings, so setting the same text raises nothing.
        /// </summary>
        private String startDate = DateTime.Now.ToString("yyyy/MM/dd");

        public String StartDate
        {
            get { return startDate; }
            set
            {
                if (value != startDate)
                {
                    startDate = value;
                    OnPropertyChanged("StartDate");
                }
            }
        }

        private String endDate = DateTime.Now.ToString("yyyy/MM/dd");

        public String EndDate
        {
            get { return endDate; }
            set
            {
                if (value != endDate)
                {
                    endDate = value;
                    OnPropertyChanged("EndDate");
                }
            }
        }

        private ComboxItem selectedOrderStatus;

        public ComboxItem SelectedOrderStatus
        {
            get
            {
                return selectedOrderStatus;
            }
            set
            {
                if (selectedOrderStatus != value)
                {
                    selectedOrderStatus = value;
                    OnPropertyChanged("SelectedOrderStatus");
                }
            }
        }

        /// <summary>
        /// Public field; assigning it directly skips the auto-selection the property setter
        /// performs.
        /// </summary>
        public ObservableCollection<ComboxItem> orderStatusList;

        public ObservableCollection<ComboxItem> OrderStatusList
        {
            get
            {
                return orderStatusList;
            }
            set
            {
                if (orderStatusList != value)
                {
                    orderStatusList = value;

                    // A non-empty list selects its first item, and SelectedOrderStatus raises its
                    // change before OrderStatusList does. A null or empty list leaves the previous
                    // selection in place.
                    if (orderStatusList != null && orderStatusList.Count > 0)
                    {
                        SelectedOrderStatus = orderStatusList[0];
                    }

                    OnPropertyChanged("OrderStatusList");
                }
            }
        }

        public ObservableCollection<String> userIdList;

        public ObservableCollection<String> UserIdList
        {
            get
            {
                return userIdList;
            }
            set
            {
                if (userIdList != value)
                {
                    userIdList = value;

                    // Same rule as the order-status list: assigning ["u1", "u2"] sets
                    // SelectedUserId to "u1", and an empty list keeps the previous user.
                    if (userIdList != null && userIdList.Count > 0)
                    {
                        SelectedUserId = userIdList[0];
                    }

                    OnPropertyChanged("UserIdList");
                }
            }
        }

        private String selectedUserId;

        public String SelectedUserId
        {
            get
            {
                return selectedUserId;
            }
            set
            {
                if (value != selectedUserId)
                {
                    selectedUserId = value;
                    OnPropertyChanged("SelectedUserId");
                }
            }
        }

        private ICommand orderQueryCommand;

        public ICommand OrderQueryCommand
        {
            get
            {
                return orderQueryCommand;
            }
            set
            {
                if (orderQueryCommand != value)
                {
                    orderQueryCommand = value;
                    OnPropertyChanged("OrderQueryCommand");
                }
            }
        }

        private ICommand inquiryQueryCommand;

        public ICommand InquiryQueryCommand
        {
            get
            {
                return inquiryQueryCommand;
            }
            set
            {
                if (inquiryQueryCommand != value)
                {
                    inquiryQueryCommand = value;
                    OnPropertyChanged("InquiryQueryCommand");
                }
            }
        }

        private String dealStartDate = DateTime.Now.ToString("yyyy/MM/dd");

        public String DealStartDate
        {
            get { return dealStartDate; }
            set
            {
                if (value != dealStartDate)
                {
                    dealStartDate = value;
                    OnPropertyChanged("DealStartDate");
                }
            }
        }

        private String dealEndDate = DateTime.Now.ToString("yyyy/MM/dd");

        public String DealEndDate
        {
            get { return dealEndDate; }
            set
            {
                if (value != dealEndDate)
                {
                    dealEndDate = value;
                    OnPropertyChanged("DealEndDate");
                }
            }
        }

        private ComboxItem selectedDealType;

        public ComboxItem SelectedDealType
        {
            get
            {
                return selectedDealType;
            }
            set
            {
                if (selectedDealType != value)
                {
                    selectedDealType = value;
                    OnPropertyChanged("SelectedDealType");
                }
            }
        }

        public ObservableCollection<ComboxItem> dealTypeList;

        public ObservableCollection<ComboxItem> DealTypeList
        {
            get
            {
                return dealTypeList;
            }
            set
            {
                if (dealTypeList != value)
                {
                    dealTypeList = value;

                    // Assigning a non-empty deal-type list selects its first entry, in the same
                    // way as the other filter lists.
                    if (dealTypeList != null && dealTypeList.Count > 0)
                    {
                        SelectedDealType = dealTypeList[0];
                    }

                    OnPropertyChanged("DealTypeList");
                }
            }
        }

        /// <summary>
        /// Starts empty with SelectedCcy "". Assigning a non-empty list selects its first currency.
        /// </summary>
        public ObservableCollection<String> ccyList = new ObservableCollection<string>();

        public ObservableCollection<String> CcyList
        {
            get
            {
                return ccyList;
            }
            set
            {
                if (ccyList != value)
                {
                    ccyList = value;

                    if (ccyList != null && ccyList.Count > 0)
                    {
                        SelectedCcy = ccyList[0];
                    }

                    OnPropertyChanged("CcyList");
                }
            }
        }

        private String selectedCcy = "";

        public String SelectedCcy
        {
            get { return selectedCcy; }
            set
            {
                if (value != selectedCcy)
                {
                    selectedCcy = value;
                    OnPropertyChanged("SelectedCcy");
                }
            }
        }

        private ICommand dealQueryCommand;

        public ICommand DealQueryCommand
        {
            get
            {
                return dealQueryCommand;
            }
            set
            {
                if (dealQueryCommand != value)
                {
                    dealQueryCommand = value;
                    OnPropertyChanged("DealQueryCommand");
                }
            }
        }

        private ICommand viewTradeDetailCommand;

        public ICommand ViewTradeDetailCommand
        {
            get
            {
                return viewTradeDetailCommand;
            }
            set
            {
                if (viewTradeDetailCommand != value)
                {
                    viewTradeDetailCommand = value;
                    OnPropertyChanged("ViewTradeDetailCommand");
                }
            }
        }

        #endregion 公共流水接口查询的信息

        #region Tenor

        /// <summary>
        /// 初始化Tenor List
        /// </summary>
        /// <param name="list"></param>
        internal virtual void InitTenorList(List<PRODUCTNAME> list) {
            // Ignores the product list passed in and replaces TenorCollection with the ComboxItem
            // list deserialized from the XML file at tenorConfigPath.
            TenorCollection = new Collection<ComboxItem>(
                        XmlSerializerHelper.Deserialize<List<ComboxItem>>(tenorConfigPath));
        }

        /// <summary>
        /// Public field replaced as a whole by InitTenorList; it is a plain Collection without
        /// change notification.
        /// </summary>
        public Collection<ComboxItem> TenorCollection = new Collection<ComboxItem>();

        #endregion

        /// <summary>
        /// 获取Rfq报价
        /// </summary>
        /// <param name="msg"></param>
        public virtual void GetRfqPrice(FMTS_CRFDT msg)
        {
        }

        /// <summary>
        /// Raises PropertyChanged only when the value actually changes.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (value != isActive)
                {
                    isActive = value;
                    OnPropertyChanged("IsActive");
                }
            }
        }
    }
}
