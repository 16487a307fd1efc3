/*
 * P/Invoke declarations for user32 window placement and cursor clipping.
 */
using System;
using System.Runtime.InteropServices;

namespace GalvaTix.Framework.Core.Win32SDK
{
    /// <summary>
    /// user32 窗口位置函数
    /// </summary>
    public static class Win32APIHelper
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Use these in order: pass the handle from BeginDeferWindowPos to DeferWindowPos, and each
        /// DeferWindowPos returns the handle to use next. EndDeferWindowPos then applies all the
        /// moves at once.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr BeginDeferWindowPos(int nNumWindows);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr DeferWindowPos(IntPtr hWinPosInfo, IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool EndDeferWindowPos(IntPtr hWinPosInfo);

        /// <summary>
        /// With SetLastError set, the reason for a false result can be read through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ClipCursor(ref RECT lpRect);
    }
}
