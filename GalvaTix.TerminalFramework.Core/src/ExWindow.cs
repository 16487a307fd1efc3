/*
 * Takes over non-client mouse handling for a window whose ExWindowStyle is None, so it can be
 * dragged, resized and maximized without a system frame. On WM_NCHITTEST the cursor is tested
 * against a caption strip and then against edge and corner bands, and the matching hit-test code
 * is returned. A double-click on the caption toggles between Normal and Maximized. Whenever the
 * window state changes, dragging and resizing are allowed only in Normal, so outside that state
 * the hit-tests stop reporting caption or edges.
 */
using GalvaTix.Framework.Core.Win32SDK;
using System;
using System.Windows.Interop;
using System.Windows.Threading;

namespace GalvaTix.TerminalFramework.Core
{
    public class ExWindow : WindowBase, IDragableWindow,IResizableWindow, IWindow
    {
        /// <summary>
        /// The base handler runs first; its result is returned unless the hit-test branch
        /// overwrites it.
        /// </summary>
        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            IntPtr pResult = base.WndProc(hwnd, msg, wParam, lParam, ref handled);

            switch (msg)
            {
                case CommonConstDefine.WM_NCLBUTTONDBLCLK:
                    {
                        POINTS point = new POINTS();
                        // lParam packs X in the low word and Y in the high word, and the short
                        // casts keep negative coordinates. For example, 0xFFF60064 gives X=100 and
                        // Y=-10, because the shift on the negative int is arithmetic.
                        point.X = (short)(unchecked((int)lParam.ToInt64()) & 0xffff);
                        point.Y = (short)(unchecked((int)lParam.ToInt64()) >> 16);

                        IntPtr result = IntPtr.Zero;

                        // Only the boolean matters here; the hit-test code written into result is
                        // discarded.
                        if (IsWindowCaption(point, ref result))
                        {
                            if (ExWindowStyle == ExWindowStyle.None)
                            {
                                if (ExWindowState == System.Windows.WindowState.Normal)
                                {
                                    ChangeEXWindowState(System.Windows.WindowState.Maximized);                                    
                                }
                                else if (ExWindowState == System.Windows.WindowState.Maximized)
                                {
                                    ChangeEXWindowState(System.Windows.WindowState.Normal);                                    
                                }

                                handled = true;
                            }
                        }

                        break;
                    }
                case CommonConstDefine.WM_NCHITTEST:
                    {
                        if (ExWindowStyle == ExWindowStyle.None)
                        {
                            POINTS point = new POINTS();
                            point.X = (short)(unchecked((int)lParam.ToInt64()) & 0xffff);
                            point.Y = (short)(unchecked((int)lParam.ToInt64()) >> 16);

                            // Both tests always run, and the edge test runs last. Where the
                            // caption strip and the top edge or corners overlap, the resize code
                            // overwrites the caption code. If neither test matches, pResult keeps
                            // the base value and handled is false.
                            bool b1 = IsWindowCaption(point, ref pResult);
                            bool b2 = IsWindowEdge(point, ref pResult);
                            handled = b1 || b2;
                        }
                        break;
                    }
            }

            return pResult;
        }

        protected override void OnExWindowStateChanged(ExWindowStateChangedEventArgs e)
        {
            base.OnExWindowStateChanged(e);
            // Maximized or minimized windows get both flags cleared, which makes IsWindowCaption
            // and IsWindowEdge return false.
            if (this.ExWindowState == System.Windows.WindowState.Normal)
            {
                this.CanDragMove = true;
                this.CanResize = true;
            }
            else
            {
                this.CanDragMove = false;
                this.CanResize = false;
            }
        }

        private bool _canDragMove = true;
        public virtual bool CanDragMove
        {
            get
            {
                return _canDragMove;
            }
            set
            {
                _canDragMove = value;
            }
        }

        /// <summary>
        /// This is a full-width strip along the top, one system caption height tall. For example,
        /// Left=100, Top=50, Width=800 and CaptionHeight=23 give the rectangle 100,50 to 900,73.
        /// </summary>
        public virtual RECT GetDragArea()
        {
            return new RECT()
            {
                Left = (int)ActualPostion.Left,
                Top = (int)ActualPostion.Top,
                Bottom = (int)(ActualPostion.Top + System.Windows.SystemParameters.CaptionHeight),
                Right = (int)ActualPostion.Left + (int)ActualPostion.Width
            };
        }

        public virtual bool IsWindowCaption(POINTS point, ref IntPtr result)
        {
            if (CanDragMove)
            {
                RECT dragRect = GetDragArea();

                // All four bounds are inclusive, so points on the rectangle's border count as
                // caption.
                if (point.X >= dragRect.Left && point.X <= dragRect.Right && point.Y >= dragRect.Top && point.Y <= dragRect.Bottom)
                {
                    result = new IntPtr(CommonConstDefine.HTCAPTION);
                    return true;
                }
            }

            return false;
        }

        private bool _canResize = true;
        public virtual bool CanResize
        {
            get
            {
                return _canResize;
            }
            set
            {
                _canResize = value;
            }
        }
        /// <summary>
        /// The side band width is in the same units as ActualPostion. It is narrower than the
        /// corner band by default.
        /// </summary>
        private int _dragSideWidth = 5;
        public int DragSideWidth
        {
            get
            {
                return _dragSideWidth;
            }
            set
            {
                _dragSideWidth = value;
            }
        }

        private int _dragConnerWidth = 10;
        public int DragConnerWidth
        {
            get
            {
                return _dragConnerWidth;
            }
            set
            {
                _dragConnerWidth = value;
            }
        }

        /// <summary>
        /// Corners are checked before sides, using the wider DragConnerWidth. With Left=100 and
        /// Top=50, the point (105,58) is 8 down and 5 across, giving HTTOPLEFT. The point (103,200)
        /// fails every corner test but is within 5 of the left side, giving HTLEFT. Each test only
        /// bounds the distance from one side from above.
        /// </summary>
        public virtual bool IsWindowEdge(POINTS point, ref IntPtr result)
        {
            bool isWindowEdge = true;
            if (CanResize)
            {
                if (point.Y - ActualPostion.Top <= DragConnerWidth && point.X - ActualPostion.Left <= DragConnerWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTTOPLEFT);
                }
                else if (ActualPostion.Height + ActualPostion.Top - point.Y <= DragConnerWidth && point.X - ActualPostion.Left <= DragConnerWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTBOTTOMLEFT);
                }
                else if (point.Y - ActualPostion.Top <= DragConnerWidth && ActualPostion.Width + ActualPostion.Left - point.X <= DragConnerWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTTOPRIGHT);
                }
                else if (ActualPostion.Width + ActualPostion.Left - point.X <= DragConnerWidth && ActualPostion.Height + ActualPostion.Top - point.Y <= DragConnerWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTBOTTOMRIGHT);
                }
                else if (point.X - ActualPostion.Left <= DragSideWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTLEFT);
                }
                else if (ActualPostion.Width + ActualPostion.Left - point.X <= DragSideWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTRIGHT);
                }
                else if (point.Y - ActualPostion.Top <= DragSideWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTTOP);
                }
                else if (ActualPostion.Height + ActualPostion.Top - point.Y <= DragSideWidth)
                {
                    result = new IntPtr(CommonConstDefine.HTBOTTOM);
                }
                else
                {
                    isWindowEdge = false;
                }
            }
            else
            {
                isWindowEdge = false;
            }

            return isWindowEdge;
        }

        /// <summary>
        /// This explicit implementation lets callers holding IWindow reach the window's own
        /// Dispatcher.
        /// </summary>
        Dispatcher IWindow.Dispatcher
        {
            get
            {
                return this.Dispatcher;
            }
        }
    }
}
