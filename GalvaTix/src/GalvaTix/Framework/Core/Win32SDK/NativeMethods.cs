/*
 * Win32 WM_SYSCOMMAND message id and its system-command codes for maximizing, minimizing and
 * restoring a window.
 */
namespace GalvaTix.Framework.Core.Win32SDK
{
    /// <summary>
    /// 系统命令消息常量
    /// </summary>
    public static class NativeMethods
    {
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_MINIMIZE = 0xF020;
        public const int SC_RESTORE = 0xF120;
    }
}
