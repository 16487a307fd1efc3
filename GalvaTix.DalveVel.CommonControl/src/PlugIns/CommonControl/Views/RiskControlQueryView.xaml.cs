/*
 * Code-behind for a query view user control whose constructor only loads the content declared in
 * its XAML.
 */
namespace GalvaTix.DalveVel.PlugIns.CommonControl.Views
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class RiskControlQueryView : UserControl
    {
        public RiskControlQueryView()
        {
            this.InitializeComponent();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
