/*
 * Restricts typing in this control's text box to digits, with delete, backspace and left/right
 * caret movement still allowed.
 */
using System.Windows.Controls;
using System.Windows.Input;


namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    public partial class PageSplitBar : UserControl
    {
        public PageSplitBar()
        {
            InitializeComponent();
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // filter keys except numbers
            if ((e.Key >= Key.D0 && e.Key <= Key.D9)
                || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                || (e.Key == Key.Delete || e.Key == Key.Back)
                || (e.Key == Key.Left) || (e.Key == Key.Right))
            {
                e.Handled = false;
                return;
            }

            // Marking the preview event handled stops the key before the text box acts on it, so
            // any other key is dropped.
            e.Handled = true;
        }
    }
}
