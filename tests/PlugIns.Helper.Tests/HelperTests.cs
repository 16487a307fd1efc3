/*
 * Tests the helper plug-ins' jobs that need no WPF: the option menus two function plug-ins
 * register, a settings value saved through the config manager, an update check answered over HTTP,
 * and the start of the updater process. The tests change process-wide state, including the
 * program's config file, TMPDIR, files beside the entry assembly and setup.zip in the working
 * directory, so the assembly-level attribute turns off parallel runs. LoopbackServer.SetSettings
 * writes the appSettings each test needs before the code under test reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using GalvaTix.DalveVel.DataManagers.SystemConfig.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.PlugIns.Helper;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;
using TradeServer;
using Tests.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlugIns.Helper.Tests
{
    /// <summary>
    /// The helper plug-ins' WPF-free jobs: their menus, the system settings' save, the update check
    /// against the stand-in server's HTTP endpoint, and the hand-over to the updater.
    /// </summary>
    public class HelperTests
    {
        /// <summary>
        /// Keeps the menus the plug-ins register, as the shell's menu service takes them.
        /// </summary>
        private class MenuCatcher : IMenuService
        {
            /// <summary>
            /// Holds menus in the order AddMenuItem receives them, which the order assertion in the
            /// first test relies on.
            /// </summary>
            public readonly List<MenuNode> Added = new List<MenuNode>();

            public void AddMenuItem(MenuNode menuNode) { Added.Add(menuNode); }

            public bool RemoveMenuItem(MenuNode menuNode) { return Added.Remove(menuNode); }

            public ViewModelBase GetViewModel() { return null; }
        }

        [Fact]
        public void FunctionPlugInsRegisterTheirOptionMenus()
        {
            MenuCatcher menu = new MenuCatcher();
            // Registered under the current domain's friendly name before either Init runs, so the
            // plug-ins' menus land in the catcher.
            InteractionServiceContainer.Instance.AddInteractionService(AppDomain.CurrentDomain.FriendlyName, menu);

            new SystemConfigFuncPlugIn().Init();
            new TraderConfigFuncPlugIn().Init();

            Assert.All(menu.Added, node => Assert.Equal("Option", node.Name));
            // Three menus from two plug-ins: the first registers SystemConfig and
            // TradeParamSettings, the second TraderConfig, each under an Option node with one
            // child.
            Assert.Equal(new[] { "SystemConfig", "TradeParamSettings", "TraderConfig" }, menu.Added.Select(node => node.Nodes.Single().Name));
            Assert.Equal("ParameterCfg", menu.Added[0].Nodes[0].DisplayName);
            Assert.All(menu.Added, node => Assert.Single(node.Nodes[0].Commands));
        }

        [Fact]
        public void SystemSettingsSaveWritesTheProgramsConfigFileAndIsReadBack()
        {
            // As the settings window reads a key, then SystemMenuViewModel.Save writes it through the same manager.
            LoopbackServer.SetSettings("Timeout", "30");
            // The manager reads what SetSettings wrote to the program's config file, and must
            // report its own change on the next read.
            IConfigManager config = ConfigFactory.GetConfigManager();
            Assert.Equal("30", config.GetValue("Timeout"));

            config.SetConfigValue("Timeout", "45");

            Assert.Equal("45", config.GetValue("Timeout"));
        }

        [Fact]
        public void UpdateCheckComparesTheServedPackagesVersionAndFindsNoUpdateWhenItIsTheConfiguredOne()
        {
            // The HTTP endpoint is on port + 1, which FreePortPair also checks is free.
            int port = LoopbackServer.FreePortPair();
            StandInServer server = new StandInServer(port);
            server.Start();
            // Fails early rather than overwrite a setup.zip already in the working directory,
            // since finally deletes it.
            Assert.False(File.Exists("setup.zip"), "setup.zip is in the way");
            try
            {
                // The stand-in reports the version of the setup.zip it serves, the same as configured here;
                // any other version would be offered as an update.
                using (ZipArchive zip = ZipFile.Open("setup.zip", ZipArchiveMode.Create))
                using (StreamWriter config = new StreamWriter(zip.CreateEntry("DalveVel.exe.config").Open()))
                {
                    // The packaged config's Version equals the Version set below, so the check
                    // should find nothing newer.
                    config.Write("<configuration><appSettings><add key=\"Version\" value=\"1.0.1.0\" /></appSettings></configuration>");
                }
                // BaseUrl plus UpdateSoftCheckUrl form the request address asserted below;
                // DefaultLang is the language CurrentLanguage must end with.
                LoopbackServer.SetSettings("BaseUrl", "http://127.0.0.1:" + (port + 1) + "/",
                    "UpdateSoftCheckUrl", "servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=updatecheck.flowc",
                    "Version", "1.0.1.0", "LangDirConfigKey", "Lang", "DefaultLang", "zh-CN");
                SoftwareUpdate update = new SoftwareUpdate();
                ManualResetEventSlim upToDate = new ManualResetEventSlim();
                // Subscribed before the check starts so a quick reply is not missed; the handler
                // only sets the wait handle.
                EventAggregator.Instance.GetEvent<UpdateShowEvent>().Subscribe(shown => upToDate.Set());

                update.CheckUpdateStates(false);

                // A manual check that finds no newer version publishes UpdateShowEvent.
                Assert.True(upToDate.Wait(TimeSpan.FromSeconds(15)), "no update reply, or an update offered");
                Assert.Equal("http://127.0.0.1:" + (port + 1) + "/servlet/com.obdevan.cte.cs.servlet.WithoutSessionReqServlet?action=updatecheck.flowc", update.Url);
                Assert.EndsWith("zh-CN", update.CurrentLanguage);
            }
            finally
            {
                server.Stop();
                File.Delete("setup.zip");
            }
        }

        [Fact]
        [System.Runtime.Versioning.SupportedOSPlatform("linux")]
        public void StartUpdateCopiesTheUpdaterToTempAndStartsItWithTheBase64Arguments()
        {
            // The updater's files are written beside the entry assembly, the install directory
            // StartUpdate is expected to copy from.
            string installDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string work = Path.Combine(Path.GetTempPath(), "HelperTests_" + Guid.NewGuid().ToString("N"));
            string argsFile = Path.Combine(work, "args.txt");
            Directory.CreateDirectory(work);
            // A stand-in updater that writes down the arguments it was started with.
            Dictionary<string, string> files = new Dictionary<string, string>
            {
                { "DalveVel.SoftUpdate.exe", "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + argsFile + ".tmp' && mv '" + argsFile + ".tmp' '" + argsFile + "'\n" },
                { "DalveVel.SoftUpdate.exe.config", "<configuration/>" },
                { "DotNetZip.dll", "zip" },
                { "PlugIns/TerminalFramework.Toolkit.dll", "toolkit" },
                { "Lib/log4net.dll", "log4net" }
            };
            // Tracks only files actually written, so cleanup never deletes a file that was already
            // in the way.
            List<string> created = new List<string>();
            string oldTemp = Environment.GetEnvironmentVariable("TMPDIR");
            try
            {
                foreach (KeyValuePair<string, string> file in files)
                {
                    string path = Path.Combine(installDir, file.Key);
                    Assert.False(File.Exists(path), path + " is in the way");
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, file.Value);
                    created.Add(path);
                }
                // created[0] is the updater script, the first file written, and it must be
                // executable to be started.
                File.SetUnixFileMode(created[0], UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
                LoopbackServer.SetSettings("BaseUrl", "http://127.0.0.1:1/", "UpdateSoftIP", "update/DalveVel.zip");
                // On Linux Path.GetTempPath follows TMPDIR, so the copied updater lands under the
                // work folder's update subfolder.
                Environment.SetEnvironmentVariable("TMPDIR", work);

                new SoftwareUpdate { CurrentLanguage = "zh-CN" }.StartUpdate();

                // The script writes to a .tmp file and then renames it, so once the file exists it
                // holds every argument.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(argsFile), TimeSpan.FromSeconds(10)), "the updater was not started");
                string[] args = File.ReadAllLines(argsFile);
                string tempPath = Path.Combine(Path.GetTempPath(), "update");
                Assert.Equal("UPDATE", args[0]);
                // The first argument is plain; each later one is Base64 of UTF-8 text: temp
                // folder, install folder, language, and BaseUrl joined with UpdateSoftIP.
                Assert.Equal(new[] { tempPath, installDir, "zh-CN", "http://127.0.0.1:1/update/DalveVel.zip" },
                    args.Skip(1).Select(arg => Encoding.UTF8.GetString(Convert.FromBase64String(arg))));
                // Files from the subfolders are expected flat in the update folder by name; the
                // ordinal sort makes the comparison independent of listing order.
                Assert.Equal(new[] { "DalveVel.SoftUpdate.exe", "DalveVel.SoftUpdate.exe.config", "DotNetZip.dll", "TerminalFramework.Toolkit.dll", "log4net.dll" },
                    Directory.GetFiles(tempPath).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
            }
            finally
            {
                // Restores TMPDIR, deletes the written files, then removes the folders they left
                // empty, other than the install directory.
                Environment.SetEnvironmentVariable("TMPDIR", oldTemp);
                created.ForEach(File.Delete);
                created.Select(Path.GetDirectoryName).Where(dir => dir != installDir && Directory.Exists(dir) && !Directory.EnumerateFileSystemEntries(dir).Any()).ToList().ForEach(Directory.Delete);
                Directory.Delete(work, true);
            }
        }
    }
}
