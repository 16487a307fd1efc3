/*
 * Matches Win32 POINTS in sequential layout: two 16-bit coordinates, as packed into a message's
 * lParam.
 */
using System.Runtime.InteropServices;

namespace GalvaTix.Framework.Core.Win32SDK
{
    /// <summary>
    /// Win32 POINTS结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINTS
    {
        public short X;
        public short Y;
    }
}
