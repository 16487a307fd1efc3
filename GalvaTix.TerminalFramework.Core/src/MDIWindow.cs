/*
 * Makes a WPF window that can host child windows or live as a child kept inside its host's active
 * area. Each child stores its offset and size relative to that area. When a host moves or resizes
 * in Normal state, it works out each child's new absolute position and queues it through
 * MDIWindowHelper, then recurses into the child's own children. The outermost host then applies
 * all queued positions at once. For a child, WM_MOVING and WM_SIZING rectangles are clamped to the
 * host's area and the cursor is clipped to it, and minimize, maximize and restore are laid out
 * inside that area rather than on the screen.
 */
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Win32SDK;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 二级窗体
    /// </summary>
    public class MDIWindow : ExWindow, IMDIWindow
    {
        /// <summary>
        /// 默认小化窗体高度
        /// </summary>
        private int _defaultMinHeight = 24;
        /// <summary>
        /// 小化窗体默认所占宽度
        /// </summary>
        private int _defaultMinWidth = 100;

        protected MDIWindowRelativePostion _prevRelaPostion = new MDIWindowRelativePostion();
        /// <summary>
        /// The host's active area as of the last sync. SyncZoomChildren divides the new area by it
        /// to get scale factors, so it must be refreshed after every move, resize or state change.
        /// </summary>
        private RECT _prevActiveArea = RECT.Empty;
        /// <summary>
        /// Filled by AddChildWindow and emptied by RemoveChildWindow; a non-empty list is what
        /// makes IsMDIParent true.
        /// </summary>
        private List<IMDIWindow> _children = new List<IMDIWindow>();
        /// <summary>
        /// The Visible value saved when minimization hides this window, so the window returns to
        /// that value instead of simply becoming visible.
        /// </summary>
        private bool _prevIsVisible = true;

        
        static MDIWindow()
        {
            // All MDIWindow instances default to staying off the taskbar; PopupMDIWindow sets
            // ShowInTaskbar to true while popped out.
            ShowInTaskbarProperty.OverrideMetadata(typeof(MDIWindow), new FrameworkPropertyMetadata(false));
        }

        public MDIWindow()
        {
            // Both relative positions start as fresh objects, so the sync code can read them
            // before the first SyncPostion.
            NormalRelativePostion = new MDIWindowRelativePostion();
            ActualRelativePostion = new MDIWindowRelativePostion();

            //监听宿主窗体的LocationChanged事件，当宿主窗体位置改变时，当前窗体与宿主窗体的相对位置，将会改变
            this.LocationChanged += (s, e) =>
            {
                // Only Normal-state moves are tracked; maximized and minimized layouts are derived
                // from the host's area instead.
                if (this.ExWindowState == WindowState.Normal)
                {
                    // A host drags its children along. While a zoom is in progress, or when there
                    // are no children, only the baseline area is refreshed, so the next zoom
                    // scales from the current area.
                    if (IsMDIParent && !_isExWindowStateChanging)
                    {
                        //这也是比较重要的
                        SyncMoveChildren();
                    }
                    else
                    {
                        _prevActiveArea = GetMDIChildActiveArea();
                    }
                }
            };
            this.SizeChanged += (s, e) =>
            {
                if (this.ExWindowState == WindowState.Normal)
                {
                    if (IsMDIParent && !_isExWindowStateChanging)
                    {
                        SyncZoomChildren();
                    }
                    else
                    {
                        _prevActiveArea = GetMDIChildActiveArea();
                    }
                }
                // Clears the flag set by SyncZoomChildren. Only SizeChanged resets it, so a
                // LocationChanged fired during the zoom is also skipped.
                _isExWindowStateChanging = false;
            };
            //监听关闭事件，将自己从宿主窗集合中移除
            this.Closed += (s, e) =>
            {
                if (IsMDIChild)
                {
                    // A closing child unregisters itself from its host by ID, which may run while
                    // the host is looping over its children below.
                    MDIParent.RemoveChildWindow(ID);
                }
                if (IsMDIParent)
                {
                    // Loops over a copy, so the loop is not disturbed when children remove
                    // themselves from Children while closing.
                    List<IMDIWindow> children = Children.ToList<IMDIWindow>();
                    foreach (var child in children)
                    {
                        // Each child is closed on its own dispatcher; the CloseWindow wrapper
                        // binds the child so a parameterless Action can be queued.
                        child.DispatcherInvoke(new Action(
                            new CloseWindow() { ChildWindow = child }.Close)
                            , DispatcherPriority.Normal);
                    }
                }
            };
        }

        /// <summary>
        /// 是否为宿主窗体
        /// </summary>
        public bool IsMDIParent
        {
            get
            {
                // Depends only on the child count: a window that loses its last child stops
                // syncing children on move or resize. A window can be both a host and a child.
                return Children.Count > 0;
            }
        }

        /// <summary>
        /// 父窗体对象，如果为Null,表明它自身为宿主窗体
        /// </summary>
        public IMDIWindow MDIParent { get; set; }

        /// <summary>
        /// 是否为子窗体
        /// </summary>
        public bool IsMDIChild
        {
            get
            {
                return MDIParent != null;
            }
        }

        /// <summary>
        /// 子窗体列表
        /// </summary>
        public List<IMDIWindow> Children
        {
            get
            {
                // Returns the live list, not a copy; adding to it directly skips the clamping done
                // in AddChildWindow.
                return _children;
            }
        }

        public int DefaultMinHeight
        {
            get
            {
                return _defaultMinHeight;
            }
            set
            {
                _defaultMinHeight = value;
            }
        }

        public int DefaultMinWidth
        {
            get
            {
                return _defaultMinWidth;
            }
            set
            {
                _defaultMinWidth = value;
            }
        }

        /// <summary>
        /// The Normal-state offset from the host's active area, plus the Normal size. RestoreSize
        /// uses it to put the child back after maximize or minimize.
        /// </summary>
        public MDIWindowRelativePostion NormalRelativePostion { get; set; }

        /// <summary>
        /// The current offset and size relative to the host's area. The host's SyncMoveChildren and
        /// SyncZoomChildren read it to place this window.
        /// </summary>
        public MDIWindowRelativePostion ActualRelativePostion { get; set; }

        /// <summary>
        /// 添加子窗体
        /// </summary>
        /// <param name="child"></param>
        public virtual void AddChildWindow(IMDIWindow child)
        {
            // The child starts with the host's current visibility.
            child.SetVisibility(IsVisible);

            bool isChanged = false;
            // Only the left and top edges and the size are checked. Example: area Left 10, Top 10,
            // 800x600; a child at (0,50) sized 900x300 becomes Left 10, Width 800, with Top and
            // Height unchanged.
            RECT area = GetMDIChildActiveArea();
            WindowPostion newPostion = new WindowPostion();
            child.ActualPostion.CopyTo(newPostion);

            if (child.ActualPostion.Left < area.Left)
            {
                isChanged = true;
                newPostion.Left = area.Left;
            }

            if (child.ActualPostion.Top < area.Top)
            {
                isChanged = true;
                newPostion.Top = area.Top;
            }

            if (child.ActualPostion.Width > area.Width)
            {
                isChanged = true;
                newPostion.Width = area.Width;
            }

            if (child.ActualPostion.Height > area.Height)
            {
                isChanged = true;
                newPostion.Height = area.Height;
            }

            if (isChanged)
            {
                // Moves the child window through its handle only when at least one value was
                // changed.
                SetWindowPostion(child.Handle, newPostion);
            }

            Children.Add(child);
        }

        /// <summary>
        /// 移除指定的子窗体
        /// </summary>
        /// <param name="childWindowID"></param>
        public virtual void RemoveChildWindow(string childWindowID)
        {
            // Null or empty IDs are ignored. FirstOrDefault removes only the first match, so any
            // later entries with the same ID stay in the list.
            if(childWindowID.NotNullAndEmpty())
            {
                IMDIWindow toRemove = Children.Where(child => child.ID.Equals(childWindowID)).FirstOrDefault();
                if (toRemove.NotNull())
                {
                    Children.Remove(toRemove);
                }
            }
        }

        /// <summary>
        /// 关闭指定的子窗体
        /// </summary>
        /// <param name="childWindowID"></param>
        public virtual void CloseChildWindow(string childWindowID)
        {
            if (childWindowID.NotNullAndEmpty())
            {
                // SingleOrDefault throws InvalidOperationException if two children share the ID.
                IMDIWindow toRemove = Children.Where(child => child.ID.Equals(childWindowID)).SingleOrDefault();
                if (toRemove.NotNull())
                {
                    toRemove.Close();
                }
            }
        }

        //还原
        protected override void RestoreSize()
        {
            if (IsMDIChild)
            {
                // The state is set to Normal first. Left and Top are then rebuilt from the stored
                // relative offset plus the host's current area, and the stored width and height
                // are kept. Example: area.Left 105 and relative Left 40 give Left 145.
                this.ExWindowState = WindowState.Normal;
                RECT area = MDIParent.GetMDIChildActiveArea();
                NormalPostion.Left = area.Left + NormalRelativePostion.Left;
                NormalPostion.Top = area.Top + NormalRelativePostion.Top;
                // The actual relative position is copied from the Normal one, so later host syncs
                // place the child at its restored spot.
                NormalRelativePostion.CopyTo(ActualRelativePostion);
                UpdatePostion(NormalPostion);
                SetWindowPostion(ActualPostion);
            }
            else
            {
                base.RestoreSize();
            }
        }

        //最大化
        protected override void SetMaxSize()
        {
            if (IsMDIChild)
            {
                this.ExWindowState = WindowState.Maximized;
                RECT area = MDIParent.GetMDIChildActiveArea();
                // A maximized child fills the host's active area, not the screen.
                WindowPostion postion = new WindowPostion() { Left = area.Left, Top = area.Top, Width = area.Width, Height = area.Height };
                SetWindowPostion(postion);
            }
            else
            {
                base.SetMaxSize();
            }
        }

        //小化
        protected override void SetMinSize()
        {
            if (IsMDIChild)
            {
                this.ExWindowState = WindowState.Minimized;
                RECT area = MDIParent.GetMDIChildActiveArea();
                // A DefaultMinWidth by DefaultMinHeight strip at the bottom-left of the host's
                // area. Example: area.Bottom 605 with the default height 24 gives Top 581.
                WindowPostion postion = new WindowPostion()
                {
                    Left = area.Left,
                    Top = area.Bottom - DefaultMinHeight,
                    Width = DefaultMinWidth,
                    Height = DefaultMinHeight
                };
                SetWindowPostion(postion);
            }
            else
            {
                base.SetMinSize();
            }
        }

        /// <summary>
        /// 获取子窗体活动区域与当前窗口大小的差值，表示四周需要预留的空间大小
        /// </summary>
        /// <returns></returns>
        public virtual RECT GetThickness()
        {
            // Leaves a 5-pixel margin on each side of the window in Normal and Minimized states,
            // and no margin when maximized.
            if (this.ExWindowState == WindowState.Maximized)
            {
                return new RECT { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            }
            else
            {
                return new RECT { Left = 5, Top = 5, Right = 5, Bottom = 5 };
            }
        }

        /// <summary>
        /// 获取子窗体可移动的区域，除去左右上的边框的距离，下边因为产生了工具栏所以还要从底部上移一点
        /// </summary>
        /// <returns></returns>
        public virtual RECT GetMDIChildActiveArea()
        {
            RECT thickness = GetThickness();

            // Positions are cast to int, which drops fractions. Example: ActualPostion (100,50)
            // sized 800x600 with the 5-pixel thickness gives Left 105, Top 55, Right 895, Bottom
            // 645.
            return new RECT
            {
                Left = (int)ActualPostion.Left + thickness.Left,
                Top = (int)ActualPostion.Top + thickness.Top,
                Bottom = (int)ActualPostion.Top + (int)ActualPostion.Height - thickness.Bottom,
                Right = (int)ActualPostion.Left + (int)ActualPostion.Width - thickness.Right
            };
        }

        public virtual void SyncZoomChildren()
        {
            // The flag stops the LocationChanged and SizeChanged events raised by this
            // repositioning from starting another sync; the next SizeChanged clears it.
            _isExWindowStateChanging = true;

            RECT area = GetMDIChildActiveArea();

            // Each scale is the new area size divided by the baseline size. Example: baseline
            // width 790 and new width 1580 give 2, so a child at relative Left 100 and width 300
            // moves to area.Left + 200 and becomes 600 wide.
            double widthScale = (double)area.Width / (double)_prevActiveArea.Width;
            double heightScale = (double)area.Height / (double)_prevActiveArea.Height;

            //根据父窗口的大小改变比例，计算子窗口在新的大小下的相对位置
            foreach (var child in Children)
            {
                SetWindowPostionParameter e = new SetWindowPostionParameter();
                e.Handle = child.Handle;
                e.Postion.Left = area.Left + child.ActualRelativePostion.Left * widthScale;
                e.Postion.Top = area.Top + child.ActualRelativePostion.Top * heightScale;
                e.Postion.Width = child.ActualRelativePostion.Width * widthScale;
                e.Postion.Height = child.ActualRelativePostion.Height * heightScale;

                // The new position is queued, not applied yet; UpdatePostion records it on the
                // child so the child's own area reflects it.
                MDIWindowHelper.AddWindowPostionParameter(e);
                child.UpdatePostion(e.Postion);
                // Recurses, so each child rescales its own children against its own baseline area.
                child.SyncZoomChildren();
            }

            if (IsMDIParent && !IsMDIChild)
            {
                // Only the outermost host, one that is not itself a child, applies every queued
                // position in one call; nested calls just add to the queue.
                MDIWindowHelper.SetAllWindowPostion(true);
            }

            // Becomes the new baseline for the next zoom.
            _prevActiveArea = area;
        }

        /// <summary>
        /// 改变尺寸时，采取限定范围的方式而不是阻止改变尺寸的方式
        /// </summary>
        /// <param name="lParam"></param>
        private void TryChangeSizeInContainer(IntPtr lParam, ref bool handled)
        {
            // In WM_SIZING, lParam points to the proposed window RECT. Each edge past the host's
            // area is pulled back, which shrinks the window, and the result is written back to the
            // same buffer. A window with no host is left alone.
            if (IsMDIChild)
            {
                ClipCursor();

                RECT rect = (RECT)Marshal.PtrToStructure(lParam, typeof(RECT));
                RECT area = MDIParent.GetMDIChildActiveArea();

                if (rect.Left < area.Left)
                {
                    rect.Left = area.Left;
                }
                if (rect.Top < area.Top)
                {
                    rect.Top = area.Top;
                }
                if (rect.Right > area.Right)
                {
                    rect.Right = area.Right;
                }
                if (rect.Bottom > area.Bottom)
                {
                    rect.Bottom = area.Bottom;
                }

                Marshal.StructureToPtr(rect, lParam, true);
                // Marks the message handled so the clamped rectangle is what the system uses.
                handled = true;
            }
        }

        //锁定鼠标的位置，不能超出MDIWindow活动显示区域
        private void ClipCursor()
        {
            RECT area = MDIParent.GetMDIChildActiveArea();
            // Confines the mouse pointer to the host's active area while dragging.
            Win32APIHelper.ClipCursor(ref area);
        }

        /// <summary>
        /// 移动时，采取限定范围的方式而不是阻止移动的方式
        /// </summary>
        /// <param name="lParam"></param>
        private void TryMoveInContainer(IntPtr lParam, ref bool handled)
        {
            // Unlike sizing, a move keeps the width and height by shifting the opposite edge.
            // Example: area 105..895 and rect 50..350 give 105..405. If the window is wider than
            // the area, the right-edge check runs last, so its left edge ends up left of
            // area.Left.
            if (IsMDIChild)
            {
                ClipCursor();

                RECT rect = (RECT)Marshal.PtrToStructure(lParam, typeof(RECT));
                RECT area = MDIParent.GetMDIChildActiveArea();
                int width = rect.Right - rect.Left;
                int height = rect.Bottom - rect.Top;

                if (rect.Left < area.Left)
                {
                    rect.Left = area.Left;
                    rect.Right = rect.Left + width;
                }
                if (rect.Top < area.Top)
                {
                    rect.Top = area.Top;
                    rect.Bottom = rect.Top + height;
                }
                if (rect.Right > area.Right)
                {
                    rect.Right = area.Right;
                    rect.Left = rect.Right - width;
                }
                if (rect.Bottom > area.Bottom)
                {
                    rect.Bottom = area.Bottom;
                    rect.Top = rect.Bottom - height;
                }

                Marshal.StructureToPtr(rect, lParam, true);
                handled = true;
            }
        }

        public virtual void SyncMoveChildren()
        {
            // Each child keeps its size and its offset from the host area's top-left corner.
            // Example: area.Left 205 and relative Left 40 give Left 245.
            RECT area = GetMDIChildActiveArea();

            //从自己所在的中心同步移动子窗口
            foreach (var child in Children)
            {
                SetWindowPostionParameter e = new SetWindowPostionParameter();
                e.Handle = child.Handle;
                e.Postion.Left = child.ActualRelativePostion.Left + area.Left;
                e.Postion.Top = child.ActualRelativePostion.Top + area.Top;
                e.Postion.Width = child.ActualRelativePostion.Width;
                e.Postion.Height = child.ActualRelativePostion.Height;

                MDIWindowHelper.AddWindowPostionParameter(e);
                child.UpdatePostion(e.Postion);
                child.SyncMoveChildren();
            }

            if (IsMDIParent && !IsMDIChild)
            {
                MDIWindowHelper.SetAllWindowPostion(true);
            }

            _prevActiveArea = area;
        }

        /// <summary>
        /// Set by SyncZoomChildren and cleared by the next SizeChanged.
        /// </summary>
        protected bool _isExWindowStateChanging = false;

        protected override void OnExWindowStateChanged(ExWindowStateChangedEventArgs e)
        {
            base.OnExWindowStateChanged(e);

            // For a host, changes between Normal and Maximized rescale the children. Changes into
            // Minimized hide the children, and changes out of Minimized show them again,
            // recursively. A window that is not a host only refreshes its baseline.
            if (IsMDIParent)
            {
                // Normal to Maximized zooms the children; Normal to Minimized does not, because
                // the children are hidden instead.
                if (e.NewState != WindowState.Minimized && e.OldState != WindowState.Minimized)
                {
                    SyncZoomChildren();
                }

                if (e.NewState == WindowState.Minimized)
                {
                    foreach (var child in Children)
                    {
                        IMDIWindow _child = child as IMDIWindow;
                        _child.SetVisibilityForStateChanged(false);
                    }
                }

                if (e.OldState == WindowState.Minimized)
                {
                    foreach (var child in Children)
                    {
                        IMDIWindow _child = child as IMDIWindow;
                        _child.SetVisibilityForStateChanged(true);
                    }
                }
            }
            else
            {
                _prevActiveArea = GetMDIChildActiveArea();
            }
        }

        /// <summary>
        /// 改变MDI子窗体的可见性，主要用于小化时隐藏子窗体
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetVisibilityForStateChanged(bool isVisible)
        {
            //_prevIsVisible因为是使用SetVisibilityForStateChanged来设置可见性的，
            //需要保存基类Window.Visible的状态，因为要在窗体变为可见时将可见性
            //恢复为基类Window.Visible保存的值，因此不能使用基类的OnVisibleChanged
            //而要使用自己的OnVisibilityChanged
            if (isVisible)
            {
                //在窗体变为可见之前，重新设置可见性为_prevIsVisible
                SetVisibility(_prevIsVisible);
            }
            else
            {
                // Saving Visible before hiding means a window that was already hidden before
                // minimization stays hidden when restored.
                _prevIsVisible = Visible;
                //保存处于小化之前之前的可见性,以供在窗体变为可见时设置可见性为刚才保存的值
                if (Visible != isVisible)
                {
                    SetVisibility(isVisible);
                }
            }

            // Children are hidden or restored with this window whatever branch ran above.
            foreach (IMDIWindow child in Children)
            {
                child.SetVisibilityForStateChanged(isVisible);
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
        }

        public override WindowPostion UpdatePostion(WindowPostion postion)
        {
            // The area is only used when this window is a child.
            RECT area = IsMDIChild ? MDIParent.GetMDIChildActiveArea() : RECT.Empty;
            // For a maximized or minimized child, the incoming size is compared with the current
            // size and the stored Normal geometry is scaled by that ratio. Example: going from 800
            // to 1600 wide gives wScale 2, so a Normal width of 300 becomes 600 and a relative
            // Left of 40 becomes 80.
            if (IsMDIChild && ExWindowState != WindowState.Normal)
            {
                var hScale = postion.Height / ActualPostion.Height;
                var wScale = postion.Width / ActualPostion.Width;
                NormalRelativePostion.Left *= wScale;
                NormalRelativePostion.Top *= hScale;
                NormalPostion.Width *= wScale;
                NormalPostion.Height *= hScale;
                NormalRelativePostion.Width = NormalPostion.Width;
                NormalRelativePostion.Height = NormalPostion.Height;

                NormalPostion.Left = NormalRelativePostion.Left + area.Left;
                NormalPostion.Top = NormalRelativePostion.Top + area.Top;
            }

            WindowPostion _postion = base.UpdatePostion(postion);

            if (IsMDIChild)
            {
                // For a child, the returned position is then replaced with the minimized strip or
                // the full host area, whatever was passed in.
                switch (this.ExWindowState)
                {
                    case WindowState.Minimized:
                        _postion.Left = area.Left;
                        _postion.Top = area.Bottom - DefaultMinHeight;
                        _postion.Width = DefaultMinWidth;
                        _postion.Height = DefaultMinHeight;
                        break;
                    case WindowState.Maximized:
                        _postion.Left = area.Left;
                        _postion.Top = area.Top;
                        _postion.Width = area.Width;
                        _postion.Height = area.Height;
                        break;
                }
            }

            return _postion;
        }

        protected override void SyncPostion()
        {
            base.SyncPostion();
            // Sets the baseline area the first time this window syncs in Normal state.
            InitPrevActiveArea();

            if (IsMDIChild)
            {
                RECT area = MDIParent.GetMDIChildActiveArea();

                switch (this.ExWindowState)
                {
                    case WindowState.Normal:
                        // NormalRelativePostion is refreshed only in Normal state, so a maximized
                        // or minimized layout never overwrites the geometry to restore.
                        NormalRelativePostion.Update(ActualPostion, area);
                        break;
                    case WindowState.Minimized:
                        ActualPostion.Left = area.Left;
                        // Here a positive MinHeight or MinWidth takes precedence over the
                        // defaults, unlike SetMinSize.
                        ActualPostion.Top = area.Top + area.Height - (this.MinHeight > 0 ? Convert.ToInt32(this.MinHeight) : DefaultMinHeight);
                        ActualPostion.Width = this.MinWidth > 0 ? Convert.ToInt32(this.MinWidth) : DefaultMinWidth;
                        ActualPostion.Height = this.MinHeight > 0 ? Convert.ToInt32(this.MinHeight) : DefaultMinHeight;
                        break;
                    case WindowState.Maximized:
                        ActualPostion.Left = area.Left;
                        ActualPostion.Top = area.Top;
                        ActualPostion.Width = area.Width;
                        ActualPostion.Height = area.Height;
                        break;
                }
                // The actual relative position is refreshed in every state.
                ActualRelativePostion.Update(ActualPostion, area);
            }
        }

        private void InitPrevActiveArea()
        {
            if (this.ExWindowState == WindowState.Normal)
            {
                // Only fills the baseline while it is still RECT.Empty and the window is Normal;
                // later updates come from the event handlers and the syncs.
                if (_prevActiveArea.Equals(RECT.Empty)) _prevActiveArea = GetMDIChildActiveArea();
            }
        }

        #region Custom Window Codes

        /// <summary>
        /// Standard Win32 message IDs sent while a window is being resized or dragged.
        /// </summary>
        private const int WM_SIZING = 0x0214;
        private const int WM_MOVING = 0x0216;

        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The base handler runs first and its result is returned unchanged; the clamping only
            // edits the rectangle in lParam.
            var result = base.WndProc(hwnd, msg, wParam, lParam, ref handled);

            switch (msg)
            {
                case WM_MOVING:
                    TryMoveInContainer(lParam, ref handled);
                    break;
                case WM_SIZING:
                    TryChangeSizeInContainer(lParam, ref handled);
                    break;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Holds a child so its Close can be dispatched as a parameterless Action; a null child is
        /// skipped.
        /// </summary>
        [Serializable]
        private class CloseWindow
        {
            public IMDIWindow ChildWindow { get; set; }

            public void Close()
            {
                if (ChildWindow.NotNull()) ChildWindow.Close();
            }
        }
    }
}
