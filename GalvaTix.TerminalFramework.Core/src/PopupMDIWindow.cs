/*
 * Lets a child window detach into an independent top-level window (on the taskbar, topmost,
 * draggable and resizable) and later reattach. Popup saves the host, the Normal geometry, the
 * host's area and the window state, then switches to Normal, clears the owner and unregisters from
 * the host. Unpopup registers again through an MDIWindowProxy. It scales the saved geometry by the
 * ratio of the host's current area to the area at popup time, then restores the saved state. While
 * popped out, the inherited handling of state changes and visibility is bypassed.
 */
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Win32SDK;
using System;
using System.Windows;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 用于实现弹出窗体的MDI窗体，Popup为窗体作为独立的窗体显示，显示在任务栏上，窗体不再依赖
    /// 于MDIParent窗体,可以搬到桌面上的任何地方，除非显式调用Unpopup方法，恢复成二级窗体
    /// </summary>
    public class PopupMDIWindow : MDIWindow, IPopupMDIWindow
    {
        public PopupMDIWindow()
            : base()
        {
            PopupPostion = new WindowPostion() { };
            PrevExWindowState = WindowState.Normal;
            PopupExWindowState = WindowState.Normal;
        }

        /// <summary>
        /// The host to return to on Unpopup; it is kept after MDIParent is cleared.
        /// </summary>
        protected IMDIWindow _prevParentWindow = null;
        private bool _prevTopMost = false;
        protected WindowPostion _prevPostion = new WindowPostion();
        /// <summary>
        /// The host's active area when the window popped out; it is the denominator for rescaling
        /// on return.
        /// </summary>
        private RECT _prevParentArea = new RECT();

        public bool IsPopup { get; private set; }
        public WindowState PopupExWindowState { get; set; }
        public WindowState PrevExWindowState { get; set; }

        public WindowPostion PopupPostion { get; set; }

        /// <summary>
        /// 以独立的方式显示二级窗体
        /// </summary>
        public virtual void Popup()
        {
            // Window flags change even when there is no host; _prevParentWindow then keeps its
            // earlier value.
            this.HideInAltTab(false);
            _prevTopMost = Topmost;
            Topmost = true;
            ShowInTaskbar = true;
            IsPopup = true;
            CanDragMove = true;
            CanResize = true;

            if (MDIParent.NotNull())
            {
                InitPopup();

                //popup的时候，相当于仿至了原来的二级窗体，所以将MDIWindow的状态全部转移到PopupMDIWindow上，
                //然后MDIWindow的MDIParent设为null,不影响原来父窗口的MDIParent和Children
                _prevParentWindow = MDIParent;
                //这句话很重要，这使得已经放在任务栏的窗体切换到主窗体时能够保持先前的状态
                this.SetOwner(IntPtr.Zero);
                // Must run before MDIParent is cleared, since the removal goes through the host.
                MDIParent.RemoveChildWindow(ID);
                MDIParent = null;
            }
        }

        public virtual void Unpopup()
        {
            this.HideInAltTab(true);
            Topmost = _prevTopMost;
            ShowInTaskbar = false;
            IsPopup = false;

            // A maximized popup is first returned to Normal.
            if (WindowState == WindowState.Maximized)
                WindowState = WindowState.Normal;

            //我们不再将popup窗体的状态的相关属性等信息传递给_prevParentWindow窗口，
            //而是按照弹出窗体的比例重新在_prevParentWindow的活动区域中设置位置和尺寸
            MDIParent = _prevParentWindow;

            if (MDIParent.NotNull())
            {
                this.SetOwner(MDIParent.Handle);
                // Registers through a proxy wrapping this window, so the host's AddChildWindow
                // clamping applies.
                MDIParent.AddChildWindow(new MDIWindowProxy(this));
                // Runs after registration, because it reads the host's current active area.
                RestorePopup();
            }
        }

        private void InitPopup()
        {
            //exWindowState是描述popup窗体大小的最准确的属性，因为它总是描述真实的窗体大小，不受MDIWindow
            //改变大小的影响
            NormalPostion.CopyTo(_prevPostion);
            _prevParentArea = MDIParent.GetMDIChildActiveArea();
            PrevExWindowState = ExWindowState;
            ChangeEXWindowState(WindowState.Normal);
        }

        /// <summary>
        /// 按照弹出窗体的位置和尺寸计算弹回到原来的位置
        /// </summary>
        /// <param name="currentSize"></param>
        /// <returns></returns>
        protected WindowPostion GetRestorePostion(RECT currentSize)
        {
            // The saved position is rescaled in place, keeping its offset from the area origin.
            // Example: old area 800x600 at (105,55), new area 1600x600 at (105,55); a saved Left
            // of 145 becomes 105 + 40*2 = 185, and width 300 becomes 600. Calling it twice scales
            // twice.
            double heightScale = (double)currentSize.Height / (double)_prevParentArea.Height;
            double widthScale = (double)currentSize.Width / (double)_prevParentArea.Width;

            _prevPostion.Left = currentSize.Left + (_prevPostion.Left - _prevParentArea.Left) * widthScale;
            _prevPostion.Top = currentSize.Top + (_prevPostion.Top - _prevParentArea.Top) * heightScale;
            _prevPostion.Height *= heightScale;
            _prevPostion.Width *= widthScale;

            return _prevPostion;
        }

        private void RestorePopup()
        {
            var currentSize = MDIParent.GetMDIChildActiveArea();
            GetRestorePostion(currentSize);
            SetWindowPostion(UpdatePostion(_prevPostion));
            // The saved state is restored last, after the Normal geometry has been placed.
            ChangeEXWindowState(PrevExWindowState);
        }

        protected override void SyncPostion()
        {
            base.SyncPostion();

            // PopupPostion records only Normal-state geometry while popped out.
            if (IsPopup && WindowState == WindowState.Normal)
                SavePopupPostion();
        }

        /// <summary>
        /// 保存弹出窗体的尺寸，该属性只有在弹出窗体时才能得到正确的值
        /// </summary>
        private void SavePopupPostion()
        {
            if (IsPopup)
            {
                PopupPostion.Left = Left;
                PopupPostion.Top = Top;
                PopupPostion.Width = Width;
                PopupPostion.Height = Height;
            }
        }

        protected override void OnExWindowStateChanged(ExWindowStateChangedEventArgs e)
        {
            // While popped out, state changes do not rescale, hide or show child windows.
            if (!IsPopup)
                base.OnExWindowStateChanged(e);
        }

        public override void SetVisibility(bool isVisible)
        {
            // While popped out, visibility no longer follows the host.
            if (!IsPopup)
                base.SetVisibility(isVisible);
        }

        protected override void OnStateChanged(System.EventArgs e)
        {
            // While popped out, the plain WPF WindowState is recorded instead of running the base
            // handling.
            if (!IsPopup)
                base.OnStateChanged(e);
            else
                PopupExWindowState = this.WindowState;
        }
    }
}
