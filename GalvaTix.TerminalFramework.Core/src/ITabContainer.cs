/*
 * Contract for a container that adds tab items and removes them by ID.
 */
using System;

namespace GalvaTix.TerminalFramework.Core
{
    public interface ITabContainer
    {
        void AddTabItem(ITabItem item);

        void RemoveTabItem(String id);
    }
}
