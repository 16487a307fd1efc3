using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Startup splash window; disposing it ends its use.
    /// </summary>
    public interface ISplashScreen : IDisposable
    {
        /// <summary>
        /// 显示启动界面窗体
        /// </summary>
        void ShowScreen();

        /// <summary>
        /// 记录启动过程的信息
        /// </summary>
        void LogStartMessage(String message);
    }
}
