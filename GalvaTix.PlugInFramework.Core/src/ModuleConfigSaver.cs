/*
 * Writes the module and plug-in list to an XML configuration file. SaveModuleConfig builds a
 * plugins root with one module element per ModuleInfo, one plugin element per PlugInInfo under it,
 * and one dependsOn element per data manager the plug-in depends on. It then saves the document to
 * the given path, replacing any existing file.
 */
using System.Collections.Generic;

using System.Xml.Linq;

using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    public class ModuleConfigSaver
    {
        public ModuleConfigSaver()
        {
        }

        public void SaveModuleConfig(List<ModuleInfo> modules, string moduleConfigPath)
        {
            XElement rootElement = new XElement("plugins");
            XDocument doc = new XDocument(new XDeclaration("1.0", "UTF-8", "no"), rootElement);
            foreach (ModuleInfo moduleInfo in modules)
            {
                XElement moduleElement = new XElement("module");
                // SetAttributeValue removes the attribute when the value is null, so a property
                // that is null leaves no attribute in the file.
                moduleElement.SetAttributeValue("AssemblyQualifiedName", moduleInfo.AssemblyQualifiedName);

                foreach (PlugInInfo plugInfo in moduleInfo.PlugIns)
                {
                    XElement plugInElement = new XElement("plugin");
                    plugInElement.SetAttributeValue("InitializationMode", plugInfo.InitializationMode);
                    plugInElement.SetAttributeValue("FullName", plugInfo.FullName);
                    plugInElement.SetAttributeValue("Classification", plugInfo.Classification);
                    // The attribute is named DependsType even though it holds the type's full
                    // name; a reader of this file must use that name.
                    plugInElement.SetAttributeValue("DependsType", plugInfo.DependsTypeFullName);
                    plugInElement.SetAttributeValue("DisplayName", plugInfo.DisplayName);
                    foreach (string dataManager in plugInfo.DependsDataManagers)
                    {
                        XElement dependsOnElemnt = new XElement("dependsOn");
                        dependsOnElemnt.SetAttributeValue("FullName", dataManager);
                        plugInElement.Add(dependsOnElemnt);
                    }

                    moduleElement.Add(plugInElement);
                }

                rootElement.Add(moduleElement);
            }

            doc.Save(moduleConfigPath);
        }
    }
}
