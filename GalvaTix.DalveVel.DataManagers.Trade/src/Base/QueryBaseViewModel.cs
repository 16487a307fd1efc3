/*
 * Abstract base for paged trade query screens. It keeps the filter choices (target currency and
 * product), the result collections, the paging model and the bound commands, and turns a query
 * into a PagedQueryRequest. InitQueryParameter must run before any query, because it fills the
 * lists and, through InitAction, sets the delegate that sends requests. Query and each page change
 * from PagingViewModel both end in QueryByIndex. That method clears the result lists, marks the
 * screen busy, starts the timeout timer, lets the subclass build the request, adds the shared
 * header and paging fields, sends the request and records its ID on the parent.
 */
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.StatusBar.Interfaces;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Event;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using Microsoft.Win32;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// Subclasses supply the request body through GenQueryRequest and can override UpdateData,
    /// ValidCodition, ResetCondition and InitAction. The timeout timer and the busy state are
    /// shared by every query this instance sends.
    /// </summary>
    public abstract class QueryBaseViewModel : ViewModelBase
    {
        /// <summary>
        /// Prefix for the default export file name; Export appends the current date in yyyy-MM-dd
        /// form to it.
        /// </summary>
        protected string FileName = "";
        public CrossDomainData<IShowTipService> service;
        /// <summary>
        /// 全部产品列表
        /// </summary>
        public ObservableCollection<Commodity> totalProductList = new ObservableCollection<Commodity>();

        /// <summary>
        /// 产品列表
        /// </summary>
        public ObservableCollection<Commodity> TotalProductList
        {
            get { return totalProductList; }
            set
            {
                if (value != totalProductList)
                {
                    totalProductList = value;
                    OnPropertyChanged("TotalProductList");
                }
            }
        }
        private ObservableCollection<Commodity> productList = new ObservableCollection<Commodity>();
        /// <summary>
        /// Assigning a different list that has items also selects its first item, so the product
        /// picker starts on a real entry after the target changes. Assigning an empty list leaves
        /// SelectedProduct at its previous value.
        /// </summary>
        public ObservableCollection<Commodity> ProductList
        {
            get { return productList; }
            set
            {
                if (productList != value)
                {
                    productList = value;
                    OnPropertyChanged("ProductList");
                    if (ProductList.NotNull() && ProductList.Count > 0 )
                    {
                        SelectedProduct = ProductList[0];
                    }
                }
            }
        }
        /// <summary>
        /// Must be non-null before a query runs, because QueryByIndex reads its Name for PRODCODE.
        /// </summary>
        private Commodity selectedProduct;
        /// <summary>
        /// 选中的产品
        /// </summary>
        public Commodity SelectedProduct
        {
            get { return selectedProduct; }
            set
            {
                if (value != selectedProduct)
                {
                    selectedProduct = value;
                    OnPropertyChanged("SelectedProduct");
                }
            }
        }


        /// <summary>
        /// 目标币种列表
        /// </summary>
        public ObservableCollection<string> targetList = new ObservableCollection<string>();
        public ObservableCollection<string> TargetList
        {
            get { return targetList; }
            set
            {
                if (value != targetList)
                {
                    targetList = value;
                    OnPropertyChanged("TargetList");
                }
            }
        }
        /// <summary>
        /// 选中的目标币种
        /// </summary>
        public String selectedTarget;
        /// <summary>
        /// Used by SelectTargetChanged, which keeps only products whose Target equals this value.
        /// Setting it does not refilter by itself; SelectTargetCommand or InitQueryParameter does
        /// that.
        /// </summary>
        public string SelectedTarget
        {
            get { return selectedTarget; }
            set
            {
                if (value != selectedTarget)
                {
                    selectedTarget = value;
                    OnPropertyChanged("SelectedTarget");
                }
            }
        }

        /// <summary>
        /// 分页信息
        /// </summary>
        private PagingViewModel pagingViewModel;
        /// <summary>
        /// Created in the constructor. Its PagingEvent reruns the query for the chosen page, and
        /// its MaxSize becomes the FETCHNUM of every request.
        /// </summary>
        public PagingViewModel PagingViewModel
        {
            get { return pagingViewModel; }
            set
            {
                if (pagingViewModel != value)
                {
                    pagingViewModel = value;
                    OnPropertyChanged("PagingViewModel");
                }
            }
        }

        /// <summary>
        /// 查询按钮控制
        /// </summary>
        private bool queryBtnEnabled = true;
        /// <summary>
        /// Turned off by QueryByIndex when a request goes out, and turned back on by the timeout
        /// handler together with BusyIndicatorVisibility.
        /// </summary>
        public bool QueryBtnEnabled
        {
            get { return queryBtnEnabled; }
            set
            {
                if (queryBtnEnabled != value)
                {
                    queryBtnEnabled = value;
                    OnPropertyChanged("QueryBtnEnabled");
                }
            }
        }

        private Visibility busyIndicatorVisibility = Visibility.Collapsed;
        public Visibility BusyIndicatorVisibility
        {
            get { return busyIndicatorVisibility; }
            set
            {
                if (busyIndicatorVisibility != value)
                {
                    busyIndicatorVisibility = value;
                    OnPropertyChanged("BusyIndicatorVisibility");
                }
            }
        }
        /// <summary>
        /// 查询命令
        /// </summary>
        private ICommand queryCommand;
        public ICommand QueryCommand
        {
            get { return queryCommand; }
            set
            {
                if (value != queryCommand)
                {
                    queryCommand = value;
                    OnPropertyChanged("QueryCommand");
                }
            }
        }

        /// <summary>
        /// 清除命令
        /// </summary>
        private ICommand resetCommand;
        public ICommand ResetCommand
        {
            get { return resetCommand; }
            set
            {
                if (value != resetCommand)
                {
                    resetCommand = value;
                    OnPropertyChanged("ResetCommand");
                }
            }
        }

        /// <summary>
        /// 导出命令
        /// </summary>
        private ICommand exportCommand;
        public ICommand ExportCommand
        {
            get { return exportCommand; }
            set
            {
                if (value != exportCommand)
                {
                    exportCommand = value;
                    OnPropertyChanged("ExportCommand");
                }
            }
        }

        /// <summary>
        /// 选择币种命令
        /// </summary>
        private ICommand selectTargetCommand;
        public ICommand SelectTargetCommand
        {
            get { return selectTargetCommand; }
            set
            {
                if (value != selectTargetCommand)
                {
                    selectTargetCommand = value;
                    OnPropertyChanged("SelectTargetCommand");
                }
            }
        }


        /// <summary>
        /// 交易明细集合
        /// </summary>
        private ObservableCollection<DealItem> dealItemCollection = new ObservableCollection<DealItem>();
        /// <summary>
        /// DealItemCollection and the four ComRfqItemBase lists below hold results for the
        /// different query screens. QueryByIndex clears all five before each request, whichever
        /// list the subclass actually fills.
        /// </summary>
        public ObservableCollection<DealItem> DealItemCollection
        {
            get { return dealItemCollection; }
            set
            {
                if (value != dealItemCollection)
                {
                    dealItemCollection = value;
                    OnPropertyChanged("DealItemCollection");
                }
            }
        }


        /// <summary>
        /// 公共询价查询明细集合
        /// </summary>
        private ObservableCollection<ComRfqItemBase> comRfqItemQueryCollection = new ObservableCollection<ComRfqItemBase>();
        public ObservableCollection<ComRfqItemBase> ComRfqItemQueryCollection
        {
            get { return comRfqItemQueryCollection; }
            set
            {
                if (value != comRfqItemQueryCollection)
                {
                    comRfqItemQueryCollection = value;
                    OnPropertyChanged("ComRfqItemQueryCollection");
                }
            }
        }

        /// <summary>
        /// 交易管理中订单查询
        /// </summary>
        private ObservableCollection<ComRfqItemBase> comRfqOrderItemQueryCollection = new ObservableCollection<ComRfqItemBase>();
        public ObservableCollection<ComRfqItemBase> ComRfqOrderItemQueryCollection
        {
            get { return comRfqOrderItemQueryCollection; }
            set
            {
                if (value != comRfqOrderItemQueryCollection)
                {
                    comRfqOrderItemQueryCollection = value;
                    OnPropertyChanged("ComRfqOrderItemQueryCollection");
                }
            }
        }

        /// <summary>
        /// 交易管理中提前终止申请查询列表
        /// </summary>
        public ObservableCollection<ComRfqItemBase> terminationApplyItemList = new ObservableCollection<ComRfqItemBase>();
        public ObservableCollection<ComRfqItemBase> TerminationApplyItemList
        {
            get { return terminationApplyItemList; }
            set
            {
                if (value != terminationApplyItemList)
                {
                    terminationApplyItemList = value;
                    OnPropertyChanged("TerminationApplyItemList");
                }
            }
        }


        /// <summary>
        /// 交易管理中交易查询集合
        /// </summary>
        public ObservableCollection<ComRfqItemBase> dealItemList = new ObservableCollection<ComRfqItemBase>();
        public ObservableCollection<ComRfqItemBase> DealItemList
        {
            get { return dealItemList; }
            set
            {
                if (value != dealItemList)
                {
                    dealItemList = value;
                    OnPropertyChanged("DealItemList");
                }
            }
        }

        #region 超时提示
        /// <summary>
        /// Timeout watchdog: the constructor takes its interval from the Timeout setting,
        /// QueryByIndex starts it for each request, and countTimer_Tick stops it and reports the
        /// timeout.
        /// </summary>
        public DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// 委托:查询命令
        /// </summary>
        public Action<PagedQueryRequest> action;
        #endregion

        /// <summary>
        /// Supplies QuoteDs for sending, the Product sent as PRODUCTID, and SaveReqest for
        /// recording request IDs. It must be assigned before a query runs.
        /// </summary>
        private TradeViewModel parentViewModel;
        public TradeViewModel ParentViewModel
        {
            get { return parentViewModel; }
            set { parentViewModel = value; }
        }

        /// <summary>
        /// 生成查询请求
        /// </summary>
        /// <returns></returns>
        public abstract PagedQueryRequest GenQueryRequest();

        /// <summary>
        /// 更新查询结果
        /// </summary>
        /// <param name="ack"></param>
        public virtual void UpdateData(PagedQueryResponse ack)
        {
        }

        /// <summary>
        /// The commands are bound first so the view can use them at once. The timeout defaults to
        /// 10000 ms and is replaced by the configured Timeout value only when that value parses as
        /// a double; otherwise the failure is logged and the default kept.
        /// </summary>
        public QueryBaseViewModel()
        {


            QueryCommand = new BasicCommand<object>(Query);
            ExportCommand = new BasicCommand<object>(Export);
            ResetCommand = new BasicCommand<object>(ResetCondition);
            SelectTargetCommand = new BasicCommand<object>(SelectTargetChanged);

            #region 获取配置的超时时间
            double timeout = 10000d;
            try
            {
                timeout = Double.Parse(ConfigFactory.GetConfigManager().GetValue("Timeout"));
            }
            catch (Exception ex)
            {
                LogHelper.GetSystemLogger().Error("获取查询超时参数失败:", ex);
            }

            // The setting is read as milliseconds, so a configured 5000 gives a five-second
            // timeout.
            timer.Interval = TimeSpan.FromMilliseconds(timeout);
            timer.Tick += countTimer_Tick;
            #endregion

            PagingViewModel = new PagingViewModel();
            PagingViewModel.PagingEvent += PagingViewModel_PagingEvent;
        }

        /// <summary>
        /// 初始化查询后操作
        /// </summary>
        public virtual void InitAction()
        {
            // The lambda reads ParentViewModel when a request is sent, not when InitAction runs.
            // Subclasses can override this method to route requests another way.
            action = request => ParentViewModel.QuoteDs.SendRequestForQueryMsg(request);
        }


        /// <summary>
        /// 初始化查询参数（产品、目标币种）
        /// </summary>
        public void InitQueryParameter(ObservableCollection<Commodity> totalProductList, ObservableCollection<string> targetList)
        {
            // Copies the caller's products into a new collection, so adding or removing items in
            // one does not affect the other, then appends a 全部 entry. The target list is rebuilt
            // with 全部 first (targets USD and EUR give 全部, USD, EUR), and 全部 is selected. The
            // products are then filtered for that target. InitAction runs last, which makes this
            // call the required setup before any query.
            TotalProductList = new ObservableCollection<Commodity>(totalProductList);
            TotalProductList.Add(new Commodity("全部", "全部"));
            TargetList = new ObservableCollection<string>();
            TargetList.Insert(0, "全部");
            targetList.Foreach(t => TargetList.Add(t));
            SelectedTarget = TargetList[0];
            SelectTargetChanged(null);
            InitAction();
        }

        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PagingViewModel_PagingEvent(object sender, PagingEventArgs e)
        {
            // PageIndex is passed on as text because BEGINNUM is a string. Paging skips Query's
            // lock and ValidCodition and requests the chosen page directly.
            string pageIndex = e.PageIndex.ToString();
            QueryByIndex(pageIndex);
        }

        /// <summary>
        /// 选择目标币种后改变产品列表
        /// </summary>
        protected void SelectTargetChanged(object param)
        {
            // Rebuilds ProductList from TotalProductList by exact Target match. Because the new
            // collection is always a different object, the ProductList setter runs and selects the
            // first match; when nothing matches, SelectedProduct stays as it was.
            ProductList = new ObservableCollection<Commodity>(TotalProductList.Where(p => p.Target == SelectedTarget).ToList());
        }

        /// <summary>
        /// 超时定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void countTimer_Tick(object sender, EventArgs e)
        {
            // Runs once the interval has passed since QueryByIndex started the timer, if the timer
            // has not been stopped. It stops the timer first so the alert does not repeat on later
            // ticks, and restores the button and busy indicator before the modal alert, whose
            // texts come from the Tip and LangKey_View108 resources.
            timer.Stop();
            BusyIndicatorVisibility = Visibility.Collapsed;
            QueryBtnEnabled = true;

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), Application.Current.Resources["LangKey_View108"].ToString());
            }));
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        /// <param name="obj"></param>
        public void Query(object obj)
        {
            // The lock serializes Query calls on this instance, and ValidCodition lets a subclass
            // reject the input. A valid query restarts at page 1, so a new search does not
            // continue from the page the previous one was on.
            lock (this)
            {
                if (ValidCodition())
                {
                    PagingViewModel.CurrentPageIndex = 1;
                    QueryByIndex("1");
                }
            }
        }

        /// <summary>
        /// 清除非产品和币种外的查询条件
        /// </summary>
        /// <param name="obj"></param>
        public virtual void ResetCondition(object obj)
        {
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="begnum">起始值</param>
        private void QueryByIndex(string begnum = "1")
        {
            // Each request starts from empty results and a disabled query button. All five result
            // collections are cleared whichever one this screen shows, and the timer is started
            // before sending, so a request that gets no response still ends in the timeout alert.
            QueryBtnEnabled = false;
            BusyIndicatorVisibility = Visibility.Visible;
            DealItemCollection.Clear();
            ComRfqItemQueryCollection.Clear();
            ComRfqOrderItemQueryCollection.Clear();
            TerminationApplyItemList.Clear();
            DealItemList.Clear();

            timer.Start();

            TradeDataManager tradeService = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);

            // GenQueryRequest must return a request whose PagedQueryPrivate already exists,
            // because only PagedQueryPublic is created here and the private fields are assigned
            // directly below.
            PagedQueryRequest request = GenQueryRequest();

            #region 通用请求体
            // The same ID is written into the header and, after sending, handed to
            // ParentViewModel.SaveReqest.
            string reqID = ReqIDGen.GenReqID();

            //设置通用请求

            request.PagedQueryPublic = new PagedQueryRequestPublic();
            request.PagedQueryPublic.REQID = reqID; //请求ID
            // USERID and BRANCH are read from DataCenter on every request and converted with
            // ToString, so both must be stored there before a query is made.
            request.PagedQueryPublic.USERID = DataCenter.Instance.GetData("USERID").ToString();    //操作员
            request.PagedQueryPublic.BRANCH = DataCenter.Instance.GetData("BRANCH").ToString();  //所属机构  
            // Local time of the request in yyyy-MM-dd HH:mm:ss form.
            request.PagedQueryPublic.REQTIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            #endregion

            // BEGINNUM is the page index as text: "1" from Query, or the chosen page from paging.
            // FETCHNUM is PagingViewModel.MaxSize as text, so a MaxSize of 20 sends "20".
            request.PagedQueryPrivate.BEGINNUM = begnum;
            request.PagedQueryPrivate.PRODUCTID = ParentViewModel.Product;
            // The 全部 product added in InitQueryParameter is sent as All; any other product is sent
            // by its Name.
            request.PagedQueryPrivate.PRODCODE = SelectedProduct.Name == "全部" ? "All" : SelectedProduct.Name;
            request.PagedQueryPrivate.FETCHNUM = PagingViewModel.MaxSize.ToString();
            // Sending is delegated to action, which InitAction sets when the query parameters
            // are loaded.
            this.action(request);
            // Runs only after the send delegate returns, so if sending throws, the ID is not
            // saved.
            ParentViewModel.SaveReqest(reqID);

        }

        /// <summary>
        /// 验证输入数据
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidCodition()
        {
            // The default accepts every input. An override that returns false makes Query send
            // nothing and leave the button and busy state untouched.
            return true;
        }

        /// <summary>
        /// 响应返回
        /// </summary>
        /// <param name="ack"></param>
        public void ProcessQryAck(PagedQueryResponse ack)
        {

        }

        /// <summary>
        /// 导出excel命令
        /// </summary>
        /// <param name="param"></param>
        public void Export(object param)
        {
            // Expects the DataGrid to export as the command parameter; any other value becomes
            // null and is passed to ComExportExcelHandler as null.
            DataGrid dataGrid = param as DataGrid;

            string directory = System.Environment.CurrentDirectory;

            SaveFileDialog sfd = new SaveFileDialog();
            // This is only the suggested name; the user can change the name and folder, and the
            // filter offers .csv files.
            sfd.FileName = FileName + DateTime.Now.ToString("yyyy-MM-dd");
            sfd.DefaultExt = ".csv";
            sfd.Filter = "Excel (.csv)|*.csv";

            // ShowDialog returns a nullable bool, so cancelling or closing the dialog gives false
            // or null, and nothing is exported.
            if (sfd.ShowDialog() == true)
            {
                if (string.IsNullOrEmpty(sfd.FileName))
                {
                    AlertWindow.ShowDialog("错误提示", "文件名异常，需要输入文件名");
                    return;
                }
                try
                {
                    // ExportExcel reports success as true and failure as false. An exception
                    // thrown during export is caught and shown with its message instead of leaving
                    // the command.
                    if (ComExportExcelHandler.ExportExcel(sfd.FileName, dataGrid))
                    {
                        AlertWindow.ShowDialog("", "导出成功");
                    }
                    else
                    {
                        AlertWindow.ShowDialog("", "导出失败");
                    }
                }
                catch (Exception ex)
                {
                    AlertWindow.ShowDialog("失败提示", "导出失败：" + ex.Message);
                }
            }
        }
    }
}
