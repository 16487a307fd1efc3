/*
 * Main window that binds the menu and the super host to their services, and binds the status bar
 * to its service's view model only when that service's data manager exists.
 */
using System;
using System.Linq;
using System.Windows;
using GalvaTix.DalveVel.DataManagers.StatusBar;
using GalvaTix.DalveVel.DataManagers.StatusBar.Interfaces;
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;

namespace GalvaTix.DalveVel.Shell
{
    /// <summary>
    /// 外壳主窗口：菜单、顶级总线（模板标签页）与状态栏
    /// </summary>
    public partial class ShellWindow : Window, ITFMainWindow
    {
        public ShellWindow()
        {
            InitializeComponent();
            InteractionServiceContainer services = InteractionServiceContainer.Instance;
            menu.DataContext = services.GetInteractionServices<IMenuService>().Single().RealData.GetViewModel();
            // The super host is installed by DalveVelBootstrapper.LoadPlugIn, which Run calls
            // before this window is created.
            hostContent.Content = services.GetInteractionServices<IUIPlugInHostService>().Single().RealData.GetSuperHost();
            // 状态栏数据管理插件不在插件目录中时（未签名的插件不被载入）状态栏为空
            if (DataCenter.Instance.GetDataManager<StatusBarDataManager>(AppDomain.CurrentDomain).NotNull())
                statusBar.DataContext = services.GetInteractionServices<IStatusBarService>().Single().RealData.GetViewModel();
        }

        public void ShowWindow()
        {
            // MainWindow is set before Show, so dialogs that use it as their owner attach to the
            // shell.
            Application.Current.MainWindow = this;
            this.Show();
        }
    }
}
