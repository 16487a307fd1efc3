/*
 * Parses the startup arguments, shuts down when parsing yields null, and otherwise opens the
 * update window in the install directory.
 */
using System;
using System.Windows;

namespace GalvaTix.DalveVel.SoftUpdate
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 由交易主程序以 UPDATE 参数启动：在安装目录下载并解压更新包
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            UpdateArguments args = UpdateArguments.Parse(e.Args);
            if (args == null)
            {
                this.Shutdown();
                return;
            }
            // This must run before the window is built, because UpdateWindow captures the current
            // directory and saves the package under a relative name.
            Environment.CurrentDirectory = args.InstallDir;
            new UpdateWindow(args.Language, args.UpdateUrl).Show();
        }
    }
}
