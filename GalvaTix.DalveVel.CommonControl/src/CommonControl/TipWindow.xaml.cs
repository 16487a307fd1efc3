/*
 * Shows a pop-up in the bottom-right of the work area that pages through queued notices and can
 * close itself. The AddMsg overloads put each new message at the head of msgList and trim the list
 * to TipWindowShowCount. ShowWindow makes the window visible and shows the newest message. A
 * DispatcherTimer then drives Display, which steps CurrentIndex through the list on each tick and
 * calls Clean once past the end, clearing the list and collapsing the window. The Back and Next
 * buttons move the same index, list access happens under oForLock, and the cap and auto-close
 * settings are reloaded when ParameterPropChangedEvent fires.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using System.Windows.Threading;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;
namespace GalvaTix.DalveVel.CommonControl
{
    /// <summary>
    /// 提示消息窗口
    /// </summary>
    
    public partial class TipWindow : Window
    {
        /// <summary>
        /// Started only when AutoClose is true; ShowWindow always stops it first, so its countdown
        /// restarts from zero.
        /// </summary>
        private DispatcherTimer autoCloseTimer;

        public double Interval { set { interval = value; } }

        /// <summary>
        /// Newest message first; CurrentIndex is a 1-based position in this list, so the shown
        /// message sits at CurrentIndex - 1.
        /// </summary>
        private List<Msg> msgList=new List<Msg>();

        /// <summary>
        /// Locking uses this separate object because every AddMsg call replaces msgList with a new
        /// list.
        /// </summary>
        private object oForLock = new object();
       public double interval = 5000;
       public bool haveAction=false;
       /// <summary>
       /// int.Parse throws when the setting is missing or not a number, so construction fails in
       /// that case.
       /// </summary>
       public int TipWindowShowCount = int.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowShowCount"));

       /// <summary>
       /// bool.Parse accepts only "true" or "false", ignoring case, and throws otherwise.
       /// </summary>
       public bool AutoClose = bool.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowAutoClose"));
        public TipWindow()
        {
            InitializeComponent();
	    // This setting is application-wide: the application ends when its main window closes, even
	    // while this window still exists.
	    Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose; 
            // Lets the XAML bindings resolve against the dependency properties declared below.
            this.DataContext = this;
            // Places the window in the bottom-right corner: with a 1920x1040 work area and a
            // 300x200 window, Top is 840 and Left is 1620.
            Top = SystemParameters.WorkArea.Height - this.Height;
            Left = SystemParameters.WorkArea.Width - this.Width;
            this.MouseEnter += new MouseEventHandler(TipWindow_MouseEnter);
            this.MouseLeave += new MouseEventHandler(TipWindow_MouseLeave);
            this.Loaded += new RoutedEventHandler(TipWindow_Loaded);
            autoCloseTimer = new DispatcherTimer();
            // Each tick advances to the next message, so with three queued messages the window
            // closes about 15 seconds after ShowWindow.
            autoCloseTimer.Interval = TimeSpan.FromSeconds(5);
            // A setting of 0 becomes 1, so the list then keeps only the newest message.
            TipWindowShowCount = TipWindowShowCount <= 0 ? 1 : TipWindowShowCount;
            EventAggregator.Instance.GetEvent<ParameterPropChangedEvent>().Subscribe(GetValue);
        }

        /// <summary>
        /// Overloads the inherited GetValue by parameter type; the property getters below pass a
        /// DependencyProperty and so still reach the base method. Reloads both settings whatever
        /// the event carries.
        /// </summary>
        private void GetValue(string lang)
        {
           var value = int.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowShowCount"));
            TipWindowShowCount = value<=0 ? 1 : value;

            AutoClose = bool.Parse(ConfigFactory.GetConfigManager().GetValue("TipWindowAutoClose"));
            InitTimer();
        }

        void TipWindow_Loaded(object sender, RoutedEventArgs e)
        {

            InitTimer();
        }

        private void InitTimer()
        {
            if(AutoClose)
            {
                autoCloseTimer.Stop();
                // Removing before adding keeps exactly one Tick handler however often InitTimer
                // runs, so one tick never advances the index twice.
                autoCloseTimer.Tick -= new EventHandler(autoCloseTimer_Tick);
                autoCloseTimer.Tick += new EventHandler(autoCloseTimer_Tick);
                autoCloseTimer.Start();
            }
        }

          void autoCloseTimer_Tick(object sender, EventArgs e)
        {
            // The cast turns the method group into the Delegate type that Invoke requires.
            this.Dispatcher.Invoke(DispatcherPriority.Background, (NoParamsTask)Display);
            
        }

        /// <summary>
        /// Only overload that records BondCode. It has no try/catch, so a parse or UI exception
        /// reaches the caller.
        /// </summary>
        public void AddMsg(string bondCode,string keyMsg, string detailMsg)
        {            
            // Callers must be on the window's thread, because these methods read Visibility and
            // write txtAllNum.
            lock (oForLock)//这里的加锁对列表里添加项很重要，放到Add方法里面只会有互斥的效果
            {
                if (this.Visibility != Visibility.Visible)
                {
                    // Once the timer runs while the window is hidden, ticks call Display, which
                    // moves CurrentIndex through the list before ShowWindow is called.
                    if(AutoClose)autoCloseTimer.Start();
                }
                var msg = new Msg
                {
                    BondCode=bondCode,
                    KeyMsg = keyMsg,
                    DetailMsg = detailMsg,
                    DetaliMsgColor = new BrushConverter().ConvertFromString("#FF2F52A4") as SolidColorBrush
                };
                // With a cap of 3 and list [B,A,C], adding D gives [D,B,A,C], and Take(3) leaves
                // [D,B,A], so the oldest message is dropped.
                msgList.Insert(0, msg);
                msgList = msgList.Take(TipWindowShowCount).ToList();
                txtAllNum.Text = msgList.Count.ToString();
            }
        }

        public void AddMsg(string keyMsg, string detailMsg)
        {
            lock (oForLock)//这里的加锁对列表里添加项很重要，放到Add方法里面只会有互斥的效果
            {
                try
                {

                    LogHelper.GetDebugLogger().Info("AddMsg(keyMsg,detailMsg) start");
                    if (this.Visibility != Visibility.Visible)
                    {
                        if(AutoClose) autoCloseTimer.Start(); 
                    }

                    var msg = new Msg
                    {
                        KeyMsg = keyMsg,
                        DetailMsg = detailMsg,
                        DetaliMsgColor = new BrushConverter().ConvertFromString("#FF2F52A4") as SolidColorBrush
                    };                 
                    msgList.Insert(0,msg);
                    msgList = msgList.Take(TipWindowShowCount).ToList();
                    txtAllNum.Text = msgList.Count.ToString();
                    // msgList[0] is the message just added, since the cap is never below 1.
                    LogHelper.GetDebugLogger().Info(string.Format("AddMsg(keyMsg,detailMsg) end:msgList.DetailMsg={0}", msgList[0].DetailMsg));
                }
                catch (Exception ex)
                {
                    LogHelper.GetExceptionLogger().Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Detail text shows in red, so these messages stand out from the ones added by the
        /// two-argument overload.
        /// </summary>
        public void AddMsg(string keyMsg, string detailMsg,bool important)
        {
            lock (oForLock)//这里的加锁对列表里添加项很重要，放到Add方法里面只会有互斥的效果
            {
                try
                {
                    if (this.Visibility != Visibility.Visible)
                    {
                        if(AutoClose) autoCloseTimer.Start();
                    }
                    var msg = new Msg
                    {
                        KeyMsg = keyMsg,
                        DetailMsg = detailMsg,
                        DetaliMsgColor = Brushes.Red
                    };
                    msgList.Insert(0, msg);
                    msgList = msgList.Take(TipWindowShowCount).ToList();
                    txtAllNum.Text = msgList.Count.ToString();
                }
                catch (Exception ex)
                {
                    LogHelper.GetExceptionLogger().Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// 添加重要消息（红色显示），可附带剪贴板内容
        /// </summary>
        /// <param name="keyMsg"></param>
        /// <param name="detailMsg"></param>
        /// <param name="clipboard">剪贴板内容，点击消息时拷贝到windows剪贴板</param>
        public void AddMsg(string keyMsg, string detailMsg, bool important, string clipboard)
        {
            lock (oForLock)//这里的加锁对列表里添加项很重要，放到Add方法里面只会有互斥的效果
            {
                try
                {
                    if (this.Visibility != Visibility.Visible)
                    {
                        if (AutoClose)autoCloseTimer.Start();
                    }
                    var msg = new Msg
                    {
                        KeyMsg = keyMsg,
                        DetailMsg = detailMsg,
                        DetaliMsgColor = Brushes.Red,
                        ClipboardContent = clipboard
                    };
                    msgList.Insert(0, msg);
                    msgList = msgList.Take(TipWindowShowCount).ToList();
                    txtAllNum.Text = msgList.Count.ToString();
                }
                catch (Exception ex)
                {
                    LogHelper.GetExceptionLogger().Error(ex.Message);
                }
            }
        }
        
        void TipWindow_MouseLeave(object sender, MouseEventArgs e)
        {
            // Resumes paging when the pointer leaves, after MouseEnter paused it so the text stays
            // put while it is read.
            if(AutoClose)autoCloseTimer.Start();
        }

        void TipWindow_MouseEnter(object sender, MouseEventArgs e)
        {
            if(AutoClose)autoCloseTimer.Stop();
        }
      
        /// <summary>
        /// Tick handler. With two messages and CurrentIndex 1 (after ShowWindow), a tick shows item
        /// 1 and sets the index to 2. The next tick finds 2 not below 2 and calls Clean.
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
        /// Copies the message at index into the text controls and ClipboardContent. An index past
        /// the end changes nothing and is only logged.
        /// </summary>
        private void Refresh(int index)
        {
            LogHelper.GetDebugLogger().Info(string.Format("========Refresh start:index={0},CurrentIndex={1},msgListCount={2}", index,CurrentIndex,msgList.Count));
            if (msgList.Count > index)
            {
                txtMessage.Text = msgList[index].DetailMsg;
                txtKeyMessage.Text = msgList[index].KeyMsg;
                txtAllNum.Text = msgList.Count.ToString();
                txtMessage.Foreground = msgList[index].DetaliMsgColor;
                // Messages without clipboard text set this to null, so clicking the body then
                // copies nothing.
                ClipboardContent = msgList[index].ClipboardContent;

                LogHelper.GetDebugLogger().Info(string.Format("{0}: DetailMessage={1},msg.DetailsMessage={2}",
                (DetailMessage == msgList[index].DetailMsg), DetailMessage, msgList[index].DetailMsg));
            }
            LogHelper.GetDebugLogger().Info(string.Format("========Refresh end:index={0},CurrentIndex={1},msgListCount={2}", index, CurrentIndex, msgList.Count));
        }

        /// <summary>
        /// Callers hold oForLock. Resetting the index to 0 lets the next ShowWindow or tick start
        /// from the newest message again.
        /// </summary>
        private void Clean()
        {
            LogHelper.GetDebugLogger().Info("Clean start");
            CurrentIndex = 0;
            txtCurrentIndex.Text = CurrentIndex.ToString();
            msgList.Clear();
            this.Visibility = Visibility.Collapsed;
            if(AutoClose)autoCloseTimer.Stop();
            LogHelper.GetDebugLogger().Info("Clean end");
        }

        /// <summary>
        /// Registered without metadata, so the value starts at 0.
        /// </summary>
        public static readonly DependencyProperty CurrentIndexProperty =
       DependencyProperty.Register("CurrentIndex", typeof(int), typeof(TipWindow));

        public int CurrentIndex
        {
            get { return (int)GetValue(CurrentIndexProperty); }
            set { this.SetValue(CurrentIndexProperty, value); }
        }

        public static readonly DependencyProperty TotalNumProperty =
                  DependencyProperty.Register("TotalNum", typeof(string), typeof(TipWindow));

        public string TotalNum
        {
            get { return (string)GetValue(TotalNumProperty); }
            set { this.SetValue(TotalNumProperty, value); }
        }      

        public static readonly DependencyProperty DetailMessageProperty =
                  DependencyProperty.Register("DetailMessage", typeof(string), typeof(TipWindow));

        public string DetailMessage
        {
            get { return (string)GetValue(DetailMessageProperty); }
            set { this.SetValue(DetailMessageProperty, value); }
        } 
        
        public static readonly DependencyProperty KeyMessageProperty =
                  DependencyProperty.Register("KeyMessage", typeof(string), typeof(TipWindow));
        public string KeyMessage
        {
            get { return (string)GetValue(KeyMessageProperty); }
            set { this.SetValue(KeyMessageProperty, value); }
        }

        /// <summary>
        /// The registered name is "DetaliMsgColor", which is what bindings must use, not the field
        /// name.
        /// </summary>
        public static readonly DependencyProperty DetaliMsgClorProperty =
          DependencyProperty.Register("DetaliMsgColor", typeof(Brush), typeof(TipWindow));

        public Brush DetaliMsgColor
        {
            get { return (Brush)GetValue(DetaliMsgClorProperty); }
            set { this.SetValue(DetaliMsgClorProperty, value); }
        }

        Action clickDetailAction = null;

        public Action ClickDetailAction
        {
            get { return clickDetailAction; }
            set { clickDetailAction = value; }
        }
        Action clickKeyAction = null;
        public Action ClickKeyAction
        {
            get { return clickKeyAction; }
            set { clickKeyAction = value; }
        }



        /// <summary>
        /// Gives Display a concrete delegate type for Dispatcher.Invoke.
        /// </summary>
        private delegate void NoParamsTask();
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            lock (oForLock)
            {
                Clean();
            }
        }

        public void BeginVisible()
        {
            // Slides the window up from the bottom edge of the work area to its resting place over
            // 500 ms. The animation holds Top at its end value, so later direct writes to Top are
            // overridden.
            DoubleAnimation topAnimation = new DoubleAnimation(SystemParameters.WorkArea.Height, SystemParameters.WorkArea.Height - this.Height,
               new Duration(TimeSpan.FromMilliseconds(500)));
            this.BeginAnimation(Window.TopProperty, topAnimation);
        }

        public void BeginHide()
        {
            // Mirror of BeginVisible: slides the window down below the work area.
            DoubleAnimation topAnimation = new DoubleAnimation(SystemParameters.WorkArea.Height - this.Height, SystemParameters.WorkArea.Height,
               new Duration(TimeSpan.FromMilliseconds(500)));
            this.BeginAnimation(Window.TopProperty, topAnimation);
        }

        private string clipboardContent;
      public string ClipboardContent { get => clipboardContent; set => clipboardContent = value; }

        /// <summary>
        /// Copies the text of the message on show, if it has any, to the Windows clipboard.
        /// </summary>
        private void rectBodyBackground_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrEmpty(ClipboardContent))
            {
                Clipboard.SetText(ClipboardContent);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            lock (oForLock)
            {
                // CurrentIndex 3 shows item 2; Back shows item 1 and sets the index to 2. At 1 the
                // first message is already shown, so nothing happens.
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
                // Refreshes msgList[CurrentIndex] and then increments, keeping the 1-based rule.
                // At the last message the click does nothing; only the timer closes the window.
                if (CurrentIndex < msgList.Count)
                {
                    Refresh(CurrentIndex++);
                    txtCurrentIndex.Text = CurrentIndex.ToString();
                }
            }
        }

        public void ShowWindow()
        {
            try
            {
                lock (oForLock)
                {
                    if (this.Visibility != Visibility.Visible)
                    {
                        this.Visibility = Visibility.Visible;
                        // Stopping before starting restarts the countdown, so the first message
                        // gets a full interval.
                        autoCloseTimer.Stop();
                        if (AutoClose)
                        {
                            autoCloseTimer.Start();
                        }
                    }
                    // Always goes back to the newest message, even when the window was already
                    // visible.
                    CurrentIndex = 0;
                    Refresh(CurrentIndex++);
                    txtCurrentIndex.Text = CurrentIndex.ToString();
                }
            }
            catch (Exception ex)
            {
                LogHelper.GetExceptionLogger().Error(ex.Message);
            }
        }

    }

    /// <summary>
    /// Data for one queued notice. TipWindow copies its fields into its controls when the message
    /// is shown.
    /// </summary>
    public class Msg
    {
        public string BondCode
        {
            get => bondCode;
            set => bondCode = value;
        }

        string bondCode;
        string keyMsg;
        string detailMsg;
        Brush detaliMsgColor;

        public string KeyMsg
        {
            get => keyMsg;
            set => keyMsg = value;
        }


        public string DetailMsg
        {
            get => detailMsg;
            set => detailMsg = value;
        }

        public Brush DetaliMsgColor
        {
            get => detaliMsgColor;
            set => detaliMsgColor = value;
        }
        string clipboardContent;

        public string ClipboardContent
        {
            get => clipboardContent;
            set => clipboardContent = value;
        }
    }
}
