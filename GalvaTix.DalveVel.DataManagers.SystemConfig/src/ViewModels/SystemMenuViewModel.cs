/*
 * View model behind the system settings window: it mirrors appSettings keys as change-notifying
 * properties, switches between four settings pages and writes edits back. The constructor gets the
 * config manager first and then calls ReadConfig, which pushes every stored value through the
 * property setters. Save checks the two maximum/warning pairs, writes each key with the
 * SetConfigValue extension, reloads the values and publishes a "reload" parameter event. Cancel
 * only reloads, which discards unsaved edits. The menu commands set the four Visibility properties
 * so that exactly one page ends up visible.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using System.Windows.Controls;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
namespace GalvaTix.DalveVel.DataManagers.SystemConfig.ViewModels
{
    public class SystemMenuViewModel : ViewModelBase
    {
        #region 成员变量

        #region 通讯设置

        /// <summary>
        /// 交易IP
        /// </summary>
        string serverIPTrade; 
        /// <summary>
        /// 行情IP
        /// </summary>
        string serverIPQuote; 
        /// <summary>
        /// 行情端口
        /// </summary>
        int serverPortQuote; 
        /// <summary>
        /// 交易端口
        /// </summary>
        int serverPortTrade;
        /// <summary>
        /// 登录IP
        /// </summary>
        String serverIPLogin;
        /// <summary>
        /// 登录端口
        /// </summary>
        int serverPortLogin; 
        /// <summary>
        /// 请求超时时间
        /// </summary>
        int timeout; 
        /// <summary>
        /// 心跳间隔
        /// </summary>
        int heartBeatInterval; 
        ///<summary> 
        ///无消息通讯间隔
        ///</summary> 
        int heartBeatNoMessageInterval;
        /// <summary>
        /// 断开重连等待时间
        /// </summary>
        int reconnDelay;
        /// <summary>
        /// 重连间隔
        /// </summary>
        int reconnectInterval;
        #endregion 

        #region 会话标识配置

        /// <summary>
        /// 会话标识
        /// </summary>
       string ssicflag;
        /// <summary>
        /// 交易对手
        /// </summary>
        string counterParty; 

        #endregion

        #region 发送和接收队列配置
        /// <summary>
        /// 最大行数
        /// </summary>
       int maxRows; 
        /// <summary>
        /// （外汇单笔业务）最大订阅量
        /// </summary>
        int maxSubNum; 
        /// <summary>
        /// 原油大币种最大订阅量
        /// </summary>
        int crudeOilMaxSubNum;
        /// <summary>
        /// （外汇单笔业务）预警阀值
        /// </summary>
       int warnSubNum; 
        /// <summary>
        /// 原油预警阀值
        /// </summary>
        int crudeOilWarnSubNum;
        #endregion 

        #region 外汇收益率 计算模块设置
        /// <summary>
        /// 收益计算
        /// </summary>
       int calcYield; 
        /// <summary>
        /// 自动点价
        /// </summary>
        Int32 autoQuote;
        /// <summary>
        /// 收益率偏离度
        /// </summary>
       double yieldDeviation; 
        #endregion 

        #region 自动更新配置
        /// <summary>
        /// 更新ftp地址
        /// /// </summary>
        string updateSoftIP;
        /// <summary>
        /// 更新文件地址（HTTP）
        /// </summary>
        string updateSoftCheckUrl;
        #endregion 

        #region 交易提示设置
        /// <summary>
        /// 提示框显示时间
        /// </summary>
       int tipWindowShowCount; 
        /// <summary>
        /// 是否自动关闭
        /// </summary>
        string tipWindowAutoClose;
        /// <summary>
        /// 是否自动更新
        /// </summary>
        string autoUpdate;
        #endregion 

        #region 命令
        /// <summary>
        /// Both commands are built once in the constructor and bound to Save and Cancel.
        /// </summary>
        ICommand saveCommand; 
        ICommand cancelCommand;
        #endregion 

        #region 菜单命令
        /// <summary>
        /// 系统参数配置命令
        /// </summary>
        ICommand sysConfigCommand; 
        /// <summary>
        /// 外汇参数配置命令
        /// </summary>
        ICommand fxConfigCommand; 
        /// <summary>
        /// 原油参数配置命令
        /// </summary>
       ICommand crudeOilConfigCommand;
        /// <summary>
        /// 子弹阻劫配置命令
        /// </summary>
        ICommand bondConfigCommand;
        #endregion
        #region 页面路由
        /// <summary>
        /// 系统参数配置Visibility
        /// </summary>
        Visibility systemConfigVisibility = Visibility.Visible;
        /// <summary>
        /// 外汇参数配置Visibility
        /// </summary>
        Visibility fxConfigVisibility = Visibility.Collapsed;
        /// <summary>
        /// 原油参数配置Visibility
        /// </summary>
        Visibility crudeOilConfigVisibility = Visibility.Collapsed;
        /// <summary>
        /// 子弹阻劫配置Visibility
        /// </summary>
        Visibility bondConfigVisibility = Visibility.Collapsed;
        /// <summary>
        /// 子弹阻劫Enable
        /// </summary>
        bool bondConfigEnable = false;
        /// <summary>
        /// 外汇参数配置按钮Enable
        /// </summary>
        bool fxConfigEnable = false;
        /// <summary>
        /// 原油参数配置按钮Enable
        /// </summary>
        bool crudeOilConfigEnable = false;
        #endregion
        #region 配置管理器

        /// <summary>
        /// Assigned from ConfigFactory in the constructor; ReadConfig reads this field directly, so
        /// it must be set before ReadConfig runs.
        /// </summary>
        IConfigManager configManager; 
        #endregion 

        #region 状态变量
        /// <summary>
        /// Save sets this back to false after a successful write; no method in this class sets it
        /// to true.
        /// </summary>
        bool isBusy; 
        #endregion 
        #endregion 

        public Window windowInstance { get; set; }

        #region 公开属性

        #region 通讯设置

        /// <summary>
        /// Every value property below follows one pattern: the setter stores the value and raises
        /// PropertyChanged only when it differs from the current one, so assigning the same value
        /// again is silent.
        /// </summary>
        public string ServerIPTrade
        {
            get { return this.serverIPTrade; }
            set
            {
                // Strings are compared by text with !=, so a different string instance holding the
                // same characters raises no change.
                if (value != this.serverIPTrade)
                {
                    this.serverIPTrade = value;
                    OnPropertyChanged("ServerIPTrade");
                }
            }
        }

        public string ServerIPQuote
        {
            get { return this.serverIPQuote; }
            set
            {
                if (value != this.serverIPQuote)
                {
                    this.serverIPQuote = value;
                    OnPropertyChanged("ServerIPQuote");
                }
            }
        }

        public string ServerIPLogin
        {
            get { return this.serverIPLogin; }
            set
            {
                if (value != this.serverIPLogin)
                {
                    this.serverIPLogin = value;
                    OnPropertyChanged("ServerIPLogin");
                }
            }
        }

        public int ServerPortQuote
        {
            get { return this.serverPortQuote; }
            set
            {
                if (value != this.serverPortQuote)
                {
                    this.serverPortQuote = value;
                    OnPropertyChanged("ServerPortQuote");
                }
            }
        }

        public int ServerPortTrade
        {
            get { return this.serverPortTrade; }
            set
            {
                if (value != this.serverPortTrade)
                {
                    this.serverPortTrade = value;
                    OnPropertyChanged("ServerPortTrade");
                }
            }
        }

        public int ServerPortLogin
        {
            get { return this.serverPortLogin; }
            set
            {
                if (value != this.serverPortLogin)
                {
                    this.serverPortLogin = value;
                    OnPropertyChanged("ServerPortLogin");
                }
            }
        }

        public int Timeout
        {
            get { return this.timeout; }
            set
            {
                // This compares against the Timeout getter, which returns the same field, so it
                // behaves like the other setters.
                if (value != this.Timeout)
                {
                    this.timeout = value;
                    OnPropertyChanged("Timeout");
                }
            }
        }

        public int HeartBeatInterval
        {
            get { return this.heartBeatInterval; }
            set
            {
                if (value != this.heartBeatInterval)
                {
                    this.heartBeatInterval = value;
                    OnPropertyChanged("HeartBeatInterval");
                }
            }
        }

        public int HeartBeatNoMessageInterval
        {
            get { return this.heartBeatNoMessageInterval; }
            set
            {
                if (value != this.heartBeatNoMessageInterval)
                {
                    this.heartBeatNoMessageInterval = value;
                    OnPropertyChanged("HeartBeatNoMessageInterval");
                }
            }
        }

        public int ReconnDelay
        {
            get { return this.reconnDelay; }
            set
            {
                if (value != this.reconnDelay)
                {
                    this.reconnDelay = value;
                    OnPropertyChanged("ReconnDelay");
                }
            }
        }

        public int ReconnectInterval
        {
            get { return this.reconnectInterval; }
            set
            {
                if (value != this.reconnectInterval)
                {
                    this.reconnectInterval = value;
                    OnPropertyChanged("ReconnectInterval");
                }
            }
        }
        #endregion

        #region 会话标识配置

        /// <summary>
        /// SSICFLAG is read from and written to the key of the same name, as text with no parsing.
        /// </summary>
        public string SSICFLAG
        {
            get { return this.ssicflag; }
            set
            {
                if (value != this.ssicflag)
                {
                    this.ssicflag = value;
                    OnPropertyChanged("SSICFLAG");
                }
            }
        }

        public string CounterParty
        {
            get { return this.counterParty; }
            set
            {
                if (value != this.counterParty)
                {
                    this.counterParty = value;
                    OnPropertyChanged("CounterParty");
                }
            }
        }

        #endregion 

        #region 发送和行情队列配置

        /// <summary>
        /// The four queue limits below are range-free ints; the only rule on them is the
        /// max-greater-than-warning check in Save.
        /// </summary>
        public int MaxRows
        {
            get { return this.maxRows; }
            set
            {
                if (value != this.maxRows)
                {
                    this.maxRows = value;
                    OnPropertyChanged("MaxRows");
                }
            }
        }

        public int MaxSubNum
        {
            get { return this.maxSubNum; }
            set
            {
                if (value != this.maxSubNum)
                {
                    this.maxSubNum = value;
                    OnPropertyChanged("MaxSubNum");
                }
            }
        }

        public int CrudeOilMaxSubNum
        {
            get { return this.crudeOilMaxSubNum; }
            set
            {
                if (value != this.crudeOilMaxSubNum)
                {
                    this.crudeOilMaxSubNum = value;
                    OnPropertyChanged("CrudeOilMaxSubNum");
                }
            }
        }

        public int WarnSubNum
        {
            get { return this.warnSubNum; }
            set
            {
                // Like Timeout, this compares through its own getter, which returns the backing
                // field.
                if (value != this.WarnSubNum)
                {
                    this.warnSubNum = value;
                    OnPropertyChanged("WarnSubNum");
                }
            }
        }

        public int CrudeOilWarnSubNum
        {
            get { return this.crudeOilWarnSubNum; }
            set
            {
                if (value != this.CrudeOilWarnSubNum)
                {
                    this.crudeOilWarnSubNum = value;
                    OnPropertyChanged("CrudeOilWarnSubNum");
                }
            }
        }

        #endregion 

        #region 外汇收益设置

        /// <summary>
        /// CalcYield and AutoQuote are stored as integers and parsed with int.Parse in ReadConfig.
        /// </summary>
        public int CalcYield
        {
            get { return this.calcYield; }
            set
            {
                if (value != this.calcYield)
                {
                    this.calcYield = value;
                    OnPropertyChanged("CalcYield");
                }
            }
        }

        public Int32 AutoQuote
        {
            get { return this.autoQuote; }
            set
            {
                if (value != this.autoQuote)
                {
                    this.autoQuote = value;
                    OnPropertyChanged("AutoQuote");
                }
            }
        }
        public double YieldDeviation
        {
            get { return this.yieldDeviation; }
            set
            {
                // The comparison is exact; because NaN never equals itself, assigning NaN raises
                // PropertyChanged on every assignment.
                if (value != this.yieldDeviation)
                {
                    this.yieldDeviation = value;
                    OnPropertyChanged("YieldDeviation");
                }
            }
        }
        #endregion 

        #region 更新软件配置

        /// <summary>
        /// 获取下载地址
        /// </summary>
        public string UpdateSoftIP
        {
            get { return updateSoftIP; }
            set
            {
                if (value != updateSoftIP)
                {
                    updateSoftIP = value;
                    OnPropertyChanged("UpdateSoftIP");
                }
            }
        }
        /// <summary>
        /// 获取待更新版本的程序版本号
        /// </summary>
        public string UpdateSoftCheckUrl
        {
            get { return updateSoftCheckUrl; }
            set
            {
                if (value != updateSoftCheckUrl)
                {
                    updateSoftCheckUrl = value;
                    OnPropertyChanged("UpdateSoftCheckUrl");
                }
            }
        }
        #endregion 

        #region 提示窗配置
        /// <summary>
        /// The only setter with a range rule: counts from 1 to 30 inclusive are stored, and
        /// anything else is refused with an alert.
        /// </summary>
        public int TipWindowShowCount
        {
            get { return this.tipWindowShowCount; }
            set
            {
                // An unchanged value exits here before the range check, so repeating an
                // out-of-range value that was never stored still reaches the alert, while
                // repeating the current value shows nothing.
                if (value != this.tipWindowShowCount)
                {
                    // Both bounds are inclusive: 1 and 30 are accepted, while 0 or 31 go to the
                    // alert and leave the previous count in place with no change raised.
                    if (value <= 30 && value >= 1)
                    {
                        tipWindowShowCount = value;
                        OnPropertyChanged("TipWindowShowCount");
                    }
                    else
                    {
                        // The title and message come from application resources by key. ReadConfig
                        // also goes through this setter, so a stored count outside 1–30 shows this
                        // alert while the view model is being constructed.
                        AlertWindow.ShowDialog((System.Windows.Application.Current.Resources["Tip"]).ToString(),(System.Windows.Application.Current.Resources["AlertMsgRangeWarn"]).ToString());
                    }
                }
            }
        }

        public string TipWindowAutoClose
        {
            get { return this.tipWindowAutoClose; }
            set
            {
                if (value != this.tipWindowAutoClose)
                {
                    this.tipWindowAutoClose = value;
                    OnPropertyChanged("TipWindowAutoClose");
                }
            }
        }
        #endregion 

        #region 是否自动更新
        /// <summary>
        /// 是否自动更新
        /// </summary>
        public string AutoUpdate
        {
            get { return autoUpdate; }
            set
            {
                if (value != autoUpdate)
                {
                    autoUpdate = value;
                    OnPropertyChanged("AutoUpdate");
                }
            }
        }
        #endregion 

        #region 命令

        /// <summary>
        /// The command properties raise no PropertyChanged; they are assigned in the constructor
        /// before any view reads them.
        /// </summary>
        public ICommand SaveCommand
        {
            get { return saveCommand; }
            set
            {
                if (saveCommand != value)
                    saveCommand = value;
            }
        }

        public ICommand CancelCommand
        {
            get { return cancelCommand; }
            set
            {
                if (cancelCommand != value)
                    cancelCommand = value;
            }
        }

        #endregion 

        #region 菜单命令
        /// <summary>
        /// 系统参数配置命令
        /// </summary>
        public ICommand SysConfigCommand 
        {
            // The four menu commands are created in the constructor and each one runs one of the
            // page-switching methods.
            get { return sysConfigCommand; }
            set
            {
                if (sysConfigCommand != value)
                    sysConfigCommand = value;
            }
        }
        /// <summary>
        /// 外汇参数配置命令
        /// </summary>
        public ICommand FxConfigCommand 
        {
            get { return fxConfigCommand; }
            set
            {
                if (fxConfigCommand != value)
                    fxConfigCommand = value;
            }
        }
        /// <summary>
        /// 原油参数配置命令
        /// </summary>
        public ICommand CrudeOilConfigCommand
        {
            get { return crudeOilConfigCommand; }
            set
            {
                if (crudeOilConfigCommand != value)
                    crudeOilConfigCommand= value;
            }
        }
        /// <summary>
        /// 子弹阻劫配置命令
        /// </summary>
        public ICommand BondConfigCommand 
        {
            get { return bondConfigCommand; }
            set
            {
                if (bondConfigCommand != value)
                    bondConfigCommand= value;

            }
        }
        #endregion 

        #region 页面切换

        /// <summary>
        /// The system page starts visible and the other three start collapsed, matching the state
        /// that SysConfig produces.
        /// </summary>
        public Visibility SystemConfigVisibility
        {
            get { return systemConfigVisibility; }
            set
            {
                if (value != systemConfigVisibility)
                {
                    systemConfigVisibility = value;
                    OnPropertyChanged("SystemConfigVisibility");
                }
            }
        }
        public Visibility FxConfigVisibility
        {
            get { return fxConfigVisibility; }
            set
            {
                if (value != fxConfigVisibility)
                {
                    fxConfigVisibility = value;
                    OnPropertyChanged("FxConfigVisibility");
                }
            }
        }
        public Visibility CrudeOilConfigVisibility
        {
            get { return crudeOilConfigVisibility; }
            set
            {
                if (value != crudeOilConfigVisibility)
                {
                    crudeOilConfigVisibility = value;
                    OnPropertyChanged("CrudeOilConfigVisibility");
                }
            }
        }
        public Visibility BondConfigVisibility
        {
            get { return bondConfigVisibility; }
            set
            {
                if (value != bondConfigVisibility)
                {
                    bondConfigVisibility = value;
                    OnPropertyChanged("BondConfigVisibility");
                }
            }
        }

        /// <summary>
        /// The three Enable flags start false, and no method in this class changes them; they
        /// change only through these setters, which notify on change.
        /// </summary>
        public bool BondConfigEnable
        {
            get { return bondConfigEnable; }
            set { if (value != bondConfigEnable) { bondConfigEnable = value; OnPropertyChanged("BondConfigEnable");} }
        }
        public bool FxConfigEnable
        {
            get { return fxConfigEnable; }
            set { if (value != fxConfigEnable) { fxConfigEnable = value; OnPropertyChanged("FxConfigEnable"); } }
        }
        public bool CrudeOilConfigEnable
        {
            get { return crudeOilConfigEnable;}
            set { if (value != crudeOilConfigEnable) { crudeOilConfigEnable = value; OnPropertyChanged("CrudeOilConfigEnable"); } }
        }
        #endregion 

        #region 配置管理器

        /// <summary>
        /// There is no change notification; ReadConfig and Save go through whatever instance is
        /// held here.
        /// </summary>
        public IConfigManager ConfigManager
        {
            get { return this.configManager; }
            set
            {
                if (value != this.configManager)
                    configManager = value;
            }
        } 
        #endregion 

        #region 状态

        /// <summary>
        /// IsBusy notifies only when it changes, so Save setting it to false when it is already
        /// false raises nothing.
        /// </summary>
        public bool IsBusy
        {
            get { return this.isBusy; }
            set
            {
                if (value != this.isBusy)
                {
                    this.isBusy = value;
                    OnPropertyChanged("IsBusy");
                }
            }
        } 
        #endregion 
        #endregion

        #region 私有方法
        /// <summary>
        /// The order matters: ConfigManager must be assigned before ReadConfig at the end, because
        /// ReadConfig dereferences the configManager field for every key.
        /// </summary>
        public SystemMenuViewModel()
        {
            //命令初始化
            SaveCommand = new BasicCommand<object>(Save);
            // If the factory returns null, the first GetValue call in ReadConfig fails and the
            // view model is not created.
            ConfigManager = ConfigFactory.GetConfigManager();
            CancelCommand = new BasicCommand<object>(Cancel);
            SysConfigCommand = new BasicCommand<object>(SysConfig);
            FxConfigCommand = new BasicCommand<object>(FxConfig);
            BondConfigCommand = new BasicCommand<object>(BondConfig);
            CrudeOilConfigCommand = new BasicCommand<object>(CrudeOilConfig);

            //属性值初始化
            ReadConfig();
        }
        /// <summary>
        /// 菜单栏命令
        /// </summary>
        /// <param name="obj"></param>
        private void SysConfig(object obj)
        {
            // Each of the four page methods assigns all four Visibility properties, so the end
            // state always has exactly one page visible. Between the individual assignments, two
            // pages can briefly be visible, because the Visible page is set before the others are
            // collapsed here.
            SystemConfigVisibility = Visibility.Visible;
            FxConfigVisibility = Visibility.Collapsed;
            BondConfigVisibility = Visibility.Collapsed;
            CrudeOilConfigVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Foreign-exchange page: only FxConfigVisibility ends up Visible.
        /// </summary>
        private void FxConfig(object obj)
        {
            SystemConfigVisibility = Visibility.Collapsed;
            FxConfigVisibility= Visibility.Visible;
            BondConfigVisibility = Visibility.Collapsed;
            CrudeOilConfigVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// 原油参数配置点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void CrudeOilConfig(object obj)
        {
            // Crude-oil page: the three other pages are collapsed first and
            // CrudeOilConfigVisibility is made Visible last.
            SystemConfigVisibility = Visibility.Collapsed;
            FxConfigVisibility = Visibility.Collapsed;
            BondConfigVisibility = Visibility.Collapsed;
            CrudeOilConfigVisibility = Visibility.Visible;
        }

        private void BondConfig(object obj)
        {
            // Bond page: only BondConfigVisibility ends up Visible.
            SystemConfigVisibility = Visibility.Collapsed;
            FxConfigVisibility = Visibility.Collapsed;
            BondConfigVisibility = Visibility.Visible;
            CrudeOilConfigVisibility = Visibility.Collapsed;
        }
        //加载配置
        private void ReadConfig()
        {
            // int.Parse throws FormatException on non-numeric text and ArgumentNullException on
            // null. Because the constructor calls ReadConfig, one bad numeric entry stops the view
            // model from being created, and a failure partway leaves the earlier properties
            // already loaded. Values go through the setters, so only the ones that differ from the
            // current state raise PropertyChanged.
            Timeout = int.Parse(configManager.GetValue("Timeout"));
            HeartBeatInterval = int.Parse(configManager.GetValue("HeartBeatInterval"));
            HeartBeatNoMessageInterval = int.Parse(configManager.GetValue("HeartBeatNoMessageInterval"));
            ReconnDelay = int.Parse(configManager.GetValue("ReconnDelay"));
            ReconnectInterval = int.Parse(configManager.GetValue("ReconnectInterval"));
            // SSICFLAG and CounterParty are taken as raw strings with no parsing.
            SSICFLAG = configManager.GetValue("SSICFLAG");
            CounterParty = configManager.GetValue("CounterParty");
            // MaxSubNum, WarnSubNum and the crude-oil pair are loaded here, and Save writes
            // these four keys back.
            MaxRows = int.Parse(configManager.GetValue("MaxRows"));
            MaxSubNum = int.Parse(configManager.GetValue("MaxSubNum"));
            WarnSubNum = int.Parse(configManager.GetValue("WarnSubNum"));
            CrudeOilWarnSubNum = int.Parse(configManager.GetValue("CrudeOilWarnSubNum"));
            CrudeOilMaxSubNum = int.Parse(configManager.GetValue("CrudeOilMaxSubNum"));
            CalcYield = int.Parse(configManager.GetValue("CalcYield"));
            AutoQuote = int.Parse(configManager.GetValue("AutoQuote"));
            // double.Parse uses the current culture, and Save writes the value back with ToString
            // in the same culture, so the stored text round-trips as long as the culture does not
            // change between runs.
            YieldDeviation = double.Parse(configManager.GetValue("YieldDeviation"));
            // ToString on a string returns that same string, so this line adds no conversion; a
            // null from GetValue makes the call throw instead.
            UpdateSoftIP = configManager.GetValue("UpdateSoftIP").ToString();
            UpdateSoftCheckUrl = configManager.GetValue("UpdateSoftCheckUrl").ToString();
            // This goes through the range-checked setter, so a stored value outside 1–30 triggers
            // the alert and keeps the previous count.
            TipWindowShowCount = int.Parse(configManager.GetValue("TipWindowShowCount"));
            TipWindowAutoClose = configManager.GetValue("TipWindowAutoClose").ToString();
            AutoUpdate = configManager.GetValue("AutoUpdate").ToString();
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="obj"></param>
        private void Save(object obj)
        {
            //校验输入值是否合法
            if (MaxSubNum > WarnSubNum && CrudeOilMaxSubNum > CrudeOilWarnSubNum)
            {
                // Save reaches this point only when both maximums are strictly greater than their
                // warning thresholds: MaxSubNum 100 with WarnSubNum 80 passes, but 80 with 80 goes
                // to the alert. Each SetConfigValue call opens, saves and refreshes the file on
                // its own, so if one call throws, the keys written before it stay saved.
                ConfigManager.SetConfigValue("Timeout", Timeout.ToString());
                ConfigManager.SetConfigValue("HeartBeatInterval", HeartBeatInterval.ToString());
                ConfigManager.SetConfigValue("HeartBeatNoMessageInterval", HeartBeatNoMessageInterval.ToString());
                ConfigManager.SetConfigValue("ReconnDelay", ReconnDelay.ToString());
                ConfigManager.SetConfigValue("ReconnectInterval", ReconnectInterval.ToString());
                // The two string settings are passed as they are; every other value is turned into
                // text with ToString before it is written.
                ConfigManager.SetConfigValue("SSICFLAG", SSICFLAG);
                ConfigManager.SetConfigValue("CounterParty", CounterParty);
                ConfigManager.SetConfigValue("MaxRows", MaxRows.ToString());
                ConfigManager.SetConfigValue("MaxSubNum", MaxSubNum.ToString());
                ConfigManager.SetConfigValue("WarnSubNum", WarnSubNum.ToString());
                ConfigManager.SetConfigValue("CrudeOilMaxSubNum", CrudeOilMaxSubNum.ToString());
                ConfigManager.SetConfigValue("CrudeOilWarnSubNum", CrudeOilWarnSubNum.ToString());
                ConfigManager.SetConfigValue("CalcYield", CalcYield.ToString());
                ConfigManager.SetConfigValue("AutoQuote", AutoQuote.ToString());
                // The double is written in the current culture, which is the form double.Parse in
                // ReadConfig expects back.
                ConfigManager.SetConfigValue("YieldDeviation", YieldDeviation.ToString());
                ConfigManager.SetConfigValue("UpdateSoftIP", UpdateSoftIP.ToString());
                ConfigManager.SetConfigValue("UpdateSoftCheckUrl", UpdateSoftCheckUrl.ToString());
                ConfigManager.SetConfigValue("TipWindowShowCount", TipWindowShowCount.ToString());
                ConfigManager.SetConfigValue("TipWindowAutoClose", TipWindowAutoClose.ToString());
                ConfigManager.SetConfigValue("AutoUpdate", AutoUpdate.ToString());
                //保存成功后重置IsBusy，重建绑定
                IsBusy = false;
                // After all keys are written, the properties are reloaded from the config manager,
                // and only then are listeners told to reload, so subscribers act after this view
                // model has refreshed.
                ReadConfig();

                //发送参数修改事件
                EventAggregator.Instance.GetEvent<ParameterPropChangedEvent>().Publish("reload");
            }
            else
            {
                // When the check fails, no key is written, the edited values stay in the
                // properties, and the user sees the threshold message from the application
                // resources.
                AlertWindow.ShowDialog((System.Windows.Application.Current.Resources["Tip"]).ToString(), (System.Windows.Application.Current.Resources["IleagalWarnThreshold"]).ToString());
            }
        }
        /// <summary>
        /// 参数验证
        /// </summary>
        /// <param name="ServerIPLogin"></param>
        /// <param name="ServerIPTrade"></param>
        /// <param name="ServerIPQuote"></param>
        /// <returns></returns>
        private bool ValidateProperties(string ServerIPLogin, string ServerIPTrade, string ServerIPQuote) 
        {
            // The && chain stops at the first address that fails, and the result is true only when
            // all three addresses match the dotted-quad pattern; a null address makes
            // Regex.IsMatch throw ArgumentNullException.
            bool flag = true;
            flag = IsIpFormate(ServerIPLogin) && IsIpFormate(ServerIPTrade) && IsIpFormate(ServerIPQuote);

            return flag;
        }

        /// <summary>
        /// 判断IP地址格式
        /// </summary>
        /// <param name="ipformate"></param>
        /// <returns></returns>
        private bool IsIpFormate(string ipformate)
        {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$");//定义规则(正则表达式)

            return reg.IsMatch(ipformate);
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="obj"></param>
        private void Cancel(object obj)
        {
            // Cancel reloads the stored values, and the setters raise changes only for the fields
            // that were edited, so the bound controls revert to what was last saved.
            ReadConfig();
        }
        #endregion
    }
}
