// Stand-in for MahApps.Metro's MetroWindow (MahApps.Metro.dll), a third-party WPF control library that no
// package registry serves. It holds only what the tree uses: a Window under the MahApps type name.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
