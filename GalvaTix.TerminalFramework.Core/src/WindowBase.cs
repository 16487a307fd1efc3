/*
 * Abstract WPF window base that keeps its own extended state, ExWindowState, beside WPF's
 * WindowState. It records two bounds: ActualPostion, the current bounds, and NormalPostion, the
 * last bounds seen in the normal state. Resizes and moves re-read the bounds through SyncPostion.
 * State changes from OnStateChanged, system-menu commands caught by the WndProc hook, and calls to
 * ChangeEXWindowState all go through RaiseExWindowStateChangedEvent, which refreshes the positions
 * and then raises ExWindowStateChanged. ExWindowState is assigned before WPF's WindowState
 * changes, so OnStateChanged does not raise the same change again.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace GalvaTix.TerminalFramework.Core
{
    public abstract class WindowBase : Window, IWindow
    {
        private IntPtr _handle;
        private IntPtr _ownerHandle;
        /// <summary>
        /// Holds the state left by the most recently reported change; SC_RESTORE on a minimized
        /// window returns to it.
        /// </summary>
        protected WindowState _prevExWindowState;
        private bool _isSourceInitialized;

        public WindowBase()
        {
            _handle = IntPtr.Zero;
            _ownerHandle = IntPtr.Zero;
            _prevExWindowState = WindowState.Normal;
            _isSourceInitialized = false;

            // The Visible flag starts true, and every resize or move re-reads the bounds through
            // SyncPostion.
            Visible = true;
            NormalPostion = new WindowPostion();
            ActualPostion = new WindowPostion();
            this.SizeChanged += new SizeChangedEventHandler((obj, e) =>
            {
                SyncPostion();
            });
            LocationChanged += new EventHandler((obj, e) =>
            {
                SyncPostion();
            });
        }

        public string ID { get; set; }

        /// <summary>
        /// Handle为窗体被加载内存后，系统分配给窗体的Hwnd值。
        /// </summary>
        public IntPtr Handle { get { return _handle; } }

        public IntPtr OwnerHandle
        {
            get { return _ownerHandle; }
            set
            {
                _ownerHandle = value;
                // A zero handle is stored, but no SetOwner call is made for it.
                if (_ownerHandle != IntPtr.Zero)
                {
                    this.SetOwner(_ownerHandle);
                }
            }
        }

        public WindowPostion NormalPostion { get; set; }
        public WindowPostion ActualPostion { get; set; }
        public WindowState ExWindowState { get; set; }
        public ExWindowStyle ExWindowStyle { get; set; }
        public bool Visible { get; set; }
        public virtual void SetVisibility(bool isVisible)
        {
            // Visible changes at once, but the real Visibility is applied later on the dispatcher,
            // so Visibility can still show the old value right after this call; hiding uses Hidden
            // rather than Collapsed.
            Visible = isVisible;
            this.Dispatcher.BeginInvoke(() =>
            {
                Visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
            });
        }

        protected virtual void SetWindowPostion(IntPtr handle, WindowPostion postion)
        {
            MDIWindowHelper.SetSingleWindowPostion(new SetWindowPostionParameter()
            {
                Handle = handle,
                Postion = postion
            });
        }


        protected virtual void SetWindowPostion(WindowPostion postion)
        {
            SetWindowPostion(Handle, postion);
        }

        public virtual WindowPostion UpdatePostion(WindowPostion postion)
        {
            // ActualPostion always takes the new bounds, but NormalPostion only while normal, so a
            // maximized window keeps its saved normal bounds; the same instance passed in is
            // returned.
            postion.CopyTo(ActualPostion);
            if (ExWindowState == WindowState.Normal)
            {
                postion.CopyTo(NormalPostion);
            }
            return postion;
        }

        public object DispatcherInvoke(Action action, System.Windows.Threading.DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.Normal)
        {
            // Blocks until the action has run on the window's dispatcher and returns what
            // Dispatcher.Invoke returns; the variant below queues the action at Background
            // priority by default and returns nothing.
            return Dispatcher.Invoke(priority, action);
        }
        public void DispatcherBeginInvoke(Action action, System.Windows.Threading.DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.Background)
        {
            Dispatcher.BeginInvoke(priority, action);
        }

        protected virtual void SyncPostion()
        {
            // Normal reads the live bounds and mirrors them into NormalPostion. Maximized reports
            // origin 0,0 with the work-area size and leaves NormalPostion alone; for example, a
            // 1920x1040 work area gives 0,0,1920,1040. Minimized leaves both positions unchanged.
            switch (ExWindowState)
            {
                case WindowState.Normal:
                    ActualPostion.Left = Left;
                    ActualPostion.Top = Top;
                    ActualPostion.Width = ActualWidth;
                    ActualPostion.Height = ActualHeight;
                    ActualPostion.CopyTo(NormalPostion);
                    System.Diagnostics.Debug.WriteLine(string.Format("ActualPostion:{0}.", ActualPostion));
                    break;
                case WindowState.Maximized:
                    ActualPostion.Left = 0;
                    ActualPostion.Top = 0;
                    ActualPostion.Width = SystemParameters.WorkArea.Width;
                    ActualPostion.Height = SystemParameters.WorkArea.Height;
                    break;
                case WindowState.Minimized:
                    break;
                default:
                    break;
            }
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);
            // Catches WindowState changes not already mirrored in ExWindowState, such as code
            // setting WindowState directly.
            if (WindowState != ExWindowState)
            {
                var oldExWindowState = ExWindowState;
                ExWindowState = WindowState;
                RaiseExWindowStateChangedEvent(oldExWindowState, ExWindowState);
            }
        }

        protected virtual void RestoreSize()
        {
            WindowState = WindowState.Normal;
        }

        protected virtual void SetMinSize()
        {
            WindowState = WindowState.Minimized;
        }

        protected virtual void SetMaxSize()
        {
            WindowState = WindowState.Maximized;
        }

        public virtual void ChangeEXWindowState(WindowState newState)
        {
            ChangeEXWindowState(ExWindowState, newState);
        }

        public virtual void ChangeEXWindowState(WindowState oldState, WindowState newState)
        {
            // ExWindowState is set before the Set*Size call changes WindowState, so OnStateChanged
            // finds the two equal and stays silent.
            if (oldState != newState)
            {
                switch (newState)
                {
                    case WindowState.Minimized:
                        ExWindowState = WindowState.Minimized;
                        SetMinSize();
                        break;
                    case WindowState.Maximized:
                        ExWindowState = WindowState.Maximized;
                        SetMaxSize();
                        break;
                    case WindowState.Normal:
                        ExWindowState = WindowState.Normal;
                        RestoreSize();
                        break;
                    default:
                        break;
                }
            }
            // Raised even when oldState equals newState, so listeners are notified on every call.
            RaiseExWindowStateChangedEvent(oldState, newState);
        }

        public event EventHandler<ExWindowStateChangedEventArgs> ExWindowStateChanged;
        internal void RaiseExWindowStateChangedEvent(WindowState oldState, WindowState newState)
        {
            // Recorded so SC_RESTORE can return a minimized window to the state it was minimized
            // from.
            _prevExWindowState = oldState;
            // Entering Normal from another state restores ActualPostion from the saved
            // NormalPostion instead of reading the live bounds; every other case, including Normal
            // to Normal, re-reads through SyncPostion.
            if (newState == WindowState.Normal && newState != oldState)
            {
                NormalPostion.CopyTo(ActualPostion);
            }
            else
            {
                SyncPostion();
            }
            OnExWindowStateChanged(new ExWindowStateChangedEventArgs(oldState, newState));
        }
        protected virtual void OnExWindowStateChanged(ExWindowStateChangedEventArgs e)
        {
            // Copying to a local before the null check means a handler removed between the check
            // and the call is never invoked as null.
            EventHandler<ExWindowStateChangedEventArgs> handler = this.ExWindowStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected bool IsSourceInitialized
        {
            get
            {
                return _isSourceInitialized;
            }
            private set { _isSourceInitialized = value; }
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource mainWindowSrc = PresentationSource.FromVisual(this) as HwndSource;
            if (mainWindowSrc != null)
            {
                // The hook lets WndProc see system-menu commands so ExWindowState is updated as
                // they arrive.
                mainWindowSrc.AddHook(new HwndSourceHook(WndProc));
            }
            IsSourceInitialized = true;
            // From here Handle is nonzero, and the first SyncPostion records the initial bounds.
            _handle = mainWindowSrc.Handle;
            SyncPostion();
        }
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            IntPtr ret = IntPtr.Zero;
            switch (msg)
            {
                case GalvaTix.Framework.Core.Win32SDK.NativeMethods.WM_SYSCOMMAND:
                    // Windows uses the low four bits of a WM_SYSCOMMAND wParam internally, so they
                    // are masked off before comparing with the SC_ values.
                    int command = wParam.ToInt32() & 0xfff0;
                    switch (command)
                    {
                        case GalvaTix.Framework.Core.Win32SDK.NativeMethods.SC_MAXIMIZE:
                            {
                                var oldExWindowState = ExWindowState;
                                ExWindowState = WindowState.Maximized;
                                RaiseExWindowStateChangedEvent(oldExWindowState, ExWindowState);
                            }
                            break;
                        case GalvaTix.Framework.Core.Win32SDK.NativeMethods.SC_MINIMIZE:
                            {
                                var oldExWindowState = ExWindowState;
                                ExWindowState = WindowState.Minimized;
                                RaiseExWindowStateChangedEvent(oldExWindowState, ExWindowState);
                            }
                            break;
                        case GalvaTix.Framework.Core.Win32SDK.NativeMethods.SC_RESTORE:
                            {
                                var oldExWindowState = ExWindowState;
                                // Example: a maximized window gets SC_MINIMIZE, which records
                                // Maximized as the previous state; SC_RESTORE then sees Minimized
                                // and returns to Maximized, while SC_RESTORE on a maximized window
                                // goes to Normal.
                                ExWindowState = oldExWindowState == WindowState.Minimized ? _prevExWindowState : WindowState.Normal;
                                RaiseExWindowStateChangedEvent(oldExWindowState, ExWindowState);
                            }
                            break;
                        
                    }
                    break;

                default:
                    break;
            }
            // handled is never set and zero is returned, so WPF and the default window procedure
            // still carry out the command.
            return ret;
        }

        /// <summary>
        /// Explicit IWindow members forward to the Window's own Dispatcher and Close.
        /// </summary>
        System.Windows.Threading.Dispatcher IWindow.Dispatcher { get { return Dispatcher; } }
        void IWindow.Close() { Close(); }
    }
}
