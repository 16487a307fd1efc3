/*
 * Keeps UI plug-in hosts in a dictionary keyed by each host's plug-in ID and lets callers look
 * them up by that ID. The super host is held in its own field and is also registered in the
 * dictionary.
 */
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;
using System.Collections.Generic;

namespace GalvaTix.TerminalFramework.Core
{
    public class UIPlugInHostService : KeepAliveMarshalByRefObject, IUIPlugInHostService, IInteractionService
    {
        #region IUIPlugInHostService 成员

        private ISuperUIPlugInHost _superHost = null;
        public ISuperUIPlugInHost GetSuperHost()
        {
            return _superHost;
        }

        public void SetSuperHost(ISuperUIPlugInHost host)
        {
            _superHost = host;
            AddHost(host);
        }

        private Dictionary<string, IUIPlugInHost> _hostDict = new Dictionary<string, IUIPlugInHost>();

        public void AddHost(IUIPlugInHost host)
        {
            // The host must also implement IPlugIn, or the cast throws. A second host with the
            // same ID replaces the first.
            _hostDict[((IPlugIn)host).ID] = host;
        }

        /// <summary>
        /// An unknown id returns null instead of throwing.
        /// </summary>
        public IUIPlugInHost GetHost(string id)
        {
            if (_hostDict.ContainsKey(id))
            {
                return _hostDict[id];
            }
            else
                return null;
        }

        #endregion

    }
}
