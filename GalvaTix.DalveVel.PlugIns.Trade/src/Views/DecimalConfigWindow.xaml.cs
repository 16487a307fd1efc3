/*
 * Code-behind for a draggable decimal-settings window whose DataContext is a
 * DecimalConfigViewModel. It hands that view model a reference to the window, restores settings
 * through Recovery on both close buttons, and limits typed keys to digits.
 */
using System.Windows;
using System.Windows.Input;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManager.Base;

namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    /// <summary>
    /// DecimalConfigWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DecimalConfigWindow
    {
        public DecimalConfigWindow()
        {
            InitializeComponent();

            this.bdrHeader.MouseLeftButtonDown += (s, e) => {
                if (e.ClickCount == 1) DragMove();
            };
            this.Loaded += DecimalConfigWindow_Loaded;
        }

        /// <summary>
        /// The DataContext is read on Loaded rather than in the constructor, so a view model
        /// assigned after construction is still found.
        /// </summary>
        void DecimalConfigWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is DecimalConfigViewModel)
            {
                var dc = this.DataContext as DecimalConfigViewModel;
                dc.windowInstance = this;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as DecimalConfigViewModel).Recovery();
            this.Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as DecimalConfigViewModel).Recovery();
            this.Close();
        }

        private void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Top-row and numeric-pad digit keys pass through, while any other key, such as Key.A
            // or Key.OemPeriod, is marked handled.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
            {

            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
