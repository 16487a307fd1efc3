/*
 * Mirrors Win32 RECT field for field in sequential layout, so it can be passed to user32 by
 * reference. Width and Height are plain edge differences: for example, Left 10 and Right 110 give
 * 100. Both are negative for an inverted rectangle.
 */
using System;
using System.Runtime.InteropServices;

namespace GalvaTix.Framework.Core.Win32SDK
{
    /// <summary>
    /// Win32 RECT结构
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        /// <summary>
        /// 空矩形
        /// </summary>
        public static readonly RECT Empty = new RECT();

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return Right - Left; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return Bottom - Top; }
        }
    }
}
