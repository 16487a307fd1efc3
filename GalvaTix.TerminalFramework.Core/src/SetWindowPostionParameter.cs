/*
 * Carries a window handle and a target position; the constructor creates Postion up front so it
 * starts non-null.
 */
using System;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 设置窗体位置的参数：窗体句柄和新的位置
    /// </summary>
    public class SetWindowPostionParameter
    {
        public SetWindowPostionParameter()
        {
            Postion = new WindowPostion();
        }

        public IntPtr Handle { get; set; }

        public WindowPostion Postion { get; set; }
    }
}
