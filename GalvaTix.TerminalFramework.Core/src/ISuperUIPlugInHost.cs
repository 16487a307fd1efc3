/*
 * Top-level UI plug-in host that also holds the system template manager and exposes a call to save
 * an order.
 */
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    public interface ISuperUIPlugInHost : IUIPlugInHost, IUIPlugIn, IMainUIPart, IPlugIn
    {
        ISystemTemplateManager SystemTempalteManager { get; set; }

        void SaveOrder();
    }
}
