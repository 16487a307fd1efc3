/*
 * Resizable window contract: a resize switch, Int32 widths for the side and corner grab zones, and
 * an edge hit test at a point.
 */
using System;

using GalvaTix.Framework.Core.Win32SDK;
using System.Windows;

namespace GalvaTix.TerminalFramework.Core
{
    public interface IResizableWindow : IWindow
    {
        Boolean CanResize { get; set; }

        Int32 DragSideWidth { get; set; }

        Int32 DragConnerWidth { get; set; }

        Boolean IsWindowEdge(POINTS point, ref IntPtr result);
    }
}
