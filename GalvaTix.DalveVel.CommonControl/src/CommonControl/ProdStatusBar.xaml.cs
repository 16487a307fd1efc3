using System.Windows.Controls;

namespace GalvaTix.DalveVel.CommonControl
{
    /// <summary>
    /// Status bar of a product tab: the quote channel lamp and the quote-card count, bound to
    /// the StatusBarViewModel that the plug-in sets as DataContext.
    /// </summary>
    public partial class ProdStatusBar : UserControl
    {
        public ProdStatusBar()
        {
            InitializeComponent();
        }
    }
}
