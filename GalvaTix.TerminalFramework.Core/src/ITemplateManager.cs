/*
 * Disposable contract for managing templates under an ID, linked to a plug-in host by ID. It lists
 * current or all templates, adds, removes or marks templates unused, and adds or removes plug-ins
 * within a template. Saving is a separate call, and one manager may be flagged as the super
 * manager.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.TerminalFramework.Core
{
    public interface ITemplateManager : IDisposable
    {
        String ID { get; set; }

        String RelaPlugInHostID { get; set; }

        Boolean IsSuperTemplateManager { get; set; }

        List<TemplateModel> GetCurrentTempates();

        List<TemplateModel> GetAllTempates();

        void Init(String id);

        void AddTemplate(TemplateModel template);

        void RemoveTemplate(String templateID);

        void MarkUnusedTemplate(String templateID);

        void AddPlugIn(String templateID, PlugInInfoModel plugInInfo);

        void RemovePlugIn(String templateID, String plugInID);

        void Save();
    }
}
