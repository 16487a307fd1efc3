/*
 * Holds the credit monitor view's XAML layout. Its constructor loads the markup inside a try
 * block, so a failure in InitializeComponent is not raised to whoever creates the view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.PlugIns.CommonControl.Views
{
    public partial class CreditMonitorView : UserControl
    {
        public CreditMonitorView()
        {
            try
            {
                InitializeComponent();

            }
            catch
            {

            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
