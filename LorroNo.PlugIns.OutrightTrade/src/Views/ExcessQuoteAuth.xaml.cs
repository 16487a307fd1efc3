/*
 * Shows a topmost, draggable dialog that gathers a user name and password and hands them to a
 * ComExcessQuoteAuthViewModel built from the trade arguments. Both the cancel and authorize paths
 * clear the inputs and Hide the window instead of closing it, so the same instance keeps its view
 * model and DataContext and can be shown again. The password is copied from the PasswordBox into
 * the view model on each authorize click before the checks run.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows;



namespace LorroNo.PlugIns.OutrightTrade.Views
{
    /// <summary>
    /// ExcessQuoteAuth.xaml 的交互逻辑
    /// </summary>
    public partial class ExcessQuoteAuth : Window
    {
        public ExcessQuoteAuth(TradeViewModelArgs args)
        {
            InitializeComponent();
            // The same view model object stays the DataContext for as long as this window instance
            // lives, across hides and reshows.
            ExcessQuoteAuthViewModel = new ComExcessQuoteAuthViewModel(args);
            DataContext = ExcessQuoteAuthViewModel;
            MouseLeftButtonDown += (s, e) =>
            {
                // Only a single click starts DragMove; a double click is ignored.
                if (e.ClickCount == 1) DragMove();
            };
            Topmost = true;
            IsOpened = true;
        }

        #region 字段
        /// <summary>
        /// viewmode对象 属性化实现通知客户端
        /// </summary>
        ComExcessQuoteAuthViewModel ExcessQuoteAuthViewModel;

        /// <summary>
        /// 窗口是否已经打开
        /// </summary>
        public bool IsOpened = false;

        #endregion

        #region 方法
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            ClearWindow();
            // Hide keeps the window object usable, where Close would stop it from being shown
            // again.
            this.Hide();
        }

        /// <summary>
        /// 授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAuth_Click(object sender, RoutedEventArgs e)
        {
            // Tip, InputName and InputPsw are read by key from the first merged dictionary; an
            // empty collection or a missing key throws.
            ResourceDictionary dict = System.Windows.Application.Current.Resources.MergedDictionaries[0];
            ExcessQuoteAuthViewModel.Password = this.txtPwd.Password;

            // The name is checked before the password, and a failing check leaves the window
            // visible so the user can correct the input.
            if (0 >= ExcessQuoteAuthViewModel.UserName.Length)
            {
                AlertWindow.ShowDialog(dict["Tip"].ToString(), dict["InputName"].ToString(), System.Windows.MessageBoxButton.OK);
            }
            else if (0 >= ExcessQuoteAuthViewModel.Password.Length)
            {
                AlertWindow.ShowDialog(dict["Tip"].ToString(), dict["InputPsw"].ToString(), System.Windows.MessageBoxButton.OK);
            }
            else
            {
                // Auth is called before the inputs are cleared and the window is hidden.
                ExcessQuoteAuthViewModel.Auth(null);
                ClearWindow();
                this.Hide();
            }
        }


        /// <summary>
        /// 清空窗口
        /// </summary>
        private void ClearWindow()
        {
            // IsOpened turns false here; the constructor and FrqWindow, when it shows the hidden
            // window again, set it true.
            IsOpened = false;
            // Emptying both boxes means a reshown window starts blank and no typed password stays
            // in the PasswordBox.
            txUser.Text = string.Empty;
            txtPwd.Password = string.Empty;
        }



        #endregion
    }
}
