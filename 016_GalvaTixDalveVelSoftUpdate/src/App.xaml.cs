using System.Windows;

namespace GalvaTix.DalveVel.SoftUpdate
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
    }
}
