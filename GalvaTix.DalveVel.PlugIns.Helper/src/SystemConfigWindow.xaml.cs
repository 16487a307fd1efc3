/*
 * Window that builds its settings form at runtime from a table of configuration keys and
 * visibility flags. Both constructors load the controls, bind DataContext to the
 * SystemMenuViewModel of SystemMenuDataManager, fill the flag table, then add rows. That order
 * matters because rows come from the table and each row's binding resolves against that
 * DataContext. Each shown key becomes a label whose text is the resource of the same name, plus an
 * editor bound to the view-model property of the same name. Dragging with the left button anywhere
 * unhandled moves the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.SystemConfig;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.PlugIns.Helper
{
    public partial class SystemConfigWindow : Window
    {
        /// <summary>
        /// Key is both the label's resource key and the binding path; a true value means the row is
        /// shown, and rows follow the dictionary's enumeration order.
        /// </summary>
        private Dictionary<string, bool> sysConfigDic;
        public SystemConfigWindow()
        {
            InitializeComponent();
            SystemMenuDataManager systemMenuDataManager = DataCenter.CreateInstance().GetDataManager<SystemMenuDataManager>(AppDomain.CurrentDomain);
            this.DataContext = systemMenuDataManager.SystemMenuViewModel;
            this.MouseLeftButtonDown += new MouseButtonEventHandler(SystemConfigWindow_MouseLeftButtonDown);
            // The parameterless form shows the four server rows plus tip-window count, tip
            // auto-close and auto-update.
            InitSysConfigDic(true, true, true, true,true,true,true,false,false,false,false,false,false);
            InitRowDefination();
        }

        public SystemConfigWindow(bool ServerIPTrade,bool ServerIPQuote,bool ServerPortQuote,bool ServerPortTrade,bool TipWindowShowCount,bool TipWindowAutoClose,bool AutoUpdate,bool MaxRows,bool MaxSubNum,bool WarnSubNum,bool CalcYield,bool AutoQuote,bool YieldDeviation)
        {
            InitializeComponent();
            SystemMenuDataManager systemMenuDataManager = DataCenter.CreateInstance().GetDataManager<SystemMenuDataManager>(AppDomain.CurrentDomain);
            this.DataContext = systemMenuDataManager.SystemMenuViewModel;
            this.MouseLeftButtonDown += new MouseButtonEventHandler(SystemConfigWindow_MouseLeftButtonDown);
            // MaxRows, MaxSubNum and WarnSubNum are replaced by false here, and InitSysConfigDic
            // also fixes those keys to false.
            InitSysConfigDic(ServerIPTrade, ServerIPQuote, ServerPortQuote, ServerPortTrade,TipWindowShowCount,TipWindowAutoClose,AutoUpdate, false,false,false,CalcYield,AutoQuote,YieldDeviation);
            InitRowDefination();
        }

        /// <summary>
        /// 鼠标在启动配置界面按下鼠标左键窗口随之移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SystemConfigWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is valid here because it runs while the left button is down.
            this.DragMove();
        }

        /// <summary>
        /// 初始化系统配置字典
        /// </summary>
        /// <param name="ServerIPTrade">外汇交易服务器IP</param>
        /// <param name="ServerIPQuote">外汇行情服务器IP</param>
        /// <param name="ServerPortQuote">外汇行情服务器端口号</param>
        /// <param name="ServerPortTrade">外汇交易服务器端口号</param>
        private void InitSysConfigDic(bool ServerIPTrade,bool ServerIPQuote,bool ServerPortQuote,bool ServerPortTrade,bool TipWindowShowCount,bool TipWindowAutoClose,bool AutoUpdate,bool MaxRows,bool MaxSubNum,bool WarnSubNum,bool CalcYield,bool AutoQuote,bool YieldDeviation)
        {
            // A fresh table per call; the keys are distinct literals, so Add never meets a
            // duplicate. Keys added with a literal false never produce a row.
            sysConfigDic = new Dictionary<string, bool>();
            sysConfigDic.Add("ServerIPTrade", ServerIPTrade);//外汇交易服务器IP
            sysConfigDic.Add("ServerIPQuote", ServerIPQuote);//外汇行情服务器IP
            sysConfigDic.Add("ServerPortQuote", ServerPortQuote);//外汇行情服务器端口号
            sysConfigDic.Add("ServerPortTrade", ServerPortTrade);//外汇交易服务器端口号
            sysConfigDic.Add("Timeout", false);//超时分钟
            sysConfigDic.Add("HeartBeatInterval", false);//心跳间隔
            sysConfigDic.Add("HeartBeatNoMessageInterval", false);//无消息重连间隔
            sysConfigDic.Add("ReconnDelay", false);//重连秒数
            sysConfigDic.Add("ReconnectInterval", false);//重连间隔
            sysConfigDic.Add("SSICFLAG", false);//SSIC标志
            sysConfigDic.Add("CounterParty", false);//交易对手方
            sysConfigDic.Add("MaxRows", false);//最大行数
            sysConfigDic.Add("MaxSubNum", false);//最大曝险金额
            sysConfigDic.Add("WarnSubNum", false);//预警曝险金额
            sysConfigDic.Add("CalcYield", CalcYield);//是否计算净收益率
            sysConfigDic.Add("AutoQuote", AutoQuote);//是否自动报价
            sysConfigDic.Add("YieldDeviation", YieldDeviation);//收益偏差
            sysConfigDic.Add("UpdateSoftIP", false);//更新IP
            sysConfigDic.Add("UpdateSoftCheckUrl", false);//更新检测Url
            sysConfigDic.Add("TipWindowShowCount", TipWindowShowCount);//弹出窗口提示条数
            sysConfigDic.Add("TipWindowAutoClose", TipWindowAutoClose);//弹出窗口提示时间
            sysConfigDic.Add("AutoUpdate", AutoUpdate);//软件自动更新
          
        }

        /// <summary>
        /// 绘制白色边框
        /// </summary>
        /// <param name="grid">所在的grid</param>
        /// <param name="rowIndex">边框所在的行index</param>
        private static void DrawWhiteBorder(Grid grid ,int rowIndex)
        {
            // White fill spanning two columns of the given row, with no left edge and a 1-pixel
            // left margin.
            Border whiteBorder = new Border();
            whiteBorder.BorderThickness = new Thickness(0, 1, 1, 1);
            whiteBorder.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            whiteBorder.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            whiteBorder.Margin = new Thickness(1, 0, 0, 0);
            grid.Children.Add(whiteBorder);
            Grid.SetColumnSpan(whiteBorder, 2);
            Grid.SetRow(whiteBorder, rowIndex);
        }

        /// <summary>
        /// 增加Grid的row行定义
        /// </summary>
        /// <param name="grid"></param>
        private static void AddRowDefinitions(Grid grid)
        {
            // Appends one auto-height row to the end of the grid.
            var row1 = new RowDefinition();
            row1.Height = GridLength.Auto;
            grid.RowDefinitions.Add(row1);
        }

        /// <summary>
        /// 初始化系统界面参数配置行定义
        /// </summary>
        private void InitRowDefination()
        {
            // Holds the shown entries; the lazy query is enumerated twice, once to count and once
            // to build rows.
            var nullValues = sysConfigDic.Where(c => c.Value == true);
            // Adds 50 per shown row to ActualHeight, which is still 0 before the window is laid
            // out; three shown rows give 150.
            this.Height = 50 * (nullValues.Count()) + this.ActualHeight;
            int addIndex = 0;

            foreach (var item in nullValues)
            {
                RowDefinition row = new RowDefinition();
                row.Height = new GridLength(40);
                // One grid row is added per shown key, and addIndex counts shown keys from 0 so
                // the label and editor below go into that key's row.
                configGrid.RowDefinitions.Add(new RowDefinition());

                TextBlock tb = new TextBlock();             
                // A resource reference rather than a fixed string, so the label follows resource
                // dictionary changes such as a language switch.
                tb.SetResourceReference(TextBlock.TextProperty, item.Key);
                tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.TextAlignment = TextAlignment.Right;
                tb.TextWrapping = TextWrapping.Wrap;
                Grid.SetRow(tb, addIndex);
                Grid.SetColumn(tb, 0);
                configGrid.Children.Add(tb);

                // The four boolean keys get a switch-style check box and every other key a text
                // box; with the plug-in's arguments, TipWindowShowCount gets a text box while
                // TipWindowAutoClose and AutoUpdate get check boxes.
                if (item.Key != "TipWindowAutoClose" && item.Key != "AutoUpdate" && item.Key != "CalcYield" && item.Key != "AutoQuote")
                {
                    TextBox text = new TextBox();
                    text.Height = 25;
                    text.Margin = new Thickness(10, 5, 30, 0);
                    // TextBox.Text binds two-way by default, pushing edits to the view model when
                    // the box loses focus.
                    text.SetBinding(TextBox.TextProperty, item.Key);
                    Grid.SetRow(text, addIndex);
                    Grid.SetColumn(text, 1);
                    configGrid.Children.Add(text);
                    addIndex++;
                }
                else
                {
                    CheckBox checkBox = new CheckBox();
                    checkBox.Height = 25;
                    checkBox.Margin = new Thickness(10, 2, 30, 2);
                    checkBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(item.Key) { Mode = BindingMode.TwoWay });
                    // FindResource throws if no "SwithCheckBoxControlTemplate" resource is
                    // reachable from this window.
                    checkBox.Template = (ControlTemplate)this.FindResource("SwithCheckBoxControlTemplate");
                    Grid.SetRow(checkBox, addIndex);
                    Grid.SetColumn(checkBox, 1);
                    configGrid.Children.Add(checkBox);
                    addIndex++;
                }
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes without any action of its own.
            this.Close();
        }

        /// <summary>
        /// Both buttons close the window; the edits reach the view model through the bindings, and
        /// the buttons' SaveCommand / CancelCommand (bound in XAML) write them to the settings or
        /// read the settings back.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
