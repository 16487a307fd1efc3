/*
 * Keeps plug-ins grouped by application-domain name in one dictionary, and every read and write
 * happens under a lock on that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 按应用程序域名称保存插件
    /// </summary>
    public class PlugInStorage<T> where T : IPlugIn
    {
        private readonly Dictionary<String, List<T>> _plugIns = new Dictionary<String, List<T>>();

        public virtual void AddPlugIn(String domainName, T plugIn)
        {
            lock (_plugIns)
            {
                List<T> plugIns;
                if (!_plugIns.TryGetValue(domainName, out plugIns))
                {
                    plugIns = new List<T>();
                    _plugIns.Add(domainName, plugIns);
                }
                // Nothing checks for duplicates, so the same plug-in added twice is stored and
                // returned twice.
                plugIns.Add(plugIn);
            }
        }

        public List<T> GetPlugIns(String domainName)
        {
            lock (_plugIns)
            {
                List<T> plugIns;
                // Returns a copy, so callers can iterate or change it after the lock is released.
                // An unknown domain name yields an empty list rather than null.
                return _plugIns.TryGetValue(domainName, out plugIns) ? plugIns.ToList() : new List<T>();
            }
        }

        public List<T> GetAllPlugIns()
        {
            lock (_plugIns)
            {
                return _plugIns.Values.SelectMany(plugIns => plugIns).ToList();
            }
        }
    }
}
