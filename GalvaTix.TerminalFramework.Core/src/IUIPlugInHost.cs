/*
 * Contract for a UI plug-in host linked to a template manager by ID. It initialises, loads,
 * activates and removes templates, and loads or removes UI plug-ins by template and plug-in IDs.
 * One host may be flagged as the super host.
 */
using System;

using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    public interface IUIPlugInHost : IUIPlugIn, IPlugIn
    {
        void ActiveTemplate(String templateID);

        String RelaTempalteManagerID { get; set; }

        Boolean IsSuperHost { get; set; }

        void InitTemplate();

        void LoadTempate(TemplateModel template);

        void RemoveTemplate(String templateID);

        void LoadUIPlugIn(String templateID, PlugInInfoModel info);

        void RemoveUIPlugIn(String templateID, String plugInID);
    }
}
