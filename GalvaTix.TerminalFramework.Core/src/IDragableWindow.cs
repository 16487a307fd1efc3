/*
 * Window contract that adds a drag-move switch, a drag area rectangle, and a caption hit test at a
 * point.
 */
using System;

using GalvaTix.PlugInFramework.Core;

using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    public interface IDragableWindow : IWindow
    {
        Boolean CanDragMove { get; set; }

        RECT GetDragArea();

        Boolean IsWindowCaption(POINTS point, ref IntPtr result);
    }
}
