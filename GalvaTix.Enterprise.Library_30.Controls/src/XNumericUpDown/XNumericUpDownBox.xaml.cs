/*
 * Code-behind that only loads this user control's XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalvaTix.Enterprise.Library_30.Controls.XNumericUpDown
{
    public partial class XNumericUpDownBox : UserControl
    {
        public XNumericUpDownBox()
        {
            InitializeComponent();
        }
    }
}
