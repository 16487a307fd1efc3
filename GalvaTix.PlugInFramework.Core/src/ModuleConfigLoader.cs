/*
 * Builds a module catalog from an XML config file. Each module element is kept only if the module
 * manager has already discovered its assembly. For a kept module, every nested plugin element
 * becomes a PlugInInfo with its mode, classification, names, dependency type and the data managers
 * it depends on. Each PlugInInfo is added both to the catalog's plug-in index and to its module's
 * list. The manager's assembly scan must run before Load, or every module is skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// XML attribute names read from module, plugin and dependsOn elements.
    /// </summary>
    class XAttributes
    {
        public const String AssemblyQualifiedName = "AssemblyQualifiedName";
        public const String AssemblyLocation = "AssemblyLocation";

        public const String InitializationMode = "InitializationMode";
        public const String Classification = "Classification";

        public const String FullName = "FullName";
        public const String DisplayName = "DisplayName";

        public const String DependsType = "DependsType";
    }
    /// <summary>
    /// XML element names. Matching is by exact, case-sensitive local name.
    /// </summary>
    class XElements
    {
        public const String Module = "module";
        public const String PlugIn = "plugin";
        public const String DependsOn = "dependsOn";
    }

    public class ModuleConfigLoader
    {
        /// <summary>
        /// A missing attribute yields an empty string instead of null, so the lookups and Parse
        /// calls below never receive null.
        /// </summary>
        private string GetXAttributeValue(XAttribute attribute)
        {
            if (attribute != null)
                return attribute.Value;
            else
                return string.Empty;
        }

        /// <summary>
        /// Supplies assembly discovery results: whether a qualified name is known, and its file
        /// location.
        /// </summary>
        private IModuleManager _moduleManager = null;

        public ModuleConfigLoader(IModuleManager moduleManager)
        {
            _moduleManager = moduleManager;
        }

        public ModuleCatalog Load(string moduleConfigFilePath)
        {
            ModuleCatalog moduleCatalog = new ModuleCatalog();

            // A missing file throws before any parsing starts.
            if (!File.Exists(moduleConfigFilePath))
                throw new InvalidOperationException(
                    String.Format(CultureInfo.CurrentCulture, Resources.FileNotFound, moduleConfigFilePath));
            XDocument xDoc = XDocument.Load(moduleConfigFilePath);
            // Descendants searches every depth, so module elements are found no matter how deeply
            // they are nested.
            IEnumerable<XElement> moduleEnumerable = xDoc.Descendants(XElements.Module).Select(module => module);
            foreach (XElement element in moduleEnumerable)
            {
                ModuleInfo moduleInfo = new ModuleInfo();
                moduleInfo.AssemblyQualifiedName = GetXAttributeValue(element.Attribute(XAttributes.AssemblyQualifiedName));
                // Modules whose assembly the manager hasn't recorded are dropped silently,
                // together with all their plug-ins.
                if (_moduleManager.IsAssemblyExist(moduleInfo.AssemblyQualifiedName))
                {
                    moduleInfo.AssemblyLocation =
                        _moduleManager.GetAssemblyLocation(moduleInfo.AssemblyQualifiedName);
                    // Modules start out marked as not loaded. Loading happens later, elsewhere.
                    moduleInfo.IsLoad = false;

                    // This also searches all depths under the module, so a plugin element is
                    // matched wherever it sits inside it.
                    IEnumerable<XElement> pluginEnumerable = element.Descendants(XElements.PlugIn).Select(plugin => plugin);
                    foreach (XElement plugin in pluginEnumerable)
                    {
                        PlugInInfo plugInInfo = new PlugInInfo();
                        plugInInfo.InitializationMode =
                            GetXAttributeValue(plugin.Attribute(XAttributes.InitializationMode)).Parse<InitializationMode>();
                        plugInInfo.Classification =
                            GetXAttributeValue(plugin.Attribute(XAttributes.Classification)).Parse<PlugInClassification>();
                        plugInInfo.FullName = GetXAttributeValue(plugin.Attribute(XAttributes.FullName));
                        plugInInfo.DisplayName = GetXAttributeValue(plugin.Attribute(XAttributes.DisplayName));
                        plugInInfo.DependsTypeFullName = GetXAttributeValue(plugin.Attribute(XAttributes.DependsType));
                        plugInInfo.ModuleInfo = moduleInfo;

                        // Each dependsOn entry contributes its FullName to the dependency list. An
                        // entry without one adds an empty string.
                        IEnumerable<XElement> dependsEnumerable = plugin.Descendants(XElements.DependsOn).Select(depend => depend);
                        foreach (XElement depend in dependsEnumerable)
                        {
                            string dependFullName = GetXAttributeValue(depend.Attribute(XAttributes.FullName));
                            plugInInfo.DependsDataManagers.Add(dependFullName);
                        }

                        // The plug-in is recorded in two places: the catalog-wide index and the
                        // owning module's list.
                        moduleCatalog.AddPlugInInfo(plugInInfo);
                        moduleInfo.PlugIns.Add(plugInInfo);
                    }
                    // A module is added after its plug-ins, and only when its assembly was found.
                    moduleCatalog.Modules.Add(moduleInfo);
                }
            }

            return moduleCatalog;
        }
    }
}
