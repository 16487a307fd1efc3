/*
 * Code-behind for a draggable, topmost window that collects a user name and password for a view
 * model built from the trade arguments. Authorising requires both fields to be non-empty and shows
 * a localized alert otherwise. It then calls Auth and hides the window. Refusing calls Reject and
 * closes the window, and the close button only hides it. ClearWindow resets IsOpened and blanks
 * both inputs.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using PlugInFramework.Core.Interface;
using System.Windows;

namespace GalvaTix.DalveVel.PlugIns.CommonControl.Views
{
    /// <summary>
    /// ExcessQuoteAuth.xaml 的交互逻辑
    /// </summary>
    public partial class ExcessQuoteAuth : Window
    {
        private ComExcessQuoteAuthViewModel ExcessQuoteAuthViewModel;
        public bool IsOpened; 
        public ExcessQuoteAuth(TradeViewModelArgs args)
        {
            InitializeComponent();
            IsOpened = false;
            ExcessQuoteAuthViewModel = new ComExcessQuoteAuthViewModel(args);
            this.DataContext = ExcessQuoteAuthViewModel;
            MouseLeftButtonDown += (s, e) =>
            {
                // Dragging starts only on a single click, so a double-click does not start a move.
                if (e.ClickCount == 1) DragMove();
            };
            Topmost = true;
            IsOpened = true;
        }

        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            ClearWindow();
            this.Hide();
        }
        private void btnAuth_Click(object sender, RoutedEventArgs e)
        {
            var resource = (ResourceDictionary)Application.Current.Resources.MergedDictionaries[0];
            // The password is copied by hand because PasswordBox.Password is not a dependency
            // property and cannot be bound. The user name comes from the view model.
            ExcessQuoteAuthViewModel.Password = txtPwd.Password;
            if (ExcessQuoteAuthViewModel.UserName.Length <= 0)
            {
                AlertWindow.ShowDialog(resource["Tip"].ToString(), resource["InputName"].ToString(), MessageBoxButton.OK);
            }
            else if (ExcessQuoteAuthViewModel.Password.Length <= 0)
            {
                AlertWindow.ShowDialog(resource["Tip"].ToString(), resource["InputPsw"].ToString(), MessageBoxButton.OK);
            }
            else
            {
                // After both checks pass, Auth runs with a null argument, then the fields are
                // cleared and the window is hidden so it can be shown again.
                ExcessQuoteAuthViewModel.Auth(null);
                ClearWindow();
                this.Hide();
            }
        }

        private void btnRefuse_Click(object sender, RoutedEventArgs e)
        {
            ExcessQuoteAuthViewModel.Reject();
            ClearWindow();
            // Refusing closes the window rather than hiding it, and a closed WPF window cannot be
            // shown again.
            this.Close();
        }

        private void ClearWindow()
        {
            IsOpened = false;
            txUser.Text = string.Empty;
            txtPwd.Password = string.Empty;
        }
    }
}
