using System;
using System.Linq;
using System.Windows;
using GalvaTix.DalveVel.CommonControl;
using GalvaTix.DalveVel.DataManagers.StatusBar;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;

namespace GalvaTix.DalveVel.Shell
{
    /// <summary>
    /// 交易终端的引导器：登录窗口、外壳主窗口、顶级总线，以及语言、提示、状态栏、登录服务
    /// </summary>
    public class DalveVelBootstrapper : TFBootstrapper
    {
        /// <summary>
        /// 插件创建之前：语言字典载入合并字典0号位（插件创建时即读取它），登记提示、状态栏服务，
        /// 以及登录窗口所用的登录服务
        /// </summary>
        protected override void OnConfigureContainer()
        {
            base.OnConfigureContainer();
            IMultiLangService multiLangService = new MultiLangService { Resource = Application.Current.Resources };
            RegisterService(multiLangService);
            multiLangService.SetToDefaultLanguage();
            RegisterService(new ShowTipService());
            RegisterService(new StatusBarService());
            HttpDistributeDataServiceLogin loginService = new HttpDistributeDataServiceLogin();
            RegisterService(loginService);
            // 修改密码窗口从数据中心取得同一服务
            DataCenter.Instance.AddDataService(AppDomain.CurrentDomain.FriendlyName, loginService);
        }

        protected override ILoginWindow OnCreateLoginWindow()
        {
            return new LoginWindow();
        }

        /// <summary>
        /// 顶级总线是外壳自身的部件（不在插件目录中）：像框架创建的主机一样登记到UI插件主机服务，随后由基类载入系统模板
        /// </summary>
        protected override void LoadPlugIn()
        {
            SuperUIPlugInHost superHost = new SuperUIPlugInHost { ID = Guid.NewGuid().ToString(), IsSuperHost = true };
            superHost.Init();
            InteractionServiceContainer.Instance.GetInteractionServices<IUIPlugInHostService>().Single().RealData.SetSuperHost(superHost);
            base.LoadPlugIn();
            // 修改密码窗口（登录用户）
            MenuNode changePassword = new MenuNode { Name = "ChangePassword", DisplayName = "ChangePassword" };
            changePassword.Commands.Add(new BasicCommand<object>(o => new ChangePasswordWindow { Owner = Application.Current.MainWindow }.ShowDialog()));
            MenuNode option = new MenuNode { Name = "Option", DisplayName = "Option" };
            option.Nodes.Add(changePassword);
            InteractionServiceContainer.Instance.GetInteractionServices<IMenuService>().Single().RealData.AddMenuItem(option);
        }

        protected override ITFMainWindow OnCreateTFMainWindow()
        {
            return new ShellWindow();
        }
    }
}
