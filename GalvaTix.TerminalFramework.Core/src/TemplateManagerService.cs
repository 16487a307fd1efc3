/*
 * Keeps template managers keyed by their ID, and marks one of them as the super manager, which is
 * also stored in the same lookup.
 */
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;
using System.Collections.Generic;

namespace GalvaTix.TerminalFramework.Core
{
    public class TemplateManagerService : KeepAliveMarshalByRefObject, ITemplateManagerService
    {
        private ITemplateManager _superTemplateManager = null;
        private Dictionary<string, ITemplateManager> _templateManagerDict = new Dictionary<string, ITemplateManager>();

        public ITemplateManager GetSuperTemplateManager()
        {
            return _superTemplateManager;
        }

        public void SetSuperTemplateManager(ITemplateManager manager)
        {
            // The super manager is also registered by ID, so GetTemplateManager can return it.
            _superTemplateManager = manager;
            AddTemplateManager(manager);
        }

        public void AddTemplateManager(ITemplateManager manager)
        {
            // A later manager with the same ID replaces the earlier one.
            _templateManagerDict[manager.ID] = manager;
        }


        public ITemplateManager GetTemplateManager(string id)
        {
            // An unknown ID returns null; a null ID makes the Dictionary throw
            // ArgumentNullException.
            if (_templateManagerDict.ContainsKey(id))
            {
                return _templateManagerDict[id];
            }

            return null;
        }
    }
}
