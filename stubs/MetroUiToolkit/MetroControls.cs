// Stand-in for the in-house control library MetroUiToolkit (MetroUiToolkit.dll), which no package registry
// serves. It holds only the controls the tree's XAML and code use, each the plain WPF control it restyles.
using System.Windows.Controls;

namespace MetroUiToolkit
{
    public class MetroButton : Button
    {
    }

    public class MetroComboBox : ComboBox
    {
    }

    public class MetroTextBox : TextBox
    {
    }

    public class MetroDatePicker : DatePicker
    {
    }
}
