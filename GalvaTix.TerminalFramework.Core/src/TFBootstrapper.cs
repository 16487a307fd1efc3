/*
 * Specialises the plug-in bootstrapper for a UI terminal, where a subclass supplies only the main
 * window through OnCreateTFMainWindow. This class registers the default menu, UI plug-in host and
 * template services and processors. When plug-ins load, it sets up templates for the top-level
 * host. LoadPlugIn always finishes by publishing TemplateLoadCompletedEvent, whether or not such a
 * host was found.
 */
using System;
using System.Linq;
using System.Windows;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// UI级程序框架引导类
    /// </summary>
    public abstract class TFBootstrapper : Bootstrapper
    {
        /// <summary>
        /// 创建UI级主窗口实际载体
        /// </summary>
        protected abstract ITFMainWindow OnCreateTFMainWindow();


        #region 模块配置 ...

        /// <summary>
        /// 核对插件本地加载文件是否完整
        /// </summary>
        protected override bool VerifyIntegrality(string manifestFilePath)
        {
            return true;
        }

        /// <summary>
        /// 决定哪些插件服务被加载（如果加入一些与UI相关的服务或插件处理器，需要在客户端框架引导器的OnCreateTFMainWindow方法完成）
        /// </summary>
        protected override void OnConfigureContainer()
        {
            // The base registrations run first. The defaults below are added only when
            // _useDefaultConfiguration is set.
            base.OnConfigureContainer();

            // 确保ＵＩ类框架基础使用默认条件进行设置，它们必须符合当前总体的ＩＳＡ
            // 如定义了：同一总线的UI插件窗体只允许仅加载并显示一个...
            if (_useDefaultConfiguration)
            {
                // MenuService captures the dispatcher of the thread running this method, so this
                // method must run on the UI thread.
                RegisterService(new MenuService());
                RegisterService(new UIPlugInHostService());
                RegisterService(new SystemTemplateService());
                RegisterService(new TemplateManagerService());
                RegisterPlugInProcessor(new UIPlugInHostProcessor());
                RegisterPlugInProcessor(new MenuPlugInProcessor());
            }
        }       
        #endregion

        #region 框架中想预创建的对象，当然，我们可能要扩展窗体类来用于UI的的创建 ...

        /// <summary>
        /// 创建引导画面
        /// </summary>
        protected override ISplashScreen OnCreateSplashScreen()
        {
            // Returning null supplies no splash screen at this level; subclasses may override
            // this.
            return null;
        }

        /// <summary>
        /// 创建登录窗口
        /// </summary>
        protected override ILoginWindow OnCreateLoginWindow()
        {
            // Likewise, no login window is supplied here.
            return null;
        }

        /// <summary>
        /// 创建主窗口
        /// </summary>
        protected sealed override IMainWindow OnCreateMainWindow()
        {
            // Sealed so that subclasses cannot bypass OnCreateTFMainWindow, which must return the
            // main window.
            return OnCreateTFMainWindow();
        }
        #endregion

        #region 插件加载 ...
        /// <summary>
        /// 子类相应的初始化将顺序执行以下内容 ...
        /// </summary>
        protected override void LoadPlugIn()
        {
            // 是否存在顶级总线
            var instance = InteractionServiceContainer.Instance.GetInteractionServices<IUIPlugInHostService>()
                .SingleOrDefault();
            // SingleOrDefault throws if more than one host service is registered and yields null
            // if none is, which the NotNull check covers. IsAlive must also be true before
            // RealData is used.
            if (instance.NotNull() && instance.IsAlive)
            {
                // 加载系统顶级模板类 ...
                ISuperUIPlugInHost superHost = instance.RealData.GetSuperHost();
                if (superHost.NotNull())
                {
                    // 加载内置模板
                    superHost.InitTemplate();

                    // 设置框架级模板管理器
                    var systemTemplateManager = new SystemTemplateManager();
                    // Init is called only after the host ID and the host reference are both set.
                    // The manager is then attached to the super host.
                    systemTemplateManager.RelaPlugInHostID = superHost.ID;
                    systemTemplateManager.RelaHost = superHost;
                    systemTemplateManager.Init();

                    // 顶级总线监控其模板
                    superHost.SystemTempalteManager = systemTemplateManager;
                }
            }

            // 插件初始化完毕 ...
            EventAggregator.Instance.GetEvent<TemplateLoadCompletedEvent>().Publish(null);
        }

        #endregion
    }
}
