/*
 * Code-behind that only loads this user control's XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalvaTix.Enterprise.Library_30.Controls.XRegexBox
{
    public partial class XRegexTextBox : UserControl
    {
        public XRegexTextBox()
        {
            InitializeComponent();
        }
    }
}
