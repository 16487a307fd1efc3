using System;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 登录窗口插件接口
    /// </summary>
    public interface ILoginWindow : IDisposable
    {
        /// <summary>
        /// 窗体登录是否成功
        /// </summary>
        bool IsLoginSuccess { get; set; }

        /// <summary>
        /// 以对话框模式显示窗体
        /// </summary>
        bool? ShowDialogWindow();

        /// <summary>
        /// 窗体登录操作完成事件.
        /// </summary>
        event EventHandler<GenericEventArgs<LoginResult>> Completed;

        /// <summary>
        /// 用户名
        /// </summary>
        String LoginUserName { get; set; }
    }
}
