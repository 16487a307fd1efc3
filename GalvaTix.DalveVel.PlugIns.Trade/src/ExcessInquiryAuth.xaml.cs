/*
 * Shows an authorization dialog for an excess inquiry, backed by an ExcessInquiryAuthViewModel
 * built from the trade arguments and set as the data context. The authorize button copies the
 * password into the view model, requires a non-empty user name and password, then calls Auth. The
 * refuse button calls Reject, and the close button makes no decision. All three buttons reset the
 * inputs and IsOpened through ClearWindow before closing.
 */
using System.Windows;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.PlugIns.Trade
{
    /// <summary>
    /// ExcessInquiryAuth.xaml 的交互逻辑
    /// </summary>
    public partial class ExcessInquiryAuth : Window
    {
        private ExcessInquiryAuthViewModel ExcessInquiryAuthViewModel;
        /// <summary>
        /// 窗口是否打开
        /// </summary>
        public bool IsOpened;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="args">客户端在询价申请时填入授权人信息和备注</param>
        public ExcessInquiryAuth(TradeViewModelArgs args)
        {
            IsOpened = false;
            InitializeComponent();
            ExcessInquiryAuthViewModel = new ExcessInquiryAuthViewModel(args);
            DataContext = ExcessInquiryAuthViewModel;
            // A single click starts a window drag; clicks with a ClickCount above one, such as the
            // second click of a double click, do not drag.
            this.MouseLeftButtonDown += (s, e) =>
            {
                if (e.ClickCount == 1)
                    DragMove();
            };
            Topmost = true;
            // Set only after the view model and data context exist, so true means the dialog is
            // fully built.
            IsOpened = true;
        }

        /// <summary>
        /// 关闭窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            ClearWindow();
            Close();
        }

        /// <summary>
        /// 授权事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAuth_Click(object sender, RoutedEventArgs e )
        {
            // Prompt texts come from the first merged resource dictionary, looked up by the keys
            // Tip, InputName and InputPsw.
            ResourceDictionary languges = Application.Current.Resources.MergedDictionaries[0];
            // PasswordBox.Password is not a dependency property and so cannot be bound, which is
            // why it is copied by hand before validation.
            ExcessInquiryAuthViewModel.Password = txtPwd.Password;
            // A failed check shows an alert and returns, leaving the dialog open for correction.
            if (ExcessInquiryAuthViewModel.UserName.Length <= 0)
            {
                AlertWindow.ShowDialog(languges["Tip"].ToString(), languges["InputName"].ToString(),
                    MessageBoxButton.OK);
                return;
            }
            if (ExcessInquiryAuthViewModel.Password.Length <= 0)
            {
                AlertWindow.ShowDialog(languges["Tip"].ToString(), languges["InputPsw"].ToString(),
                    MessageBoxButton.OK);
                return;
            }
            ExcessInquiryAuthViewModel.Auth(null);
            ClearWindow();
            Close();
        }

        /// <summary>
        /// 拒绝事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefuse_Click(object sender, RoutedEventArgs e )
        {
            ExcessInquiryAuthViewModel.Reject();
            ClearWindow();
            Close();
        }

        /// <summary>
        /// 重置窗体状态
        /// </summary>
        private void ClearWindow()
        {
            IsOpened = false;
            txUser.Text = string.Empty;
            txtPwd.Password = string.Empty;
        }
    }
}
