/*
 * Window code-behind: the constructor lets the user drag the window from anywhere on it, and the
 * cancel handler closes it.
 */
namespace GalvaTix.DalveVel.CommonControl.Views
{
    using System.Windows;

    public partial class CustConfigWindow : Window
    {
        public CustConfigWindow()
        {
            InitializeComponent();
            this.MouseLeftButtonDown += (s, e) =>
            {
                // Only a single press starts DragMove, so the second press of a double click does
                // nothing.
                if (e.ClickCount == 1)
                {
                    this.DragMove();
                }
            };
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
