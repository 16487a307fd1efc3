/*
 * Sets up the trading terminal on top of TFBootstrapper. During container configuration it
 * registers the language, skin, tip, status-bar and login services and routes ChangeFXSkinEvent to
 * the skin service. The framework then shows LoginWindow, creates plug-ins and calls LoadPlugIn.
 * LoadPlugIn reapplies the user's language and skin, installs the super host before the base loads
 * templates into it, adds the Option menu and runs the login-time update check. The shell window
 * is created last.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using GalvaTix.DalveVel.CommonControl;
using GalvaTix.DalveVel.DataManagers.StatusBar;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.PlugIns.Helper;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;

namespace GalvaTix.DalveVel.Shell
{
    /// <summary>
    /// 交易终端的引导器：登录窗口、外壳主窗口、顶级总线，以及语言、皮肤、提示、状态栏、登录服务
    /// </summary>
    public class DalveVelBootstrapper : TFBootstrapper
    {
        /// <summary>
        /// Kept as a field because LoadPlugIn reapplies the default language after login.
        /// </summary>
        private IMultiLangService multiLangService;

        /// <summary>
        /// Kept as a field because LoadPlugIn reapplies the default skin after login.
        /// </summary>
        private IMultiUIService multiUIService;

        /// <summary>
        /// 软件更新检查：登录时（系统设置"软件自动更新"打开时）与"选项"菜单
        /// </summary>
        protected readonly SoftwareUpdate softwareUpdate = new SoftwareUpdate();

        /// <summary>
        /// 插件创建之前：语言字典载入合并字典0号位（插件创建时即读取它），默认皮肤载入1号位，登记提示、状态栏服务，
        /// 以及登录窗口所用的登录服务。交易界面的换肤命令以皮肤名（SkinDirConfigKey下的目录）发布ChangeFXSkinEvent
        /// </summary>
        protected override void OnConfigureContainer()
        {
            base.OnConfigureContainer();
            // Resource must be set before SetToDefaultLanguage, which loads the dictionary into
            // the application resources.
            multiLangService = new MultiLangService { Resource = Application.Current.Resources };
            RegisterService(multiLangService);
            multiLangService.SetToDefaultLanguage();
            multiUIService = new MultiUIService { Resource = Application.Current.Resources };
            RegisterService(multiUIService);
            multiUIService.SetToDefaultUIStyle();
            // The handler joins the configured skin directory and the skin name and loads that
            // style; for example, directory Skins and skin Blue give Skins\Blue.
            EventAggregator.Instance.GetEvent<ChangeFXSkinEvent>().Subscribe(skin =>
                multiUIService.ChangeUIStyle(Path.Combine(ConfigFactory.GetConfigManager().GetValue("SkinDirConfigKey"), skin)));
            RegisterService(new ShowTipService());
            RegisterService(new StatusBarService());
            HttpDistributeDataServiceLogin loginService = new HttpDistributeDataServiceLogin();
            // The same instance is registered as an interaction service and also added to
            // DataCenter under the app domain's friendly name.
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
            // 登录之后、数据管理插件已创建：用户的语言（状态栏据此显示用户与机构名）与皮肤
            multiLangService.SetToDefaultLanguage();
            multiUIService.SetToDefaultUIStyle();
            SuperUIPlugInHost superHost = new SuperUIPlugInHost { ID = Guid.NewGuid().ToString(), IsSuperHost = true };
            superHost.Init();
            // Single throws unless exactly one UI plug-in host service is registered.
            InteractionServiceContainer.Instance.GetInteractionServices<IUIPlugInHostService>().Single().RealData.SetSuperHost(superHost);
            base.LoadPlugIn();
            // 修改密码窗口（登录用户）
            MenuNode changePassword = new MenuNode { Name = "ChangePassword", DisplayName = "ChangePassword" };
            // Owner is read when the command runs, and by then ShellWindow.ShowWindow has made the
            // shell the main window.
            changePassword.Commands.Add(new BasicCommand<object>(o => new ChangePasswordWindow { Owner = Application.Current.MainWindow }.ShowDialog()));
            // 用户发起的更新检查（已是最新版本时也提示）
            MenuNode checkUpdate = new MenuNode { Name = "SoftwareUpdate", DisplayName = "LangKey_View61" };
            checkUpdate.Commands.Add(new BasicCommand<object>(o => softwareUpdate.CheckUpdateStates(false)));
            MenuNode option = new MenuNode { Name = "Option", DisplayName = "Option" };
            option.Nodes.Add(changePassword);
            option.Nodes.Add(checkUpdate);
            InteractionServiceContainer.Instance.GetInteractionServices<IMenuService>().Single().RealData.AddMenuItem(option);
            // The check runs only after the Option menu has been added.
            CheckUpdateAtLogin();
        }

        /// <summary>
        /// 登录时的更新检查：系统设置"软件自动更新"（AutoUpdate，开关写为True/False）打开时进行
        /// </summary>
        protected void CheckUpdateAtLogin()
        {
            bool autoUpdate;
            // bool.TryParse ignores case, so True and true both start the check; a missing value
            // or any other value, such as 1, skips it.
            if (bool.TryParse(ConfigFactory.GetConfigManager().GetValue("AutoUpdate"), out autoUpdate) && autoUpdate)
                softwareUpdate.CheckUpdateStates(true);
        }

        protected override ITFMainWindow OnCreateTFMainWindow()
        {
            return new ShellWindow();
        }
    }
}
