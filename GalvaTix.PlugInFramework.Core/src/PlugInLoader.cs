/*
 * Creates a plug-in by full name inside the application domain given at construction. It uses the
 * module catalog to find which assembly file holds the type and marks that module as loaded once
 * creation returns.
 */
using System;
using System.Globalization;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 在指定应用程序域中，从模块目录记录的程序集创建插件
    /// </summary>
    public class PlugInLoader<T> where T : IPlugIn
    {
        private AppDomain _environmentAppDomain;

        public PlugInLoader(AppDomain environmentAppDomain)
        {
            _environmentAppDomain = environmentAppDomain;
        }

        /// <summary>
        /// Throws InvalidOperationException when the catalog has no plug-in of that name.
        /// </summary>
        public T Load(string fullName)
        {
            PlugInInfo info = DataCenter.Instance.ModuleCatalog.GetPlugInInfo(fullName);
            if (info.IsNull())
                throw new InvalidOperationException(
                    String.Format(CultureInfo.CurrentCulture, Resources.PlugInNotFound, fullName));

            // fullName serves as the type name here as well as the catalog key. IsLoad is set only
            // after this call returns, so a creation that throws leaves the flag unchanged.
            object plugIn = _environmentAppDomain.CreateInstanceFromAndUnwrap(info.ModuleInfo.AssemblyLocation, fullName);
            info.ModuleInfo.IsLoad = true;
            return (T)plugIn;
        }
    }
}
