/*
 * Shows a titled tip, with overloads that add an importance flag and text for the clipboard.
 */
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.Infrastructure.Interfaces
{
    public interface IShowTipService :IInteractionService
    {
        void Show(string title,string tipInfo);
        void Show(string title, string tipInfo, bool important);
        void Show(string title, string tipInfo, bool important, string clipboard);
    }
}
