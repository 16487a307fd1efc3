/*
 * Modal message box with its own title bar. The static ShowDialog fills in the title and text and
 * picks the visible buttons from the MessageBoxButton value. It then blocks in Window.ShowDialog
 * until a button handler sets DialogResult, which closes the window.
 */
using System.Windows;
using System.Windows.Input;

namespace GalvaTix.TerminalFramework.Toolkit.CustomWindow
{
    /// <summary>
    /// 带样式的模态提示框
    /// </summary>
    public partial class AlertWindow : Window
    {
        public AlertWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示提示框，确定/是返回true，取消/否返回false
        /// </summary>
        public static bool? ShowDialog(string title, string msg, MessageBoxButton btn = MessageBoxButton.OK)
        {
            AlertWindow window = new AlertWindow();
            window.Title = title;
            // The title goes both to Window.Title and to the TitleText element on the custom title
            // bar.
            window.TitleText.Text = title;
            window.MessageText.Text = msg;

            // OK shows only Ok, and OKCancel adds Cancel. YesNo shows Yes and No, and YesNoCancel
            // shows Yes, No and Cancel. Whichever of Ok or Yes is visible becomes the default
            // button for Enter.
            bool isYesNo = btn == MessageBoxButton.YesNo || btn == MessageBoxButton.YesNoCancel;
            window.OkButton.Visibility = isYesNo ? Visibility.Collapsed : Visibility.Visible;
            window.YesButton.Visibility = isYesNo ? Visibility.Visible : Visibility.Collapsed;
            window.NoButton.Visibility = isYesNo ? Visibility.Visible : Visibility.Collapsed;
            window.OkButton.IsDefault = !isYesNo;
            window.YesButton.IsDefault = isYesNo;
            window.CancelButton.Visibility = btn == MessageBoxButton.OKCancel || btn == MessageBoxButton.YesNoCancel
                ? Visibility.Visible : Visibility.Collapsed;

            return window.ShowDialog();
        }

        private void OnTitleBarMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the custom title bar move the window; WPF requires it to be called
            // while the left mouse button is down.
            DragMove();
        }

        private void OnAcceptClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void OnRejectClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
