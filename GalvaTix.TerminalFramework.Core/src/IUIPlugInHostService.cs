/*
 * Interaction service that holds one super host through a getter and setter, plus other hosts
 * added and fetched by ID.
 */
using System;

using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    public interface IUIPlugInHostService : IInteractionService
    {
        ISuperUIPlugInHost GetSuperHost();

        void SetSuperHost(ISuperUIPlugInHost host);

        void AddHost(IUIPlugInHost host);

        IUIPlugInHost GetHost(String id);
    }
}
