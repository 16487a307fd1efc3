/*
 * Base startup sequence for a plug-in program. Run stops with false if the manifest check fails or
 * if login fails; in that case no plug-ins are created and no main window is shown. Subclasses
 * supply the splash, login and main windows and the integrity check. The splash screen is disposed
 * on every exit from Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 程序框架引导类。Run依次：注册服务与插件处理器、引导画面、插件完整性校验、载入模块目录、登录、
    /// 按类别与初始化方式创建插件、LoadPlugIn、主窗口。
    /// </summary>
    public abstract class Bootstrapper
    {
        /// <summary>
        /// 启动时创建插件的类别顺序
        /// </summary>
        private static readonly PlugInClassification[] CreationOrder =
        {
            PlugInClassification.DataServicePlugIn,
            PlugInClassification.DataConverterPlugIn,
            PlugInClassification.DataManagerPlugIn,
            PlugInClassification.MainUIPartPlugIn,
            PlugInClassification.UIPlugIn,
            PlugInClassification.FuncPlugIn
        };

        /// <summary>
        /// Stored by Run for subclasses to read; the parameterless Run passes true.
        /// </summary>
        protected bool _useDefaultConfiguration = true;

        /// <summary>
        /// Null when the subclass supplies no splash screen; LogStartMessage then writes nothing.
        /// </summary>
        private ISplashScreen _splashScreen;

        /// <summary>
        /// 启动时每创建一个插件触发一次
        /// </summary>
        public event EventHandler<InitializeProgressChangeEventArgs> InitializeProgressChanged;

        public bool Run()
        {
            return this.Run(true);
        }

        /// <summary>
        /// Returns false when the integrity check or the login fails; the main window is then not
        /// created.
        /// </summary>
        public bool Run(bool useDefaultConfiguration)
        {
            _useDefaultConfiguration = useDefaultConfiguration;
            // The dispatcher is captured from the thread that calls Run, before any plug-in is
            // built.
            this.SetHostDispatcher();
            // Services and processors are registered first, before the splash, the catalog or any
            // plug-in exists.
            this.OnConfigureContainer();

            _splashScreen = this.OnCreateSplashScreen();
            if (_splashScreen.NotNull())
                _splashScreen.ShowScreen();
            // The finally block disposes the splash after a false return, after success and after
            // an exception.
            try
            {
                this.LogStartMessage(Resources.VerifyIntegrality);
                // The manifest path comes from the configuration value under
                // ManifestFileConfigKey.
                if (!this.VerifyIntegrality(ConfigFactory.GetConfigManager().GetValue(Resources.ManifestFileConfigKey)))
                    return false;

                this.LogStartMessage(Resources.LoadModuleCatalog);
                // The catalog is kept in DataCenter, where hosts later look up plug-in types.
                DataCenter.Instance.ModuleCatalog = this.OnCreateModuleCatalog();

                if (!this.Login())
                    return false;

                this.LogStartMessage(Resources.CreatePlugIns);
                this.CreatePlugIns(DataCenter.Instance.ModuleCatalog);

                this.LoadPlugIn();

                IMainWindow mainWindow = this.OnCreateMainWindow();
                // A null main window still counts as a successful start.
                if (mainWindow.NotNull())
                    mainWindow.ShowWindow();
                return true;
            }
            finally
            {
                if (_splashScreen.NotNull())
                    _splashScreen.Dispose();
            }
        }

        /// <summary>
        /// Data managers get the dispatcher of the thread that runs the bootstrapper.
        /// </summary>
        private void SetHostDispatcher()
        {
            PlugInBuilder.SetHostDispatcher(Dispatcher.CurrentDispatcher);
        }

        /// <summary>
        /// 注册服务与插件处理器
        /// </summary>
        protected virtual void OnConfigureContainer()
        {
        }

        /// <summary>
        /// 在当前应用程序域注册交互服务
        /// </summary>
        protected void RegisterService(IInteractionService service)
        {
            // Services are keyed by the current app domain's friendly name.
            InteractionServiceContainer.Instance.AddInteractionService(AppDomain.CurrentDomain.FriendlyName, service);
        }

        /// <summary>
        /// 注册插件处理器，框架创建的每个插件都经过它
        /// </summary>
        protected void RegisterPlugInProcessor(IPlugInProcessor processor)
        {
            PlugInBuilder.AddProcessor(processor);
        }

        protected abstract ISplashScreen OnCreateSplashScreen();

        /// <summary>
        /// 核对插件本地加载文件是否完整
        /// </summary>
        protected abstract bool VerifyIntegrality(string manifestFilePath);

        /// <summary>
        /// 载入模块目录：只有签名验证通过的插件目录中的程序集，其模块配置才被载入
        /// </summary>
        protected virtual ModuleCatalog OnCreateModuleCatalog()
        {
            IConfigManager configManager = ConfigFactory.GetConfigManager();
            IModuleManager moduleManager = new ModuleManager();
            // Assemblies are loaded from the plug-in directory before the module configuration is
            // read.
            moduleManager.LoadAssembly(configManager.GetValue(Resources.PlugInDirConfigKey));
            return moduleManager.LoadModuleConfig(configManager.GetValue(Resources.ModuleConfigFileConfigKey));
        }

        protected abstract ILoginWindow OnCreateLoginWindow();

        /// <summary>
        /// Without a login window the start goes on.
        /// </summary>
        private bool Login()
        {
            ILoginWindow loginWindow = this.OnCreateLoginWindow();
            if (loginWindow.IsNull())
                return true;
            // The using block disposes the login window once the dialog has returned.
            using (loginWindow)
            {
                // The dialog's own return value is ignored; only IsLoginSuccess decides the
                // outcome.
                loginWindow.ShowDialogWindow();
                return loginWindow.IsLoginSuccess;
            }
        }

        /// <summary>
        /// Creates, in classification order, the plug-ins whose initialization mode starts them with
        /// the program. The others are created on request: data managers by
        /// DataCenter.GetDataManager, UI plug-ins by their hosts.
        /// </summary>
        protected virtual void CreatePlugIns(ModuleCatalog moduleCatalog)
        {
            // Order comes from CreationOrder first and catalog order second; for example, a UI
            // plug-in listed before a data service is still built after it.
            List<PlugInInfo> plugIns = CreationOrder
                .SelectMany(classification => moduleCatalog.PlugIns.Where(
                    plugIn => plugIn.Classification == classification && IsCreatedAtStart(plugIn.InitializationMode)))
                .ToList();
            // The list is built before the loop so that the total is known for progress reports.
            for (int i = 0; i < plugIns.Count; i++)
            {
                this.LogStartMessage(plugIns[i].DisplayName);
                PlugInBuilder.Build(plugIns[i]);
                // Progress counts from 1, so three plug-ins report 1 of 3, 2 of 3 and 3 of 3.
                if (InitializeProgressChanged.NotNull())
                    InitializeProgressChanged(this, new InitializeProgressChangeEventArgs { CurrentProgress = i + 1, TotalCount = plugIns.Count });
            }
        }

        private static bool IsCreatedAtStart(InitializationMode mode)
        {
            // Any other initialization mode leaves the plug-in to be created on request.
            return mode == InitializationMode.Immediate || mode == InitializationMode.Synchronous
                || mode == InitializationMode.Auto || mode == InitializationMode.WhenAvailable;
        }

        /// <summary>
        /// 插件创建完毕后的加载
        /// </summary>
        protected abstract void LoadPlugIn();

        protected abstract IMainWindow OnCreateMainWindow();

        /// <summary>
        /// 在引导画面上记录启动过程的信息
        /// </summary>
        protected void LogStartMessage(String message)
        {
            // Messages are dropped when there is no splash screen.
            if (_splashScreen.NotNull())
                _splashScreen.LogStartMessage(message);
        }
    }
}
