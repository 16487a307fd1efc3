/*
 * Contract for a window in a parent-child MDI tree. Each window can hold a parent and a list of
 * children, and tracks its normal and actual positions relative to its parent. It exposes the
 * active area and border thickness that children are laid out within, and calls that keep children
 * in step on zoom and move. Children are added by window object but removed or closed by ID
 * string.
 */
using System;
using System.Collections.Generic;

using GalvaTix.PlugInFramework.Core;

using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    public interface IMDIWindow : IDragableWindow, IResizableWindow, IWindow
    {
        Boolean IsMDIParent { get; }

        IMDIWindow MDIParent { get; set; }

        Boolean IsMDIChild { get; }

        List<IMDIWindow> Children { get; }

        MDIWindowRelativePostion NormalRelativePostion { get; set; }

        MDIWindowRelativePostion ActualRelativePostion { get; set; }

        void AddChildWindow(IMDIWindow child);

        void RemoveChildWindow(string childWindowID);

        void CloseChildWindow(string childWindowID);

        RECT GetMDIChildActiveArea();

        RECT GetThickness();

        void SetVisibilityForStateChanged(Boolean isVisible);

        void SyncZoomChildren();

        void SyncMoveChildren();
    }
}
