/*
 * Application entry: it points the working directory at the program folder, loads log4net settings
 * and runs the bootstrapper. It keeps running until the main window closes only when Run returns
 * true.
 */
using System;
using System.Windows;
using log4net.Config;

namespace GalvaTix.DalveVel.Shell
{
    /// <summary>
    /// 交易终端程序：启动时运行引导器，登录取消或失败时退出
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // 配置中的相对路径（插件、语言、模板、用户配置、日志）以程序目录为准
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // This comes after the directory change, so relative log paths resolve under the
            // program folder.
            XmlConfigurator.Configure();
            if (new DalveVelBootstrapper().Run())
            {
                this.ShutdownMode = ShutdownMode.OnMainWindowClose;
            }
            else
            {
                this.Shutdown();
            }
        }
    }
}
