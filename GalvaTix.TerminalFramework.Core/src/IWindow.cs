using System;

using System.Windows;
using System.Windows.Threading;

using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// Common window contract; window state is of WPF WindowState type, not ExWindowState. Position
    /// is kept for both the normal and the current state, so restoring goes back to the normal one.
    /// Calls that touch the window should run on the thread of its Dispatcher, either blocking or
    /// queued, and the queued form defaults to background priority.
    /// </summary>
    public interface IWindow
    {
        /// <summary>
        /// 窗口ID。
        /// </summary>
        String ID { get; set; }

        /// <summary>
        /// 窗口句柄。
        /// </summary>
        IntPtr Handle { get; }

        /// <summary>
        /// 窗口归属的句柄。
        /// </summary>
        IntPtr OwnerHandle { get; set; }

        /// <summary>
        /// 窗口所在UI线程的调度器。
        /// </summary>
        Dispatcher Dispatcher { get; }

        /// <summary>
        /// 窗口一般状态下的位置。
        /// </summary>
        WindowPostion NormalPostion { get; set; }

        /// <summary>
        /// 窗口当前状态下的位置。
        /// </summary>
        WindowPostion ActualPostion { get; set; }

        /// <summary>
        /// 窗口状态。
        /// </summary>
        WindowState ExWindowState { get; set; }

        /// <summary>
        /// 窗口样式。
        /// </summary>
        ExWindowStyle ExWindowStyle { get; set; }

        /// <summary>
        /// 窗体组合显隐状态。
        /// </summary>
        Boolean Visible { get; set; }

        /// <summary>
        /// 设置窗口的显隐状态。
        /// </summary>
        /// <param name="isVisible">true为显示，false为隐藏。</param>
        void SetVisibility(Boolean isVisible);

        /// <summary>
        /// 关闭窗口。
        /// </summary>
        void Close();

        /// <summary>
        /// 更新位置。
        /// </summary>
        /// <param name="postion"></param>
        /// <returns></returns>
        WindowPostion UpdatePostion(WindowPostion postion);

        /// <summary>
        /// 确保窗口所在的UI线程执行操作。
        /// </summary>
        /// <param name="action"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        object DispatcherInvoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal);

        /// <summary>
        /// 异步调用窗口所在UI线程执行操作。
        /// </summary>
        /// <param name="action"></param>
        /// <param name="priority"></param>
        void DispatcherBeginInvoke(Action action, DispatcherPriority priority = DispatcherPriority.Background);
    }
}
