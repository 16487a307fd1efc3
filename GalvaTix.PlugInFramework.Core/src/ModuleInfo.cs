/*
 * A serializable record of one plug-in assembly: its name, its location, a loaded flag and the
 * plug-ins it contains.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 模块（插件程序集）信息
    /// </summary>
    [Serializable]
    public class ModuleInfo
    {
        private string _assemblyQualifiedName;
        public string AssemblyQualifiedName
        {
            get { return _assemblyQualifiedName; }
            set { _assemblyQualifiedName = value; }
        }

        private string _assemblyLocation;
        public string AssemblyLocation
        {
            get { return _assemblyLocation; }
            set { _assemblyLocation = value; }
        }

        /// <summary>
        /// Only a flag; nothing here sets it or loads the assembly.
        /// </summary>
        private bool _isLoad;
        public bool IsLoad
        {
            get { return _isLoad; }
            set { _isLoad = value; }
        }

        /// <summary>
        /// The list reference cannot be replaced, but its contents can be changed.
        /// </summary>
        private List<PlugInInfo> _plugIns = new List<PlugInInfo>();
        public List<PlugInInfo> PlugIns
        {
            get { return _plugIns; }
        }
    }
}
