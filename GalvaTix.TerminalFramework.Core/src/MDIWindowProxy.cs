/*
 * Wraps an IMDIWindow in a marshal-by-reference object so a host can drive the window. Nearly
 * every property and method passes through one of two Invoke helpers, which run the call on the
 * window's own dispatcher thread. Calls already on that thread run directly with no dispatcher
 * round trip. Dispatcher, DispatcherInvoke and DispatcherBeginInvoke are forwarded straight to the
 * window without a helper.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 二级窗体代理：宿主窗体通过它调用子窗体，每个调用都在子窗体自己的UI线程上执行
    /// </summary>
    public class MDIWindowProxy : KeepAliveMarshalByRefObject, IMDIWindow
    {
        private IMDIWindow _window;

        public MDIWindowProxy(IMDIWindow window)
        {
            _window = window;
        }

        /// <summary>
        /// 在子窗体线程上执行并返回结果，已在该线程上时直接执行
        /// </summary>
        private T Invoke<T>(Func<T> func)
        {
            // CheckAccess is true on the window's own thread, and there the function runs
            // directly. Otherwise DispatcherInvoke, which takes only an Action, runs it and the
            // value comes back through the captured local. This keeps the caller's type instead of
            // going through an object return.
            if (_window.Dispatcher.CheckAccess()) return func();

            T result = default(T);
            _window.DispatcherInvoke(() => result = func());
            return result;
        }

        /// <summary>
        /// Same thread test as the generic helper, for calls without a result; DispatcherInvoke's
        /// return value is ignored.
        /// </summary>
        private void Invoke(Action action)
        {
            if (_window.Dispatcher.CheckAccess()) action();
            else _window.DispatcherInvoke(action);
        }

        #region IWindow

        /// <summary>
        /// Each accessor below makes its own Invoke call, so a read followed by a write through the
        /// proxy takes two separate trips to the window thread, not one combined step.
        /// </summary>
        public string ID
        {
            get { return Invoke(() => _window.ID); }
            set { Invoke(() => _window.ID = value); }
        }

        public IntPtr Handle
        {
            get { return Invoke(() => _window.Handle); }
        }

        public IntPtr OwnerHandle
        {
            get { return Invoke(() => _window.OwnerHandle); }
            set { Invoke(() => _window.OwnerHandle = value); }
        }

        /// <summary>
        /// Read without Invoke; this is the same Dispatcher the helpers use for their thread check.
        /// </summary>
        public Dispatcher Dispatcher
        {
            get { return _window.Dispatcher; }
        }

        public WindowPostion NormalPostion
        {
            get { return Invoke(() => _window.NormalPostion); }
            set { Invoke(() => _window.NormalPostion = value); }
        }

        public WindowPostion ActualPostion
        {
            get { return Invoke(() => _window.ActualPostion); }
            set { Invoke(() => _window.ActualPostion = value); }
        }

        public WindowState ExWindowState
        {
            get { return Invoke(() => _window.ExWindowState); }
            set { Invoke(() => _window.ExWindowState = value); }
        }

        public ExWindowStyle ExWindowStyle
        {
            get { return Invoke(() => _window.ExWindowStyle); }
            set { Invoke(() => _window.ExWindowStyle = value); }
        }

        public bool Visible
        {
            get { return Invoke(() => _window.Visible); }
            set { Invoke(() => _window.Visible = value); }
        }

        public void SetVisibility(bool isVisible)
        {
            Invoke(() => _window.SetVisibility(isVisible));
        }

        public void Close()
        {
            Invoke(() => _window.Close());
        }

        /// <summary>
        /// The position argument is handed to the window, and the position the window returns comes
        /// back through the generic Invoke.
        /// </summary>
        public WindowPostion UpdatePostion(WindowPostion postion)
        {
            return Invoke(() => _window.UpdatePostion(postion));
        }

        /// <summary>
        /// Forwarded without Invoke: the action and priority go to the window's own
        /// DispatcherInvoke, and its return value is passed back to the caller.
        /// </summary>
        public object DispatcherInvoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            return _window.DispatcherInvoke(action, priority);
        }

        /// <summary>
        /// The default priority here is Background, unlike Normal for DispatcherInvoke, and the
        /// call is forwarded without Invoke.
        /// </summary>
        public void DispatcherBeginInvoke(Action action, DispatcherPriority priority = DispatcherPriority.Background)
        {
            _window.DispatcherBeginInvoke(action, priority);
        }

        #endregion

        #region IDragableWindow, IResizableWindow

        public bool CanDragMove
        {
            get { return Invoke(() => _window.CanDragMove); }
            set { Invoke(() => _window.CanDragMove = value); }
        }

        public RECT GetDragArea()
        {
            return Invoke(() => _window.GetDragArea());
        }

        public bool IsWindowCaption(POINTS point, ref IntPtr result)
        {
            // A lambda cannot capture a ref parameter. So the incoming value is copied to hitTest,
            // passed by ref on the window's thread, and copied back into result afterwards.
            IntPtr hitTest = result;
            bool isCaption = Invoke(() => _window.IsWindowCaption(point, ref hitTest));
            result = hitTest;
            return isCaption;
        }

        public bool CanResize
        {
            get { return Invoke(() => _window.CanResize); }
            set { Invoke(() => _window.CanResize = value); }
        }

        public int DragSideWidth
        {
            get { return Invoke(() => _window.DragSideWidth); }
            set { Invoke(() => _window.DragSideWidth = value); }
        }

        public int DragConnerWidth
        {
            get { return Invoke(() => _window.DragConnerWidth); }
            set { Invoke(() => _window.DragConnerWidth = value); }
        }

        public bool IsWindowEdge(POINTS point, ref IntPtr result)
        {
            // Same copy-in, copy-out handling of the ref argument as IsWindowCaption.
            IntPtr hitTest = result;
            bool isEdge = Invoke(() => _window.IsWindowEdge(point, ref hitTest));
            result = hitTest;
            return isEdge;
        }

        #endregion

        #region IMDIWindow

        public bool IsMDIParent
        {
            get { return Invoke(() => _window.IsMDIParent); }
        }

        public IMDIWindow MDIParent
        {
            get { return Invoke(() => _window.MDIParent); }
            set { Invoke(() => _window.MDIParent = value); }
        }

        public bool IsMDIChild
        {
            get { return Invoke(() => _window.IsMDIChild); }
        }

        public List<IMDIWindow> Children
        {
            get { return Invoke(() => _window.Children); }
        }

        public MDIWindowRelativePostion NormalRelativePostion
        {
            get { return Invoke(() => _window.NormalRelativePostion); }
            set { Invoke(() => _window.NormalRelativePostion = value); }
        }

        public MDIWindowRelativePostion ActualRelativePostion
        {
            get { return Invoke(() => _window.ActualRelativePostion); }
            set { Invoke(() => _window.ActualRelativePostion = value); }
        }

        public void AddChildWindow(IMDIWindow child)
        {
            Invoke(() => _window.AddChildWindow(child));
        }

        public void RemoveChildWindow(string childWindowID)
        {
            Invoke(() => _window.RemoveChildWindow(childWindowID));
        }

        public void CloseChildWindow(string childWindowID)
        {
            Invoke(() => _window.CloseChildWindow(childWindowID));
        }

        public RECT GetMDIChildActiveArea()
        {
            return Invoke(() => _window.GetMDIChildActiveArea());
        }

        public RECT GetThickness()
        {
            return Invoke(() => _window.GetThickness());
        }

        public void SetVisibilityForStateChanged(bool isVisible)
        {
            Invoke(() => _window.SetVisibilityForStateChanged(isVisible));
        }

        public void SyncZoomChildren()
        {
            Invoke(() => _window.SyncZoomChildren());
        }

        public void SyncMoveChildren()
        {
            Invoke(() => _window.SyncMoveChildren());
        }

        #endregion
    }
}
