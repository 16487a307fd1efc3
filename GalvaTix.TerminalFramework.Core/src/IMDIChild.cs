/*
 * MDI child window contract that combines the MDI, drag and resize contracts with hosted content,
 * a viewbox switch and state setup from plug-in info.
 */
using System;

using System.Windows;

using GalvaTix.PlugInFramework.Core;

using GalvaTix.Framework.Core.Win32SDK;

namespace GalvaTix.TerminalFramework.Core
{
    public interface IMDIChild : IMDIWindow, IDragableWindow, IResizableWindow, IWindow
    {
        UIElement Content { get; set; }

        Boolean UseViewbox { get; set; }

        void InitState(PlugInInfoModel plugInInfo);
    }
}
