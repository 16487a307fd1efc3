/*
 * Interaction service that keeps template managers: one super manager through a getter and setter,
 * and others added and looked up by ID string.
 */
using System;

using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    public interface ITemplateManagerService : IInteractionService
    {
        ITemplateManager GetSuperTemplateManager();

        void SetSuperTemplateManager(ITemplateManager manager);

        void AddTemplateManager(ITemplateManager manager);

        ITemplateManager GetTemplateManager(String id);
    }
}
