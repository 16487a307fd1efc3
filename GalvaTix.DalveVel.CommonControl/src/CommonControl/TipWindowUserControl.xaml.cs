/*
 * Shows pop-up notices one at a time in a small panel, newest first, with a counter and back and
 * next buttons. The AddMsg overloads put a Msg at the front of msgList and trim the list to
 * TipWindowShowCount, but they do not display it. ShowWindow makes the panel visible, plays the
 * VisibleSb slide-in and shows the first entry. When AutoClose is set, autoCloseTimer steps
 * through the list every five seconds via Display and calls Clean after the last entry. List and
 * index changes happen under oForLock, and settings are reread whenever ParameterPropChangedEvent
 * fires.
 */
namespace GalvaTix.DalveVel.CommonControl
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;


    using GalvaTix.DalveVel.Infrastructure.Log;
    using GalvaTix.Framework.Core;
    using GalvaTix.Framework.Core.Events;
    using GalvaTix.DalveVel.Infrastructure.Entity.System;


    public partial class TipWindowUserControl : UserControl
    {
        /// <summary>
        /// These back the bindable properties below, and because DataContext is set to this, the
        /// XAML can bind to them by name.
        /// </summary>
        public static readonly DependencyProperty CurrentIndexProperty = DependencyProperty.Register("CurrentIndex", typeof(int), typeof(TipWindowUserControl));
        public static readonly DependencyProperty TotalNumProperty = DependencyProperty.Register("TotalNum", typeof(string), typeof(TipWindowUserControl));
        public static readonly DependencyProperty DetailMessageProperty = DependencyProperty.Register("DetailMessage", typeof(string), typeof(TipWindowUserControl));
        public static readonly DependencyProperty KeyMessageProperty = DependencyProperty.Register("KeyMessage", typeof(string), typeof(TipWindowUserControl));
        public static readonly DependencyProperty DetaliMsgClorProperty = DependencyProperty.Register("DetaliMsgColor", typeof(Brush), typeof(TipWindowUserControl));


        Storyboard VisibleSb, CollapsedSb;

        /// <summary>
        /// Steps through the messages and finally hides the control. It is only started when
        /// AutoClose is true and is paused while the mouse is over the control.
        /// </summary>
        System.Windows.Threading.DispatcherTimer autoCloseTimer;

        public double Interval
        {
            set { interval = value; }
        }
        /// <summary>
        /// Holds the newest message at index 0 and is never longer than TipWindowShowCount. Each
        /// add replaces the list object, which is why locking uses oForLock instead of msgList.
        /// </summary>
        private List<Msg> msgList = new List<Msg>();
        private object oForLock = new Object();

        /// <summary>
        /// 时间间隔
        /// </summary>
        public double interval = 5 * 1000;
        /// <summary>
        /// 执行方法
        /// </summary>
        public bool haveAction = false;

        /// <summary>
        /// 只现实指定条数的消息，过多的话，需要轮播显示(现实不下)
        /// </summary>
        public int TipWindowShowCount = int.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowShowCount"));

        /// <summary>
        /// 根据配置判断是否自动关闭
        /// </summary>
        public bool AutoClose = bool.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowAutoClose"));
        public TipWindowUserControl()
        {
            this.InitializeComponent();
            // Changes the shutdown rule for the whole application, not just this control: the
            // application ends when its last window closes.
            Application.Current.ShutdownMode = ShutdownMode.OnLastWindowClose;
            this.DataContext = this;
            this.MouseEnter += new System.Windows.Input.MouseEventHandler(TipWindow_MouseEnter);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(TipWindow_MouseLeave);
            this.Loaded += new RoutedEventHandler(TipWindow_Loaded);

            autoCloseTimer = new System.Windows.Threading.DispatcherTimer();
            autoCloseTimer.Interval = TimeSpan.FromSeconds(5);


            // A setting of 0 or less would let AddMsg trim every message away, so it is raised to
            // 1.
            TipWindowShowCount = TipWindowShowCount < 1 ? 1 : TipWindowShowCount;

            VisibleSb = this.Resources["VisibleSb"] as Storyboard;
            CollapsedSb = this.Resources["CollapsedSb"] as Storyboard;
            // Both storyboards animate the Y offset of the fourth transform in LayoutRoot's
            // TransformGroup, so that group must keep a TranslateTransform at index 3.
            VisibleSb.SetValue(Storyboard.TargetNameProperty, "LayoutRoot");
            VisibleSb.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[3].(TranslateTransform.Y)"));

            CollapsedSb.SetValue(Storyboard.TargetNameProperty, "LayoutRoot");
            CollapsedSb.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[3].(TranslateTransform.Y)"));

            // Lets configuration changes take effect without recreating the control.
            EventAggregator.Instance.GetEvent<ParameterPropChangedEvent>().Subscribe(GetValue);

        }

        /// <summary>
        /// Rereads both settings, applies the same minimum of 1 and re-arms the timer. A smaller
        /// count only shortens the list on the next add.
        /// </summary>
        private void GetValue(string lang)
        {



            int tw = int.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowShowCount"));
            TipWindowShowCount = tw < 1 ? 1 : tw;
            AutoClose = bool.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowAutoClose"));
            InitTimer();
        }

        void TipWindow_Loaded(object sender, RoutedEventArgs e)
        {
            InitTimer();
        }

        private void InitTimer()
        {

            if (AutoClose)
            {
                // Stopping and unsubscribing before subscribing keeps exactly one Tick handler,
                // even though this runs on Loaded and again on every configuration change. The
                // removal matches because delegates compare equal by target and method. When
                // AutoClose is false, nothing here is touched.
                autoCloseTimer.Stop();
                autoCloseTimer.Tick -= new EventHandler(autoCloseTimer_Tick);
                autoCloseTimer.Tick += new EventHandler(autoCloseTimer_Tick);

                autoCloseTimer.Start();

            }
        }

        private void autoCloseTimer_Tick(object sender, EventArgs e)
        {

            // Runs Display through the control's dispatcher at Background priority.
            this.Dispatcher.Invoke(DispatcherPriority.Background, new NoParamsTask(Display));
        }

        private delegate void NoParamsTask();


        /// <summary>
        /// 显示通知内容
        /// </summary>
        /// <param name="keyMsg">通知内容</param>
        /// <param name="detailMsg">通知详细内容</param>
        public void AddMsg(string bondCode, string keyMsg, string detailMsg)
        {
            lock (oForLock)
            {
                // The timer is started only for a hidden control. The new message stays unseen
                // until ShowWindow is called.
                if (this.Visibility != Visibility.Visible && AutoClose)
                {
                    autoCloseTimer.Start();
                }
                var msg = new Msg { BondCode = bondCode, KeyMsg = keyMsg, DetailMsg = detailMsg, DetaliMsgColor = new System.Windows.Media.BrushConverter().ConvertFromString("#FF2F52A4") as SolidColorBrush };
                msgList.Insert(0, msg);
                // Insert then Take keep the newest entries: with TipWindowShowCount at 3 and the
                // list [c, b, a], adding d gives [d, c, b] and drops a.
                msgList = msgList.Take(TipWindowShowCount).ToList();

                txtAllNum.Text = msgList.Count.ToString();


            }
        }

        /// <summary>
        /// 显示通知内容
        /// </summary>
        /// <param name="keyMsg">通知内容</param>
        /// <param name="detailMsg">通知详细内容</param>
        public void AddMsg(string keyMsg, string detailMsg)
        {
            try
            {
                lock (oForLock)
                {


                    LogHelper.GetDebugLogger().Info("AddMsg(keyMsg,detailMsg) start");
                    if (this.Visibility != Visibility.Visible && AutoClose)
                    {
                        autoCloseTimer.Start();
                    }
                    var msg = new Msg { KeyMsg = keyMsg, DetailMsg = detailMsg, DetaliMsgColor = new System.Windows.Media.BrushConverter().ConvertFromString("#FF2F52A4") as SolidColorBrush };
                    msgList.Insert(0, msg);
                    msgList = msgList.Take(TipWindowShowCount).ToList();

                    txtAllNum.Text = msgList.Count.ToString();
                    LogHelper.GetDebugLogger().Info(string.Format("AddMsg(keyMsg,detailMsg) end:msgList.DetailMsg={0}", msgList[0].DetailMsg));

                }
            }
            catch (Exception ex)
            {
                LogHelper.GetExceptionLogger().Error(ex.Message);
            }
        }

        /// <summary>
        /// 显示通知内容
        /// </summary>
        /// <param name="keyMsg">通知内容</param>
        /// <param name="detailMsg">通知详细内容</param>
        public void AddMsg(string keyMsg, string detailMsg, bool important)
        {
            try
            {

                lock (oForLock)
                {
                    if (this.Visibility != Visibility.Visible && AutoClose)
                    {
                        autoCloseTimer.Start();
                    }
                    // This overload gives the detail text a red brush.
                    var msg = new Msg { KeyMsg = keyMsg, DetailMsg = detailMsg, DetaliMsgColor = Brushes.Red };
                    msgList.Insert(0, msg);
                    msgList = msgList.Take(TipWindowShowCount).ToList();

                    txtAllNum.Text = msgList.Count.ToString();
                }

            }
            catch (Exception ex)
            {
                LogHelper.GetExceptionLogger().Error(ex.Message);
            }
        }


        public void AddMsg(string keyMsg, string detailMsg, bool important, string clipboard)
        {
            try
            {

                lock (oForLock)
                {


                    if (this.Visibility != Visibility.Visible && AutoClose)
                    {
                        autoCloseTimer.Start();
                    }


                    Msg msg;
                    // Only important messages keep the clipboard text. A normal message gets the
                    // default blue and no clipboard content.
                    if (important)
                    {
                        msg = new Msg { KeyMsg = keyMsg, DetailMsg = detailMsg, DetaliMsgColor = Brushes.Red, ClipboardContent = clipboard };
                    }
                    else
                    {
                        msg = new Msg { KeyMsg = keyMsg, DetailMsg = detailMsg, DetaliMsgColor = new System.Windows.Media.BrushConverter().ConvertFromString("#FF2F52A4") as SolidColorBrush };
                    }
                    msgList.Insert(0, msg);
                    msgList = msgList.Take(TipWindowShowCount).ToList();

                    txtAllNum.Text = msgList.Count.ToString();
                }

            }
            catch (Exception ex)
            {
                LogHelper.GetExceptionLogger().Error(ex.Message);
            }
        }


        void TipWindow_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Restarting after a pause gives the shown message a full interval again.
            if (AutoClose)
                autoCloseTimer.Start();

        }

        void TipWindow_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hovering stops the timer so the current message is neither replaced nor hidden while
            // it is read.
            if (AutoClose)
                autoCloseTimer.Stop();

        }


        /// <summary>
        /// CurrentIndex holds the one-based position of the shown message, so it is also the index
        /// of the next one. With three messages, ShowWindow leaves CurrentIndex at 1. The next two
        /// ticks show indexes 1 and 2, and the third tick finds 3 not below 3 and calls Clean.
        /// </summary>
        private void Display()
        {


            lock (oForLock)
            {
                if (CurrentIndex < msgList.Count)
                {
                    Refresh(CurrentIndex++);
                }
                else
                {
                    Clean();
                }
            }
        }
        /// <summary>
        /// Copies the chosen entry into the text blocks and sets ClipboardContent to its clipboard
        /// text. An index past the end leaves the display unchanged. CurrentIndex is not touched
        /// here, so callers move it themselves.
        /// </summary>
        private void Refresh(int index)
        {
            LogHelper.GetDebugLogger().Info(string.Format("========Refresh start:index={0},CurrentIndex={1},msgListCount={2}",index, CurrentIndex,msgList.Count));

            if (msgList.Count > index)
            {
                txtMessage.Text = msgList[index].DetailMsg;
                txtKeyMessage.Text = msgList[index].KeyMsg;
                txtAllNum.Text = msgList.Count.ToString();
                txtMessage.Foreground = msgList[index].DetaliMsgColor;
                ClipboardContent = msgList[index].ClipboardContent;


                LogHelper.GetDebugLogger().Info(string.Format("{0}: DetailMessage={1},msg.DetailsMessage={2}",DetailMessage == msgList[index].DetailMsg, DetailMessage, msgList[index].DetailMsg));
            }

            LogHelper.GetDebugLogger().Info(string.Format("========Refresh end:index={0},CurrentIndex={1},msgListCount={2}", index, CurrentIndex, msgList.Count));


        }
        /// <summary>
        /// Callers hold oForLock. Resets the position to 0, drops every message and collapses the
        /// control, so the next ShowWindow finds an empty list unless AddMsg runs first.
        /// </summary>
        private void Clean()
        {
            LogHelper.GetDebugLogger().Info("Clean start");
            CurrentIndex = 0;
            txtCurrentIndex.Text = CurrentIndex.ToString();
            msgList.Clear();
            this.Visibility = Visibility.Collapsed;
            if (AutoClose)
                autoCloseTimer.Stop();

            LogHelper.GetDebugLogger().Info("Clean end");

        }


        public int CurrentIndex
        {
            get { return (int)GetValue(CurrentIndexProperty); }
            set { this.SetValue(CurrentIndexProperty, value); }
        }

        public string TotalNum
        {
            get { return (string)GetValue(TotalNumProperty); }
            set { this.SetValue(TotalNumProperty, value); }
        }

        public string DetailMessage
        {
            get { return (string)GetValue(DetailMessageProperty); }
            set { this.SetValue(DetailMessageProperty, value); }
        }

        public string KeyMessage
        {
            get { return (string)GetValue(KeyMessageProperty); }
            set { this.SetValue(KeyMessageProperty, value); }
        }

        public Brush DetaliMsgColor
        {
            get { return (Brush)GetValue(DetaliMsgClorProperty); }
            set { this.SetValue(DetaliMsgClorProperty, value); }
        }

        private Action clickDetailAction;
        public Action ClickDetailAction { get => clickDetailAction; set => clickDetailAction = value; }

        private Action clickKeyAction;
        public Action ClickKeyAction { get => clickKeyAction; set => clickKeyAction = value; }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            lock (oForLock)
            {
                Clean();
            }
        }

        #region 剪切板相关
        private string clipboardContent;
        public string ClipboardContent { get => clipboardContent; set => clipboardContent = value; }
        private void rectBodyBackground_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!String.IsNullOrEmpty(ClipboardContent))
            {
                // Copies the current message's clipboard text when the body is clicked. A message
                // without such text does nothing.
                Clipboard.SetText(ClipboardContent);
            }
        }
        #endregion

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            lock (oForLock)
            {
                // The shown entry is at CurrentIndex - 1, so going back displays CurrentIndex - 2.
                // From position 3 it shows index 1 and the position becomes 2. At position 1 or 0
                // nothing happens.
                if (CurrentIndex > 1)
                {
                    Refresh(CurrentIndex - 2);
                    CurrentIndex--;
                    txtCurrentIndex.Text = CurrentIndex.ToString();
                }

            }
        }


        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            lock (oForLock)
            {
                // At the last message CurrentIndex equals the count, and the click is ignored.
                if (CurrentIndex < msgList.Count)
                {
                    Refresh(CurrentIndex++);
                    txtCurrentIndex.Text = CurrentIndex.ToString();
                }
            }
        }
        public void ShowWindow()
        {

            lock (oForLock)
            {
                try
                {

                    // The slide-in and timer restart only happen when the control was hidden.
                    // Calling again while visible just jumps back to the newest message.
                    if (this.Visibility != System.Windows.Visibility.Visible)
                    {
                        this.Visibility = Visibility.Visible;

                        VisibleSb.Begin(this);

                        // Stop then Start makes the five-second wait count from now.
                        autoCloseTimer.Stop();
                        if (AutoClose)
                        {
                            autoCloseTimer.Start();
                        }
                    }

                    // Always returns to the newest message, leaving the position at 1.
                    CurrentIndex = 0;
                    Refresh(CurrentIndex++);
                    txtCurrentIndex.Text = CurrentIndex.ToString();
                }
                catch (Exception ex)
                {
                    LogHelper.GetExceptionLogger().Error(ex.Message);
                }
            }
        }


        public void BeginVisible()
        {

        }

        public void BeginHide()
        {

        }
    }
}
