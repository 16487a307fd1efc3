/*
 * Holds one plug-in's configuration as plain get/set properties with no logic of their own, and is
 * marked Serializable so instances can be serialized. PlugInLoader looks an instance up by
 * FullName. It then follows ModuleInfo to find the assembly file to load and to flag that module
 * as loaded.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件配置信息（来自模块配置文件的plugin节点）
    /// </summary>
    [Serializable]
    public class PlugInInfo
    {
        private string _fullName;
        /// <summary>
        /// FullName is both the catalog lookup key and the type name that PlugInLoader passes to
        /// CreateInstanceFromAndUnwrap.
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        private InitializationMode _initializationMode;
        public InitializationMode InitializationMode
        {
            get { return _initializationMode; }
            set { _initializationMode = value; }
        }

        private PlugInClassification _classification;
        public PlugInClassification Classification
        {
            get { return _classification; }
            set { _classification = value; }
        }

        private string _dependsTypeFullName;
        public string DependsTypeFullName
        {
            get { return _dependsTypeFullName; }
            set { _dependsTypeFullName = value; }
        }

        /// <summary>
        /// 所依赖的数据管理插件的FullName
        /// </summary>
        private List<string> _dependsDataManagers = new List<string>();
        /// <summary>
        /// The property is read-only over a list created with the object, so it is non-null from
        /// construction. Callers fill it by adding to the returned list, not by assigning a new
        /// one.
        /// </summary>
        public List<string> DependsDataManagers
        {
            get { return _dependsDataManagers; }
        }

        /// <summary>
        /// 所属模块
        /// </summary>
        private ModuleInfo _moduleInfo;
        public ModuleInfo ModuleInfo
        {
            get { return _moduleInfo; }
            set { _moduleInfo = value; }
        }
    }
}
