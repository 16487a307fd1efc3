/*
 * A serializable catalog of modules and plug-in descriptions, with lookup by FullName and by data
 * manager dependency. Both lists are handed out directly and can be changed by callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 模块目录：全部模块及其插件
    /// </summary>
    [Serializable]
    public class ModuleCatalog
    {
        private List<ModuleInfo> _modules = new List<ModuleInfo>();
        public List<ModuleInfo> Modules
        {
            get { return _modules; }
        }

        private List<PlugInInfo> _plugIns = new List<PlugInInfo>();
        public List<PlugInInfo> PlugIns
        {
            get { return _plugIns; }
        }

        public void AddPlugInInfo(PlugInInfo plugInInfo)
        {
            // Nothing checks for duplicates; with two entries of the same FullName, GetPlugInInfo
            // returns the earlier one.
            _plugIns.Add(plugInInfo);
        }

        /// <summary>
        /// 按FullName查找插件，没有时返回null
        /// </summary>
        public PlugInInfo GetPlugInInfo(String fullName)
        {
            // Exact, case-sensitive comparison.
            return _plugIns.FirstOrDefault(plugIn => plugIn.FullName == fullName);
        }

        /// <summary>
        /// 获取依赖某数据管理插件的全部插件
        /// </summary>
        /// <param name="dataManagerFullName">数据管理插件的FullName</param>
        public List<PlugInInfo> GetRelaPlugIns(String dataManagerFullName)
        {
            // Returns an empty list when no plug-in lists the data manager in DependsDataManagers.
            return _plugIns.Where(plugIn => plugIn.DependsDataManagers.Contains(dataManagerFullName)).ToList();
        }
    }
}
