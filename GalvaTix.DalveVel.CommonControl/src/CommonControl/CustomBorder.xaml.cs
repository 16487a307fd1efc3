/*
 * WPF user control code-behind whose constructor only builds the content declared in its paired
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GalvaTix.DalveVel.CommonControl
{
    public partial class CustomBorder : UserControl
    {
        public CustomBorder()
        {
            this.InitializeComponent();
        }
    }
}
