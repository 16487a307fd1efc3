using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.PlugIns.Helper;
using GalvaTix.DalveVel.Shell;
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;
using Tests.Shared;
using Xunit;

namespace Shell.Tests
{
    /// <summary>
    /// Knows the plug-in assemblies the build put beside the tests, by exact full name, as ModuleManager knows the
    /// signed ones it found in the plug-in folder.
    /// </summary>
    class BuiltAssemblies : IModuleManager
    {
        public string GetAssemblyLocation(string name)
        {
            string file = Path.Combine(AppContext.BaseDirectory, new AssemblyName(name).Name + ".dll");
            return File.Exists(file) && AssemblyName.GetAssemblyName(file).FullName == name ? file : string.Empty;
        }
        public bool IsAssemblyExist(string name) { return GetAssemblyLocation(name) != string.Empty; }
        public void LoadAssembly(string pluginDir) { }
        public ModuleCatalog LoadModuleConfig(string path) { return new ModuleConfigLoader(this).Load(path); }
    }

    /// <summary>
    /// The shell's start, as far as it runs without WPF.
    /// </summary>
    class Start : DalveVelBootstrapper
    {
        public void CreatePlugInsOf(ModuleCatalog catalog) { CreatePlugIns(catalog); }
        public void CheckUpdateAsAtTheLogin() { CheckUpdateAtLogin(); }
        public SoftwareUpdate Update { get { return softwareUpdate; } }
    }

    public class ShellTests
    {
        static readonly string Shell = Path.Combine(Root(), "GalvaTix.DalveVel.Shell", "src");

        static string Root()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "GalvaTix.DalveVel.Shell")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        static ModuleCatalog ShippedCatalog()
        {
            return new BuiltAssemblies().LoadModuleConfig(Path.Combine(Shell, "Config", "ModuleConfig.xml"));
        }

        [Fact]
        public void ShippedModuleConfigAndTemplateListNameTheBuiltPlugIns()
        {
            XDocument config = XDocument.Load(Path.Combine(Shell, "Config", "ModuleConfig.xml"));
            ModuleCatalog catalog = ShippedCatalog();

            // Every module names an assembly of the build by its exact full name, and every plug-in a type in it.
            Assert.Equal(config.Descendants("module").Count(), catalog.Modules.Count);
            HashSet<string> types = new HashSet<string>();
            foreach (ModuleInfo module in catalog.Modules)
            {
                using (PEReader pe = new PEReader(File.OpenRead(module.AssemblyLocation)))
                {
                    MetadataReader md = pe.GetMetadataReader();
                    types.UnionWith(md.TypeDefinitions.Select(h => md.GetTypeDefinition(h)).Select(t => md.GetString(t.Namespace) + "." + md.GetString(t.Name)));
                }
            }
            Assert.All(catalog.PlugIns, plugIn => Assert.Contains(plugIn.FullName, types));
            Assert.Equal(PlugInClassification.DataServicePlugIn,
                catalog.GetPlugInInfo(typeof(DistributeDataService).FullName).Classification);

            // The system templates (the XML form of List<TemplateModel>) open only UI plug-ins of the catalog, each
            // handed the view model its settings are meant for.
            XDocument templates = XDocument.Load(Path.Combine(Shell, "Config", "SystemTemplate.xml"));
            Assert.Equal("ArrayOfTemplateModel", templates.Root.Name.LocalName);
            Assert.NotEmpty(templates.Descendants("PlugInInfoModel"));
            Assert.All(templates.Descendants("PlugInTypeFullName"), name =>
                Assert.Equal(PlugInClassification.UIPlugIn, catalog.GetPlugInInfo(name.Value)?.Classification));
            Assert.All(templates.Descendants("PlugInTypeViewModelFullName"), name => Assert.Contains(name.Value, types));
        }

        [Fact]
        public void AfterTheLoginTheFrameworkCreatesTheShippedDataServicesForTheUser()
        {
            ModuleCatalog catalog = ShippedCatalog();
            ModuleCatalog dataServices = new ModuleCatalog();
            foreach (PlugInInfo plugIn in catalog.PlugIns.Where(p => p.Classification == PlugInClassification.DataServicePlugIn))
                dataServices.AddPlugInInfo(plugIn);
            // As Run hands the catalog to DataCenter and the login stores the user; the data managers and the UI need WPF.
            DataCenter.Instance.ModuleCatalog = catalog;
            DataCenter.Instance.SetData("USERID", "trader01");

            new Start().CreatePlugInsOf(dataServices);

            DistributeDataService service = DataCenter.Instance.GetDataService<DistributeDataService>();
            Assert.Same(catalog.GetPlugInInfo(typeof(DistributeDataService).FullName), service.Info);
            Assert.EndsWith(Path.Combine("CustConfig", "trader01", DistributeDataService.TraderFileName), service.userFilePath);
        }

        [Fact]
        public void ShippedTenorListsDeserialiseAsTheTradeScreensReadThem()
        {
            // InitTenorList reads them from the program folder (the App's current directory), where the build puts them.
            Func<string, List<ComboxItem>> read = name => XmlSerializerHelper.Deserialize<List<ComboxItem>>(Path.Combine(AppContext.BaseDirectory, name));
            List<ComboxItem> spot = read("SpotTenorConfig.xml"), forward = read("ForwardTenorConfig.xml"), swap = read("SwapTenorConfig.xml");

            // The spot cards start on key 0 (SPOT), which their RFQ windows look up in the list.
            Assert.Contains(spot, tenor => tenor.showKey == "0" && tenor.showName == "SPOT");
            // The forward cards take the first entry as their tenor.
            Assert.NotEmpty(forward);
            // The swap check refuses TOD and TOM (902, 900) for the near leg and SPOT too for the far leg.
            Assert.Subset(new HashSet<string>(swap.Select(tenor => tenor.showKey)), new HashSet<string> { "902", "900", "0" });
            Assert.Contains(swap, tenor => tenor.showKey != "902" && tenor.showKey != "900" && tenor.showKey != "0");
        }

        [Fact]
        public void UpdateIsCheckedAtTheLoginOnlyWhenTheAutoUpdateSettingIsOn()
        {
            // Nothing listens at this port: the check's request fails and is only logged.
            LoopbackServer.SetSettings("BaseUrl", "http://127.0.0.1:" + LoopbackServer.FreePortPair() + "/", "AutoUpdate", "False");
            Start start = new Start();

            start.CheckUpdateAsAtTheLogin();
            Assert.False(SpinWait.SpinUntil(() => start.Update.Url != null, TimeSpan.FromSeconds(1)), "checked while off");

            // The system settings' switch writes True.
            LoopbackServer.SetSettings("AutoUpdate", "True");
            start.CheckUpdateAsAtTheLogin();
            Assert.True(SpinWait.SpinUntil(() => start.Update.Url != null, TimeSpan.FromSeconds(15)), "not checked while on");
        }

        [Fact]
        public void LanguageDictionaryHoldsEveryKeyTheTerminalReads()
        {
            // The terminal's parts, not the updater (016), which ships its own dictionary.
            List<string> sources = Directory.GetDirectories(Root()).Where(d => !d.EndsWith("SoftUpdate"))
                .Where(d => !new[] { "tests", "stubs", ".git", ".ci" }.Contains(Path.GetFileName(d)))
                .SelectMany(d => Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories))
                .Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar))
                .Select(File.ReadAllText).ToList();
            // Keys read straight from the application resources, or through a variable holding slot 0.
            HashSet<string> names = new HashSet<string>(sources.SelectMany(s =>
                Regex.Matches(s, @"(\w+)\s*=\s*(?:\(\w+\)\s*)?\(?\s*(?:System\.Windows\.)?Application\.Current\.Resources\.MergedDictionaries\[0\]")
                .Select(m => m.Groups[1].Value)));
            string pattern = @"(?:Application\.Current\.Resources(?:\.MergedDictionaries\[0\])?|\b(?:" + string.Join("|", names) + @"))\s*\[\s*""(\w+)""\s*\]";
            List<string> read = sources.SelectMany(s => Regex.Matches(s, pattern).Select(m => m.Groups[1].Value)).Distinct().ToList();

            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            List<string> keys = XDocument.Load(Path.Combine(Shell, "Lang", "zh-CN", "Language.xaml")).Root.Elements()
                .Select(e => (string)e.Attribute(x + "Key")).ToList();

            Assert.Contains("Tip", read);
            Assert.Contains("ConnectTradeFailed", read);
            Assert.Empty(read.Except(keys));
        }
    }
}
