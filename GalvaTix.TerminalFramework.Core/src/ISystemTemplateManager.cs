/*
 * Disposable template manager variant with a parameterless Init and a call that opens an existing
 * template by ID.
 */
using System;

using GalvaTix.PlugInFramework.Core;
using System.Windows;

namespace GalvaTix.TerminalFramework.Core
{
    public interface ISystemTemplateManager : ITemplateManager, IDisposable
    {
        void Init();

        void OpenExistTemplate(String templateID);
    }
}
