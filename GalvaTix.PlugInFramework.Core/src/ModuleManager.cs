/*
 * Discovers assemblies in a directory and records each one's qualified name and location. The scan
 * runs inside a temporary child app domain, which is unloaded afterwards. The same manager then
 * serves as the lookup for ModuleConfigLoader. That means LoadAssembly must be called before
 * LoadModuleConfig for any module to be accepted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Policy;
using System.IO;

namespace GalvaTix.PlugInFramework.Core
{
    public class ModuleManager:IModuleManager
    {
        /// <summary>
        /// Maps an assembly qualified name to its file location. It only grows, and a later scan
        /// overwrites earlier entries for the same name.
        /// </summary>
        private Dictionary<String, String> _assemblyDict = new Dictionary<string, string>();
        private ModuleCatalog _moduleCatalog = null;

        /// <summary>
        /// 创建子AppDomain工具方法
        /// </summary>
        /// <param name="parentDomain">父AppDomain对象实例</param>
        /// <returns>创建的子AppDomain实例</returns>
        protected virtual AppDomain BuildChildDomain(AppDomain parentDomain)
        {
            // The child domain gets a copy of the parent's evidence and the parent's setup
            // information, so it probes the same base paths.
            Evidence evidence = new Evidence(parentDomain.Evidence);
            AppDomainSetup setup = parentDomain.SetupInformation;
            return DispatcherAppDomainBuilder.Instance.Build(
                "DiscoveryModule", evidence, setup, GalvaTix.Framework.Core.ThreadOption.BackgroundThread);
        }

        /// <summary>
        /// 程序集是否已发现
        /// </summary>
        /// <param name="assemblyQualifiedName">程序集名称</param>
        /// <returns>true-代表已发现，false-代表未发现</returns>
        public bool IsAssemblyExist(string assemblyQualifiedName)
        {
            return _assemblyDict.ContainsKey(assemblyQualifiedName);
        }

        /// <summary>
        /// 获取程序集名称对应的路径
        /// </summary>
        /// <param name="assemblyQualifiedName">程序集名称</param>
        /// <returns>程序集路径</returns>
        public string GetAssemblyLocation(string assemblyQualifiedName)
        {
            if (IsAssemblyExist(assemblyQualifiedName))
                return _assemblyDict[assemblyQualifiedName];
            return string.Empty;
        }

        /// <summary>
        /// 查找目录下的所有程序集，将所有非插件但含有插件程序集的路径记录
        /// </summary>
        /// <param name="pluginDir">需要搜寻的路径</param>
        public void LoadAssembly(String pluginDir)
        {
            // The directory must be non-empty and exist; otherwise InvalidOperationException is
            // thrown before any domain is created.
            if (string.IsNullOrEmpty(pluginDir))
                throw new InvalidOperationException(Resources.PlugInDirCannotBeNullOrEmpty);

            if (!Directory.Exists(pluginDir))
                throw new InvalidOperationException(
                    String.Format(CultureInfo.CurrentCulture, Resources.DirectoryNotFound, pluginDir));

            AppDomain childDomain = BuildChildDomain(AppDomain.CurrentDomain);
            try
            {
                List<string> pluginList = new List<string>();
                Type type = typeof (AssemblyInfoLoader);
                if (type.Assembly != null)
                {
                    // The loader is instantiated inside the child domain from this assembly's
                    // file. Its handle is unwrapped, so LoadAssemblies runs there.
                    AssemblyInfoLoader loader =
                        (AssemblyInfoLoader)
                        childDomain.CreateInstanceFrom(type.Assembly.Location, type.FullName).Unwrap();

                    List<AssemblyInfo> assemblyInfos = loader.LoadAssemblies(pluginDir);

                    foreach (AssemblyInfo assemblyInfo in assemblyInfos)
                    {
                        // Empty results are skipped. For the rest, the indexer overwrites instead
                        // of throwing on a duplicate name.
                        if (assemblyInfo != AssemblyInfo.Empty)
                        {
                            _assemblyDict[assemblyInfo.QualifiedName] = assemblyInfo.Location;    
                        }
                    }
                }
            }
            finally
            {
                // The child domain is unloaded in finally, so it goes away even when scanning
                // throws.
                DispatcherAppDomainBuilder.Instance.UnLoad(childDomain.FriendlyName);
            }
        }

        public ModuleCatalog LoadModuleConfig(String moduleConfigFilePath)
        {
            // Passing this makes the loader consult the assembly map filled by LoadAssembly.
            ModuleConfigLoader moduleConfigLoader = new ModuleConfigLoader(this);
            _moduleCatalog = moduleConfigLoader.Load(moduleConfigFilePath);
            return _moduleCatalog;
        }
    }
}
