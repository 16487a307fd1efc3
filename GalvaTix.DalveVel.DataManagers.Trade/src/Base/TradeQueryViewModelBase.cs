/*
 * Base view model for paged trade query pages. It builds FMTS_10019 requests from the query type,
 * the chosen counterparty and a 1-based start record, sends them through dataService.TradeQuery,
 * and fills ResultCollection when GetQueryResult receives a response. Paging state is kept as
 * strings (CurrentIndex, TotalPage, TotalNum, RedirectPage). Each page command works out a start
 * record from MaxRows, updates CurrentIndex, sends a request, starts a 20-second timer and shows
 * the progress bar. GetQueryResult stops the timer and recomputes the page count and button
 * states; if the timer fires first, an alert is shown instead. Subclasses supply GetQueryParameter
 * and must set MaxRows, dataService and ParentViewModel before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using ORDER = GalvaTix.DalveVel.Infrastructure.Entity.Trade.ORDER;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// 询价查询、报价查询页面基类
    /// </summary>
    public abstract class TradeQueryViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Page size, sent as QRYNUMS and used as the divisor in every page calculation. It
        /// defaults to 0, so it must be set to a positive value before Query or any page command
        /// runs, or the division throws DivideByZeroException.
        /// </summary>
        public int MaxRows;

        /// <summary>
        /// 查询的类型：以交易员身份查、以机构身份查
        /// </summary>
        private string qurType = "Trader";
        /// <summary>
        /// Backing field for TradeDetailQueryConfig. Nothing else in this class reads or writes it.
        /// </summary>
        public string _tradeDetailQueryConfig = string.Empty;//查询所有字段配置

        /// <summary>
        /// 查询的类型列表，以交易员查和以机构查
        /// </summary>
        private ObservableCollection<string> queryTypeList = new ObservableCollection<string> { "Trader", "Branch" };

        /// <summary>
        /// Every query and page command calls TradeQuery on this. Only the second constructor
        /// assigns it, so with the parameterless constructor a subclass must assign it before the
        /// first query.
        /// </summary>
        public DistributeDataServiceBase dataService;
        /// <summary>
        /// Backing field for the ColumnConfigViewModel property.
        /// </summary>
        private ColumnConfigViewModel columnConfigViewModel;

        /// <summary>
        /// 对手方列表，如何取值未确定
        /// </summary>
        private ConterPartySource conterPartyList = new ConterPartySource();

        /// <summary>
        /// 查询出的报价列表
        /// </summary>
        private ObservableCollection<ORDER> resultCollection = new ObservableCollection<ORDER>();

        /// <summary>
        /// 查询按钮绑定的命令
        /// </summary>
        private ICommand _queryCommand = null;

        /// <summary>
        /// 输入发起参数
        /// </summary>
        public abstract void GetQueryParameter();

        /// <summary>
        /// Starts as "zh-CN" and is replaced with the SHORTLANGUAGE value from DataCenter whenever
        /// GetValue runs.
        /// </summary>
        private string language = "zh-CN";

        /// <summary>
        /// Calls the abstract GetQueryParameter from the constructor, so the override runs before
        /// the derived class's own constructor body. Fields that the derived constructor body sets
        /// are not yet set at that point. Only this constructor ties QueryCommand's CanExecute to
        /// CanQuery.
        /// </summary>
        public TradeQueryViewModelBase()
        {
            //查询命令
            QueryCommand = new BasicCommand<object>(Query, param => CanQuery());

            //输入发起参数
            GetQueryParameter();

            //点击“首页“按钮
            ToFirstCommand = new BasicCommand<object>(ToFirst);
            //点击“最后一页”按钮
            ToEndCommand = new BasicCommand<object>(ToEnd);
            //点击“上页”按钮
            DownCommand = new BasicCommand<object>(ToPre);
            //点击“下页”按钮
            UpCommand = new BasicCommand<object>(ToNext);
            //页面跳转
            RedirectCommand = new BasicCommand<object>(Redirect);

            // 20000 ms gives each request 20 seconds before timer_Elapsed shows the timeout alert.
            // The handler is removed before it is added so it can never be attached twice.
            timer.Interval = 20000;
            timer.Elapsed -= timer_Elapsed;
            timer.Elapsed += timer_Elapsed;

            // A culture change relocalizes the query type list through GetValue. A parameter
            // change reruns GetQueryParameter so the subclass can reload its inputs.
            EventAggregator.Instance.GetEvent<CultureChangedEvent>().Subscribe(GetValue);
            EventAggregator.Instance
                .GetEvent<ParameterPropChangedEvent>()
                .Subscribe(n =>
                {
                    GetQueryParameter();
                });
        }

        /// <summary>
        /// 继续添加判断查询条件
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanQuery()
        {
            // The default always allows querying; subclasses override this to add conditions. Only
            // the parameterless constructor consults it.
            return true;
        }

        /// <summary>
        /// Same wiring as the parameterless constructor, except that QueryCommand has no CanExecute
        /// predicate here and dataService is stored from the argument.
        /// </summary>
        public TradeQueryViewModelBase(DistributeDataServiceBase dataService, string config, ColumnConfigViewModel ColumnConfigViewModel)
        {
            QueryCommand = new BasicCommand<object>(Query);
            //输入发起参数
            GetQueryParameter();
            //点击“首页“按钮
            ToFirstCommand = new BasicCommand<object>(ToFirst);
            //点击“最后一页”按钮
            ToEndCommand = new BasicCommand<object>(ToEnd);
            //点击“上页”按钮
            DownCommand = new BasicCommand<object>(ToPre);
            //点击“下页”按钮
            UpCommand = new BasicCommand<object>(ToNext);
            //页面跳转
            RedirectCommand = new BasicCommand<object>(Redirect);

            // Assigned after GetQueryParameter has already run, so an override cannot use
            // dataService while this constructor is running.
            this.dataService = dataService;
            timer.Interval = 20000;
            timer.Elapsed -= timer_Elapsed;
            timer.Elapsed += timer_Elapsed;

            EventAggregator.Instance.GetEvent<CultureChangedEvent>().Subscribe(GetValue);
            EventAggregator.Instance
                .GetEvent<ParameterPropChangedEvent>()
                .Subscribe(n =>
                {
                    GetQueryParameter();
                });
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why timer_Elapsed
        /// marshals the alert onto the WPF dispatcher.
        /// </summary>
        public System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Timeout path for a request that got no GetQueryResult call within the interval.
        /// </summary>
        public void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first keeps the alert from firing again on the next interval.
            timer.Stop();
            // Dispatcher.Invoke runs the alert on the UI thread and blocks this thread until it
            // returns, so the progress bar is hidden only after that.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog(System.Windows.Application.Current.Resources["Tip"].ToString(), System.Windows.Application.Current.Resources["LangKey_View95"].ToString());
            }));
            // Set from the timer thread; the change notification goes to the binding from there.
            ProcessorBarVisibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Rebuilds the query type list in the new language and keeps the same position selected.
        /// For example, if QurType is at index 0, it becomes the localized LangKey_View30 text. If
        /// QurType is not in the list, IndexOf returns -1 and ElementAt throws.
        /// </summary>
        public virtual void GetValue(string lang)
        {
            // Takes the localized strings from the first merged dictionary of the application
            // resources.
            var merge = Application.Current.Resources.MergedDictionaries[0];

            var index = QueryTypeList.IndexOf(QurType);

            // For the query to filter by trader or branch, these localized strings must equal one
            // of the literals that GenerateFMTS10019 compares QurType against. Otherwise neither
            // QURUSER nor QURUSERBRANCH is set.
            QueryTypeList = new ObservableCollection<string> { (string)merge["LangKey_View30"], (string)merge["LangKey_View65"] };

            QurType = this.QueryTypeList.ElementAt(index);
            // Reads SHORTLANGUAGE with ToString, so a missing DataCenter entry would throw here.
            this.Language = DataCenter.Instance.GetData("SHORTLANGUAGE").ToString();
        }

        /// <summary>
        /// Selected query type text. GenerateFMTS10019 matches it against fixed Chinese and English
        /// labels to choose between a user-level and a branch-level query.
        /// </summary>
        public string QurType
        {
            get { return qurType; }
            set
            {
                if (value != this.qurType)
                {
                    qurType = value;
                    OnPropertyChanged("QurType");
                }
            }
        }

        /// <summary>
        /// Plain pass-through with no change notification, unlike the other properties.
        /// </summary>
        public string TradeDetailQueryConfig
        {
            get { return _tradeDetailQueryConfig; }
            set { _tradeDetailQueryConfig = value; }
        }

        public ColumnConfigViewModel ColumnConfigViewModel
        {
            get { return columnConfigViewModel; }
            set
            {
                if (value != this.columnConfigViewModel)
                {
                    this.columnConfigViewModel = value;
                    OnPropertyChanged("ColumnConfigViewModel");
                }
            }
        }

        /// <summary>
        /// 查询类型列表
        /// </summary>
        public ObservableCollection<string> QueryTypeList
        {
            get
            {
                return queryTypeList;
            }
            set
            {
                if (value != this.queryTypeList)
                {
                    this.queryTypeList = value;
                    OnPropertyChanged("QueryTypeList");
                }
            }
        }

        /// <summary>
        /// 对手方列表
        /// </summary>
        public ConterPartySource ConterPartyList
        {
            // Replacing the list auto-selects its first entry when it is non-empty. Changes made
            // in place, as InitConterPartyList does, do not go through this setter.
            get { return conterPartyList; }
            set
            {
                if (this.conterPartyList != value)
                {
                    conterPartyList = value;
                    if (conterPartyList != null && conterPartyList.Count > 0)
                    {
                        SelectedConterParty = conterPartyList[0];
                    }
                    OnPropertyChanged("ConterPartyList");
                }
            }
        }

        /// <summary>
        /// 选中的对手方
        /// </summary>
        private TARGET selectedConterParty;

        /// <summary>
        /// Query returns early while this is null. GenerateFMTS10019 sends its QueryName as TARGET.
        /// </summary>
        public TARGET SelectedConterParty
        {
            get { return selectedConterParty; }
            set
            {
                if (value != this.selectedConterParty)
                {
                    selectedConterParty = value;
                    OnPropertyChanged("SelectedConterParty");
                }
            }
        }

        /// <summary>
        /// 查询出的报价明细（结果集）
        /// </summary>
        public ObservableCollection<ORDER> ResultCollection
        {
            // Cleared at the start of every query or page command and refilled only by
            // GetQueryResult.
            get { return resultCollection; }
            set
            {
                if (value != resultCollection)
                {
                    resultCollection = value;
                    OnPropertyChanged("ResultCollection");
                }
            }
        }

        /// <summary>
        /// Snapshot of QurType taken at the last Query.
        /// </summary>
        protected string QueryType { get; set; }
        /// <summary>
        /// False until the first Query; while false, RedirectPage skips its validation.
        /// </summary>
        protected bool Queried { get; set; }

        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand QueryCommand
        {
            get { return _queryCommand; }
            set
            {
                if (value != _queryCommand)
                {
                    _queryCommand = value;
                    OnPropertyChanged("QueryCommand");
                }
            }
        }

        public string Language
        {
            get { return language; }
            set
            {
                if (value != this.language)
                {
                    this.language = value;
                    OnPropertyChanged("Language");
                }
            }
        }
        /// <summary>
        /// Starts a new query from page 1. It resets the paging fields and then requests the first
        /// MaxRows records.
        /// </summary>
        protected void Query(object param)
        {
            this.ResultCollection.Clear();
            CurrentIndex = "1";
            ///各字段初始化
            TotalNum = "0";
            TotalPage = "1";
            // Assigned before Queried is set, so on the first query this reset does not touch
            // RedirectBtnVisibility.
            RedirectPage = "";
            QueryType = QurType;
            Queried = true;

            #region 查询逻辑

            // With no counterparty selected, the paging fields are still reset but no request is
            // sent and the timer is not started.
            if (SelectedConterParty.IsNull()) return;
            // The default start position "1" requests the first page.
            this.dataService.TradeQuery(GenerateFMTS10019());
            timer.Start();
            ProcessorBarVisibility = Visibility.Visible;
            #endregion
        }

        #region 查询结果

        /// <summary>
        /// 一页查询结果：填充结果集，并按总记录数与每页笔数算出总页数和翻页按钮是否可用
        /// </summary>
        public void GetQueryResult(FMTS_10019_RES data)
        {
            // Stopping the timer first prevents the timeout alert from appearing after a response
            // has arrived.
            timer.Stop();
            ProcessorBarVisibility = Visibility.Collapsed;
            this.ResultCollection.Clear();
            // A null ORDERS list leaves the result collection empty.
            if (data.ORDERS.NotNull())
            {
                data.ORDERS.ForEach(order => this.ResultCollection.Add(order));
            }
            int total;
            // A missing or non-numeric TOTALNUM leaves total at 0.
            int.TryParse(data.TOTALNUM, out total);
            TotalNum = total.ToString();
            // Ceiling division with at least one page. For example, with total 45 and MaxRows 20,
            // (45 + 19) / 20 = 3; with total 0, the result 0 is raised to 1.
            TotalPage = Math.Max(1, (total + MaxRows - 1) / MaxRows).ToString();
            // Previous is enabled past page 1, and next is enabled before the last page. With
            // CurrentIndex "3" and TotalPage "3", Up is false and Down is true.
            DownBtnVisibility = int.Parse(CurrentIndex) > 1;
            UpBtnVisibility = int.Parse(CurrentIndex) < int.Parse(TotalPage);
        }

        /// <summary>
        /// 查询总记录数（五万笔截断）
        /// </summary>
        private string totalNum;

        public string TotalNum
        {
            get { return totalNum; }
            set
            {
                if (value != totalNum)
                {
                    totalNum = value;
                    OnPropertyChanged("TotalNum");
                }
            }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        private string currentIndex;

        /// <summary>
        /// 1-based page number held as text and read with int.Parse by GetQueryResult and the page
        /// commands. Query sets it to "1"; before that it is null, and any page command would
        /// throw.
        /// </summary>
        public string CurrentIndex
        {
            get { return currentIndex; }
            set
            {
                if (value != currentIndex)
                {
                    currentIndex = value;
                    OnPropertyChanged("CurrentIndex");
                }
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        private string totalPage;

        /// <summary>
        /// Computed only in GetQueryResult; Query resets it to "1". ToEnd and Redirect parse it.
        /// </summary>
        public string TotalPage
        {
            get { return totalPage; }
            set
            {
                if (value != totalPage)
                {
                    totalPage = value;
                    OnPropertyChanged("TotalPage");
                }
            }
        }

        /// <summary>
        /// 上一页按钮(DownCommand)是否可用
        /// </summary>
        private bool downBtnVisibility;


        /// <summary>
        /// Despite the name, this is a bool flag for whether the previous-page command is enabled.
        /// </summary>
        public bool DownBtnVisibility
        {
            get { return downBtnVisibility; }
            set
            {
                if (value != this.downBtnVisibility)
                {
                    this.downBtnVisibility = value;
                    OnPropertyChanged("DownBtnVisibility");
                }
            }
        }

        /// <summary>
        /// 下一页按钮(UpCommand)是否可用
        /// </summary>
        private bool upBtnVisibility;

        public bool UpBtnVisibility
        {
            get { return upBtnVisibility; }
            set
            {
                if (value != this.upBtnVisibility)
                {
                    this.upBtnVisibility = value;
                    OnPropertyChanged("UpBtnVisibility");
                }
            }
        }

        /// <summary>
        /// 页面跳转是否可用
        /// </summary>
        private bool redirectBtnVisibility;

        public bool RedirectBtnVisibility
        {
            get { return redirectBtnVisibility; }
            set
            {
                if (value != this.redirectBtnVisibility)
                {
                    this.redirectBtnVisibility = value;
                    OnPropertyChanged("RedirectBtnVisibility");
                }
            }
        }


        /// <summary>
        /// 定位页
        /// </summary>
        private string redirectPage;

        /// <summary>
        /// After a query, the redirect button is enabled only for a whole number no greater than
        /// TotalPage. For example, with TotalPage "3", "5" disables it, while "0" enables it and
        /// Redirect later clamps it to page 1.
        /// </summary>
        public string RedirectPage
        {
            get { return redirectPage; }
            set
            {
                if (value != redirectPage)
                {
                    redirectPage = value;
                    if (Queried)
                    {
                        if (string.IsNullOrEmpty(value))
                        {
                            RedirectBtnVisibility = false;
                        }
                        else
                        {
                            int re;
                            if (Queried && int.TryParse(value, out re) && re <= int.Parse(TotalPage))
                            {
                                RedirectBtnVisibility = true;
                            }
                            else
                            {
                                RedirectBtnVisibility = false;
                            }
                        }
                    }
                    // Raised whether or not validation ran, so the binding always sees the new
                    // text.
                    OnPropertyChanged("RedirectPage");
                }
            }
        }
        #endregion

        #region 页面操作

        /// <summary>
        /// 首页
        /// </summary>
        private ICommand toFirstCommand = null;

        /// <summary>
        /// 上一页
        /// </summary>
        private ICommand downCommand = null;

        /// <summary>
        /// 下一页
        /// </summary>
        private ICommand upCommand = null;

        /// <summary>
        /// 末页
        /// </summary>
        private ICommand toEndCommand = null;

        /// <summary>
        /// 定位页
        /// </summary>
        private ICommand redirectCommand = null;

        /// <summary>
        /// The five page commands are set by the constructors and raise change notification only
        /// when replaced.
        /// </summary>
        public ICommand ToFirstCommand
        {
            get { return toFirstCommand; }
            set
            {
                if (value != this.toFirstCommand)
                {
                    this.toFirstCommand = value;
                    OnPropertyChanged("ToFirstCommand");
                }
            }
        }

        public ICommand DownCommand
        {
            get { return downCommand; }
            set
            {
                if (value != this.downCommand)
                {
                    this.downCommand = value;
                    OnPropertyChanged("DownCommand");
                }
            }
        }

        public ICommand UpCommand
        {
            get { return upCommand; }
            set
            {
                if (value != this.upCommand)
                {
                    this.upCommand = value;
                    OnPropertyChanged("UpCommand");
                }
            }
        }

        public ICommand ToEndCommand
        {
            get { return toEndCommand; }
            set
            {
                if (value != this.toEndCommand)
                {
                    this.toEndCommand = value;
                    OnPropertyChanged("ToEndCommand");
                }
            }
        }

        public ICommand RedirectCommand
        {
            get { return redirectCommand; }
            set
            {
                if (value != this.redirectCommand)
                {
                    this.redirectCommand = value;
                    OnPropertyChanged("RedirectCommand");
                }
            }
        }

        /// <summary>
        /// 首页操作
        /// </summary>
        /// <param name="obj"></param>
        public void ToFirst(object obj)
        {
            // Requests records from 1 onward. Unlike Query, it keeps TotalNum, TotalPage and
            // RedirectPage unchanged until the response arrives.
            this.ResultCollection.Clear();
            CurrentIndex = "1";
            this.dataService.TradeQuery(GenerateFMTS10019());
            timer.Start();
            ProcessorBarVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 末页
        /// </summary>
        /// <param name="obj"></param>
        public void ToEnd(object obj)
        {
            // Jumps to the last page known from the previous response.
            this.ResultCollection.Clear();

            int startIndex = 1;

            if (int.Parse(TotalPage) - 1 > 0)
            {
                // For example, with TotalPage 3 and MaxRows 20, startIndex = 2 * 20 + 1 = 41, and
                // CurrentIndex becomes 41 / 20 + 1 = 3.
                startIndex = (int.Parse(TotalPage) - 1) * MaxRows + 1;
            }

            CurrentIndex = ((startIndex / MaxRows) + 1).ToString();
            this.dataService.TradeQuery(GenerateFMTS10019(startIndex.ToString()));
            timer.Start();
            ProcessorBarVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 上一页操作
        /// </summary>
        /// <param name="obj"></param>
        public void ToPre(object obj)
        {
            // Goes back one page, or stays at record 1 when on page 1 or 2.
            this.ResultCollection.Clear();

            int startIndex = 1;

            if (int.Parse(CurrentIndex) - 2 > 0)
            {
                // For example, on page 3 with MaxRows 20, startIndex = 1 * 20 + 1 = 21, and
                // CurrentIndex becomes 21 / 20 + 1 = 2.
                startIndex = (int.Parse(CurrentIndex) - 2) * MaxRows + 1;
            }

            CurrentIndex = ((startIndex / MaxRows) + 1).ToString();
            this.dataService.TradeQuery(GenerateFMTS10019(startIndex.ToString()));
            timer.Start();
            ProcessorBarVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 下一页操作
        /// </summary>
        /// <param name="obj"></param>
        public void ToNext(object obj)
        {
            // Goes forward one page. On the last page it re-requests the same page.
            this.ResultCollection.Clear();

            var srv = DataCenter.CreateInstance().GetDataService<DistributeDataService>();

            int startIndex = (int.Parse(CurrentIndex) - 1) * MaxRows + 1;//当前页起始位

            // For example, with MaxRows 20 and TotalPage 3: on page 2, startIndex moves from 21 to
            // 41 (page 3); on page 3, it stays 41.
            if (int.Parse(CurrentIndex) + 1 <= Int32.Parse(TotalPage))//当前页加一小于总页数，启始位加，反之不变
            {
                startIndex = int.Parse(CurrentIndex) * MaxRows + 1;
            }
            CurrentIndex = ((startIndex / MaxRows) + 1).ToString();
            this.dataService.TradeQuery(GenerateFMTS10019(startIndex.ToString()));
            timer.Start();
            ProcessorBarVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Builds one request. Every call also registers a new request id via SaveReqId, so each
        /// call has a side effect even if the result is discarded.
        /// </summary>
        public virtual FMTS_10019 GenerateFMTS10019(string startIndex = "1")
        {
            var ales10019 = new FMTS_10019();

            // Both Chinese and English labels are accepted. If QurType matches neither group, the
            // request carries neither a user nor a branch filter.
            if (qurType == "交易员" || qurType == "Trader")
            {
                //区分交易员还是机构报价查询
                //交易员，取交易员编号
                ales10019.QURUSER = (DataCenter.Instance.GetData("USERID")).ToString();
            }
            else if (qurType == "机构" || qurType == "Institute" || qurType == "Branch")
            {
                //区分交易员还是机构报价查询
                //机构，取机构编号
                ales10019.QURUSERBRANCH = (DataCenter.Instance.GetData("BRANCH")).ToString();
            }

            // Registers the new id against ParentViewModel in TradeDataManager.
            ales10019.REQID = SaveReqId();//请求ID
            // 1-based record position sent as text, for example "41" for page 3 at 20 rows per
            // page.
            ales10019.QRYBEGINPOS = startIndex;//起始位
            ales10019.QRYNUMS = MaxRows.ToString();//查询笔数
            ales10019.REQTIME = DateTime.Now;//请求时间
            ales10019.USERBRANCH = (DataCenter.Instance.GetData("BRANCH")).ToString();
            // A null SelectedConterParty throws here, since only Query checks for null. The "All"
            // entry sends an empty string.
            ales10019.TARGET = SelectedConterParty.QueryName;//对端
            // Requires ParentViewModel and its PlugInInfoModel to be set.
            ales10019.PROD = ParentViewModel.PlugInInfoModel.Product;
            ales10019.TRADETYPE = ParentViewModel.PlugInInfoModel.TradeType;
            // Requires SHORTLANGUAGE to be present in DataCenter, since ToString is called on it
            // directly.
            ales10019.LOCALE = DataCenter.Instance.GetData("SHORTLANGUAGE").ToString();

            return ales10019;
        }

        /// <summary>
        /// 页面跳转
        /// </summary>
        /// <param name="obj"></param>
        public void Redirect(object obj)
        {
            // Jumps to the page typed into RedirectPage, clamped to the range 1 to TotalPage.
            this.ResultCollection.Clear();

            var srv = DataCenter.CreateInstance().GetDataService<DistributeDataService>();

            // int.Parse throws when RedirectPage is empty or non-numeric.
            int rePage = Int32.Parse(RedirectPage);

            // For example, "0" becomes page 1, and "7" with TotalPage 3 becomes page 3.
            if (rePage < 1)
            {
                rePage = 1;
            }
            else if (rePage > Int32.Parse(TotalPage))
            {
                rePage = Int32.Parse(TotalPage);
            }

            // Converts the page number to a start record. For page 3 with MaxRows 20, this gives
            // 41, and CurrentIndex becomes 41 / 20 + 1 = 3.
            rePage = MaxRows * (rePage - 1) + 1;
            CurrentIndex = ((rePage / MaxRows) + 1).ToString();
            this.dataService.TradeQuery(GenerateFMTS10019(rePage.ToString()));
            timer.Start();
            ProcessorBarVisibility = Visibility.Visible;
        }
        #endregion

        #region 数据存储

        /// <summary>
        /// 保存ViewModel和ReqId的映射，一个TradeViewModelBase可能会对应多个请求ID（查价、报价、实盘报价等）
        /// </summary>
        /// <returns></returns>
        protected string SaveReqId()
        {
            // Generates a fresh id for each request.
            string reqId = ReqIDGen.GenReqID();//生成请求ID
            var dataManager = DataCenter.Instance.GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);//从Domain中获取对象
            // Each call adds one id-to-ParentViewModel entry; nothing in this class removes
            // entries.
            dataManager.ReqToTradeViewModel.Add(reqId, ParentViewModel);
            return reqId;
        }

        #endregion

        /// <summary>
        /// 所属的ViewModel
        /// </summary>
        public TradeViewModelBase ParentViewModel { get; set; }

        /// <summary>
        /// 查询加载进度条是否显示
        /// </summary>
        private Visibility processorBarVisibility = Visibility.Collapsed;

        /// <summary>
        /// Shown by every request and hidden by GetQueryResult or by the timeout handler.
        /// </summary>
        public Visibility ProcessorBarVisibility
        {
            get => this.processorBarVisibility;
            set
            {
                if (value != this.processorBarVisibility)
                {
                    this.processorBarVisibility = value;
                    OnPropertyChanged("ProcessorBarVisibility");
                }
            }
        }

        /// <summary>
        /// 初始化对手方列表
        /// </summary>
        /// <param name="TARGETS"></param>
        internal void InitConterPartyList(List<TARGET> TARGETS)
        {
            // Edits the existing list in place, so the ConterPartyList setter does not run; that
            // is why the "All" entry is selected explicitly below.
            ConterPartyList.Clear();
            // The empty QueryName on this "All" entry is what GenerateFMTS10019 sends as TARGET
            // when no specific counterparty is chosen.
            TARGET temp = new TARGET { NAME = System.Windows.Application.Current.Resources["All"].ToString(), QueryName = "" };
            ConterPartyList.Add(temp);
            SelectedConterParty = temp;
            // Each copied entry gets its NAME as QueryName. A null TARGETS list throws only after
            // the list has already been reset to the single "All" entry.
            TARGETS.ForEach(s =>
            {
                ConterPartyList.Add(new TARGET { NAME = s.NAME, QueryName = s.NAME });
            });
        }
        /// <summary>
        /// 方向类型转换
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private string ParseSide(string p)
        {
            // Maps side codes "1" through "6" to English labels. Any other value, including null,
            // gives "Unknown".
            switch (p)
            {
                case "1":
                    return "Buy";
                case "2":
                    return "Sell";
                case "3":
                    return "Buy and Sell";
                case "4":
                    return "Sell and Buy";
                case "5":
                    return "Lend(indepositdeals)";
                case "6":
                    return "Borrow(indepositdeals)";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// 报价类型转换
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string ParseOrderType(string type)
        {
            // Maps the order type codes "1", "2", "4" and "D". Any other code, including "3",
            // gives "Unknown".
            switch (type)
            {
                case "1":
                    return "Market";
                case "2":
                    return "Limit";
                case "4":
                    return "Stop_Limit";
                case "D":
                    return "PreviousQuote";
                default:
                    return "Unknown";
            }
        }
    }
}
