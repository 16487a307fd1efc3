using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core.Win32SDK;
using System.Diagnostics;

namespace GalvaTix.TerminalFramework.Core
{
    public class MDIWindowHelper
    {
        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr prect, IntPtr hrgnUpdate, uint flags);

        #region SetMulWindowPostion
        /// <summary>
        /// Static and shared by every caller. Parameters pile up here until SetAllWindowPostion
        /// applies them.
        /// </summary>
        private static List<SetWindowPostionParameter> _parameterList = new List<SetWindowPostionParameter>();

        public static void AddWindowPostionParameter(SetWindowPostionParameter parameter)
        {
            _parameterList.Add(parameter);
        }

        public static void SetSingleWindowPostion(SetWindowPostionParameter parameter)
        {
            uint uPosFlags = 0x0214u;

            // Convert.ToInt32 rounds half to even, so a coordinate of 2.5 becomes 2.
            var b = Win32APIHelper.SetWindowPos( parameter.Handle, IntPtr.Zero, Convert.ToInt32(parameter.Postion.Left), Convert.ToInt32(parameter.Postion.Top), Convert.ToInt32(parameter.Postion.Width), Convert.ToInt32(parameter.Postion.Height), uPosFlags);
            Debug.WriteLine(string.Format("SetSingleWindowPostion:{0}.Result:{1}.",parameter.Postion, b));
        }

        public static void SetAllWindowPostion(bool clearWindowPostionParameter = true)
        {
            if (_parameterList.Count > 0)
            {
                //UI线程中，调用多个MoveWindow方法时会卡，似乎使用这些API时会使UI线程再做一次渲染。
                //使用BeginDeferWindowPos方法可以一次性提交窗口的改变，避免卡顿。
                IntPtr hWinPosInfo = Win32APIHelper.BeginDeferWindowPos(_parameterList.Count);
                Debug.WriteLine(hWinPosInfo);
                foreach (SetWindowPostionParameter parameter in _parameterList)
                {
                    // A zero handle means the batch failed. The remaining entries are skipped and
                    // EndDeferWindowPos is not called, so none of the batch is committed.
                    if (hWinPosInfo != IntPtr.Zero)
                    {
                        uint uPosFlags = 0x0214u;

                        hWinPosInfo = Win32APIHelper.DeferWindowPos(hWinPosInfo, parameter.Handle, IntPtr.Zero, Convert.ToInt32(parameter.Postion.Left), Convert.ToInt32(parameter.Postion.Top),
                            Convert.ToInt32(parameter.Postion.Width), Convert.ToInt32(parameter.Postion.Height), uPosFlags);
                        Debug.WriteLine(string.Format("SetAllWindowPostion:{0}.Result{1}.", parameter.Postion.ToString(), hWinPosInfo));
                    }
                }
                if (hWinPosInfo != IntPtr.Zero)
                {
                    Win32APIHelper.EndDeferWindowPos(hWinPosInfo);
                }

                // Pass false to keep the parameters so the same layout can be applied again.
                if (clearWindowPostionParameter)
                    _parameterList.Clear();
            }
        }
        #endregion
        //Redraws the specified area of a window.
        public static bool RedrawWindow(IntPtr hWnd)
        {
            //RDW_INVALIDATE Invalidates the region identified by the hrgnUpdate parameter (or by the hrgnUpdate member of the RECT structure pointed to by the prect parameter), if any. The invalidated region is added to the update region of the window. The RedrawWindow function does not force a WM_PAINT message.

            //RDW_ALLCHILDREN Includes child windows, if any, in the repainting operation.
            return RedrawWindow(hWnd, IntPtr.Zero, IntPtr.Zero, 0x0085u);
        }

        public MDIWindowHelper()
        {
        }

    }
}
