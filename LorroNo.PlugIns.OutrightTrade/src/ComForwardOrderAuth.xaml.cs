/*
 * Shows a topmost, draggable dialog that collects a user name and password and passes them to a
 * ComForwardOrderAuthViewModel built from the trade arguments. The view model is the DataContext,
 * while the password is copied into it by hand when Authorize is clicked. Both the authorize and
 * close paths clear the inputs and reset IsOpened before closing the window.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows;



namespace LorroNo.PlugIns.OutrightTrade
{
    /// <summary>
    /// ComForwardOrderAuth.xaml 的交互逻辑
    /// </summary>
    public partial class ComForwardOrderAuth : Window
    {
        public ComForwardOrderAuth(TradeViewModelArgs args)
        {
            InitializeComponent();
            // Keeping the view model in a field lets btnAuth_Click reach it without casting the
            // DataContext.
            ComForwardOrderAuthViewModel = new ComForwardOrderAuthViewModel(args);
            DataContext = ComForwardOrderAuthViewModel;
            MouseLeftButtonDown += (s, e) =>
            {
                // Dragging starts only on a single click, so a double click does not begin a
                // second DragMove.
                if (e.ClickCount == 1) DragMove();
            };
            Topmost = true;
            IsOpened = true;
        }

        #region 字段
        /// <summary>
        /// viewmode对象 属性化实现通知客户端
        /// </summary>
        ComForwardOrderAuthViewModel ComForwardOrderAuthViewModel;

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
            this.Close();
            // Close leaves DataContext set, so the view model can still be read here, and
            // ButtonVisibal runs after the window is closed.
            ComForwardOrderAuthViewModel ccd = (this.DataContext as ComForwardOrderAuthViewModel);
            ccd.ButtonVisibal();
        }

        /// <summary>
        /// 授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAuth_Click(object sender, RoutedEventArgs e)
        {
            // Alert texts come by key from the first merged resource dictionary; an empty
            // MergedDictionaries or a missing key throws here.
            ResourceDictionary dict = System.Windows.Application.Current.Resources.MergedDictionaries[0];
            // PasswordBox.Password is not bindable in WPF, so it is copied into the view model on
            // each click before the checks.
            ComForwardOrderAuthViewModel.Password = this.txtPwd.Password;

            // Only the first failing check alerts and the window stays open for a retry; with an
            // empty name the password is never checked.
            if (0 >= ComForwardOrderAuthViewModel.UserName.Length)
            {
                AlertWindow.ShowDialog(dict["Tip"].ToString(), dict["InputName"].ToString(), System.Windows.MessageBoxButton.OK);
            }
            else if (0 >= ComForwardOrderAuthViewModel.Password.Length)
            {
                AlertWindow.ShowDialog(dict["Tip"].ToString(), dict["InputPsw"].ToString(), System.Windows.MessageBoxButton.OK);
            }
            else
            {
                // Auth runs before ClearWindow, so the inputs have not been cleared yet when it is
                // called.
                ComForwardOrderAuthViewModel.Auth(null);
                ClearWindow();
                this.Close();
            }
        }


        /// <summary>
        /// 清空窗口
        /// </summary>
        private void ClearWindow()
        {
            IsOpened = false;
            txUser.Text = string.Empty;
            txtPwd.Password = string.Empty;
        }



        #endregion
    }
}
