/*
 * WPF user control code-behind with no logic of its own; the constructor loads the visual tree
 * defined in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GalvaTix.DalveVel.CommonControl
{
    public partial class CustomCounter : UserControl
    {
        public CustomCounter()
        {
            InitializeComponent();
        }
    }
}
