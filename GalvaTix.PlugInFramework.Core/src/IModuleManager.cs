using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件管理接口.
    /// </summary>
    public interface IModuleManager
    {
        /// <summary>
        /// 获取程序集所在的绝对路径
        /// </summary>
        /// <param name="assemblyQualifiedName">程序集（Assembly）的完整名称（AssemblyQualifiedName）</param>
        /// <returns>在文件系统中的绝对路径</returns>
        String GetAssemblyLocation(String assemblyQualifiedName);
        /// <summary>
        /// 判断某程序集（Assembly）是否存在
        /// </summary>
        /// <param name="assemblyQualifiedName">程序集（Assembly）的完整名称（AssemblyQualifiedName）</param>
        bool IsAssemblyExist(String assemblyQualifiedName);

        /// <summary>
        /// 装载程序集.
        /// </summary>
        void LoadAssembly(string pluginDir);

        /// <summary>
        /// 装入模块配置.
        /// </summary>
        ModuleCatalog LoadModuleConfig(String moduleConfigFilePath);
    }
}
