/*
 * Topmost, draggable dialog that collects a user name and password to authorise or reject an
 * excess quote. It does this through an ExcessQuoteAuthViewModel built from the trade arguments
 * and set as DataContext. Authorising or cancelling clears the fields and hides the window for
 * reuse, while rejecting clears and closes it.
 */
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows.Media.Animation;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.PlugIns.Trade
{
    /// <summary>
    /// ExcessQuoteAuth.xaml 的交互逻辑
    /// </summary>
    public partial class ExcessQuoteAuth : Window
    {
        /// <summary>
        /// Created once per dialog in the constructor, and every button handler works on this same
        /// instance.
        /// </summary>
        ExcessQuoteAuthViewModel ExcessQuoteAuthViewModel;
        public bool IsOpened;
        /// <summary>
        /// IsOpened is true from construction until ClearWindow runs, and again while the dialog
        /// is shown, which lets callers tell whether the dialog is still pending.
        /// </summary>
        public ExcessQuoteAuth(TradeViewModelArgs args)
        {
            IsOpened = false;
            InitializeComponent();
            
            ExcessQuoteAuthViewModel = new ExcessQuoteAuthViewModel(args);
           
            DataContext = ExcessQuoteAuthViewModel;

            // Only single clicks start DragMove, so a double click on the window does not begin a
            // drag.
            this.MouseLeftButtonDown += (s, e) => { if (e.ClickCount == 1) DragMove(); };
            this.Topmost = true;
            // Hiding the window raises this handler and sets IsOpened to false, matching what
            // ClearWindow has already set.
            this.IsVisibleChanged += (s, e) => IsOpened = IsVisible;
            IsOpened = true;
        }

        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            ClearWindow();
            this.Hide();
        }

        private void btnAuth_Click(object sender, RoutedEventArgs e)
        {
            var rc = Application.Current.Resources.MergedDictionaries[0];

            // PasswordBox.Password is not a dependency property and cannot be bound, so it is
            // copied into the view model here before the emptiness checks run.
            ExcessQuoteAuthViewModel.Password = this.txtPwd.Password;

            if (!(ExcessQuoteAuthViewModel.UserName.Length > 0))
            {
                AlertWindow.ShowDialog(rc["Tip"].ToString(), rc["InputName"].ToString(), MessageBoxButton.OK);
                return;
            }

            if (!(ExcessQuoteAuthViewModel.Password.Length > 0))
            {

                AlertWindow.ShowDialog(rc["Tip"].ToString(), rc["InputPsw"].ToString(), MessageBoxButton.OK);
                return;
            }

            ExcessQuoteAuthViewModel.Auth(null);

            ClearWindow();
            this.Hide();
        }

        private void btnRefuse_Click(object sender, RoutedEventArgs e)
        {
            ExcessQuoteAuthViewModel.Reject();

            ClearWindow();
            // Unlike the other two buttons this closes the window rather than hiding it, and a
            // closed WPF window cannot be shown again.
            this.Close();
        }

        private void  ClearWindow()
        {
            IsOpened = false;
            this.txUser.Text = string.Empty;
            this.txtPwd.Password = string.Empty;
        }
    }
}
