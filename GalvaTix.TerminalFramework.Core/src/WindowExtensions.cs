/*
 * Win32 helpers for WPF windows. One sets the native owner handle; the other toggles the
 * tool-window extended style so the window leaves or rejoins the Alt+Tab list.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 窗体扩展：设置所有者窗口句柄，在Alt+Tab中隐藏或显示窗体
    /// </summary>
    public static class WindowExtensions
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOOLWINDOW = 0x00000080;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// 设置所有者窗口句柄，IntPtr.Zero表示没有所有者
        /// </summary>
        public static void SetOwner(this Window window, IntPtr ownerHandle)
        {
            new WindowInteropHelper(window).Owner = ownerHandle;
        }

        /// <summary>
        /// hide为true时窗体成为工具窗口，不出现在Alt+Tab中
        /// </summary>
        public static void HideInAltTab(this Window window, bool hide)
        {
            // EnsureHandle creates the native window if it does not exist yet, so the style can be
            // set before the window is shown.
            IntPtr handle = new WindowInteropHelper(window).EnsureHandle();
            int exStyle = GetWindowLong(handle, GWL_EXSTYLE);
            // Only the tool-window bit changes; all other extended style bits that were read are
            // written back unchanged.
            exStyle = hide ? exStyle | WS_EX_TOOLWINDOW : exStyle & ~WS_EX_TOOLWINDOW;
            SetWindowLong(handle, GWL_EXSTYLE, exStyle);
        }
    }
}
