/*
 * MDI window that can be popped out and back in, with IsPopup reporting which of the two states it
 * is in.
 */
using System;

using GalvaTix.PlugInFramework.Core;

using System.Windows;

using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    public interface IPopupMDIWindow : IMDIWindow, IDragableWindow, IResizableWindow, IWindow
    {
        Boolean IsPopup { get; }

        void Popup();

        void Unpopup();
    }
}
