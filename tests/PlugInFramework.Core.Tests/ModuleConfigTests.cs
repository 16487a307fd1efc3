/*
 * Tests ModuleConfigLoader and ModuleConfigSaver against an XML plug-in config written to a temp
 * file. KnownAssemblies answers the loader's assembly questions from a fixed map, so a module
 * whose assembly is not in the map is dropped along with its plug-ins. The first test checks the
 * catalog read in, saves it, reloads the saved file and checks that attributes and dependencies
 * survive. The second checks that ModuleManager refuses a missing config file, an empty plug-in
 * directory and a nonexistent one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalvaTix.PlugInFramework.Core;
using Xunit;

namespace PlugInFramework.Core.Tests
{
    public class ModuleConfigTests
    {
        const string KnownAssembly = "DalveVel.PlugIns.Trade, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
        const string TradeDataManager = "GalvaTix.DalveVel.DataManagers.Trade.TradeDataManager";

        /// <summary>
        /// Knows only the assemblies it is given, as ModuleManager knows only the signed ones it found.
        /// </summary>
        class KnownAssemblies : IModuleManager
        {
            readonly Dictionary<string, string> _locations;
            public KnownAssemblies(Dictionary<string, string> locations) { _locations = locations; }
            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException for an unknown name, unlike
            /// IsAssemblyExist.
            /// </summary>
            public string GetAssemblyLocation(string name) { return _locations[name]; }
            public bool IsAssemblyExist(string name) { return _locations.ContainsKey(name); }
            public void LoadAssembly(string pluginDir) { }
            /// <summary>
            /// Hands itself to the loader, so the map above decides which modules survive loading.
            /// </summary>
            public ModuleCatalog LoadModuleConfig(string path) { return new ModuleConfigLoader(this).Load(path); }
        }

        static string TempFile()
        {
            // A fresh Guid per call keeps the config file and the saved copy apart and clear of
            // other runs.
            return Path.Combine(Path.GetTempPath(), "PlugInFrameworkTests_" + Guid.NewGuid().ToString("N") + ".xml");
        }

        [Fact]
        public void ConfigIsReadIntoCatalogForKnownAssembliesOnlyAndWrittenBack()
        {
            string configPath = TempFile(), savedPath = TempFile();
            File.WriteAllText(configPath,
@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""no""?>
<plugins>
  <module AssemblyQualifiedName=""" + KnownAssembly + @""">
    <plugin FullName=""DalveVel.PlugIns.Trade.TradeUIPlugIn"" DisplayName=""Trade"" Classification=""UIPlugIn"" InitializationMode=""WhenAvailable"" DependsType=""Ns.Other"">
      <dependsOn FullName=""" + TradeDataManager + @"""/>
    </plugin>
    <plugin FullName=""" + TradeDataManager + @""" Classification=""DataManagerPlugIn""/>
  </module>
  <module AssemblyQualifiedName=""Unsigned.PlugIn, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"">
    <plugin FullName=""Unsigned.PlugIn.Screen"" Classification=""UIPlugIn"" InitializationMode=""Auto""/>
  </module>
</plugins>");
            try
            {
                // Only the first module's full name is in the map; the Unsigned.PlugIn module is
                // not.
                IModuleManager manager = new KnownAssemblies(new Dictionary<string, string> { { KnownAssembly, "PlugIns/DalveVel.PlugIns.Trade.dll" } });
                ModuleCatalog catalog = manager.LoadModuleConfig(configPath);

                ModuleInfo module = Assert.Single(catalog.Modules);
                Assert.Equal("PlugIns/DalveVel.PlugIns.Trade.dll", module.AssemblyLocation);
                Assert.Null(catalog.GetPlugInInfo("Unsigned.PlugIn.Screen"));
                PlugInInfo ui = catalog.GetPlugInInfo("DalveVel.PlugIns.Trade.TradeUIPlugIn");
                Assert.Equal(PlugInClassification.UIPlugIn, ui.Classification);
                Assert.Equal(InitializationMode.WhenAvailable, ui.InitializationMode);
                Assert.Same(module, ui.ModuleInfo);
                // A missing InitializationMode attribute reads as the first value.
                Assert.Equal(InitializationMode.OnDemand, catalog.GetPlugInInfo(TradeDataManager).InitializationMode);
                // The UI plug-in's dependsOn entry makes it the one plug-in related to the data
                // manager.
                Assert.Same(ui, Assert.Single(catalog.GetRelaPlugIns(TradeDataManager)));

                new ModuleConfigSaver().SaveModuleConfig(catalog.Modules, savedPath);
                ModuleCatalog reloaded = manager.LoadModuleConfig(savedPath);
                PlugInInfo again = reloaded.GetPlugInInfo("DalveVel.PlugIns.Trade.TradeUIPlugIn");
                // After the round trip the order follows the config: the UI plug-in first, then
                // the data manager.
                Assert.Equal(new[] { "DalveVel.PlugIns.Trade.TradeUIPlugIn", TradeDataManager }, reloaded.PlugIns.Select(p => p.FullName));
                // The config's DependsType attribute comes back as DependsTypeFullName.
                Assert.Equal(("Trade", "Ns.Other", InitializationMode.WhenAvailable), (again.DisplayName, again.DependsTypeFullName, again.InitializationMode));
                Assert.Equal(new[] { TradeDataManager }, again.DependsDataManagers);
            }
            finally
            {
                // Deleting a file that was never written does not throw, so cleanup also works
                // when the test fails before the save.
                File.Delete(configPath);
                File.Delete(savedPath);
            }
        }

        [Fact]
        public void MissingConfigFileOrPlugInDirIsRefused()
        {
            Assert.Throws<InvalidOperationException>(() => new ModuleManager().LoadModuleConfig(TempFile()));
            Assert.Throws<InvalidOperationException>(() => new ModuleManager().LoadAssembly(""));
            // Both an empty path and a fresh Guid-named directory that was never created must be
            // refused.
            Assert.Throws<InvalidOperationException>(() => new ModuleManager().LoadAssembly(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
        }
    }
}
