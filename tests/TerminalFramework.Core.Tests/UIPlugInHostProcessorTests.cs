/*
 * Runs the framework's UIPlugInHostProcessor, created by reflection from its type name, over two
 * super hosts and one plain host. Each host registers with a UIPlugInHostService that is stored
 * under the current AppDomain's friendly name. The asserts pin down the behaviour. A super host's
 * ID is replaced, and both super hosts get the same new ID. The plain host keeps its ID and gets
 * InitTemplate once. The service looks hosts up by ID and reports the most recently processed
 * super host.
 */
using System;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;
using Xunit;

namespace TerminalFramework.Core.Tests
{
    public class UIPlugInHostProcessorTests
    {
        [Fact]
        public void SuperHostGetsTheUsersStoredIDWhileOtherHostsKeepTheirOwn()
        {
            // Puts a login user ID, unique per run, in the process-wide DataCenter before any host
            // is processed.
            DataCenter.Instance.SetData("LoginUserID", "user" + Guid.NewGuid().ToString("N"));
            var service = new UIPlugInHostService();
            InteractionServiceContainer.Instance.AddInteractionService(AppDomain.CurrentDomain.FriendlyName, service);
            // The bootstrapper's own processor, as the framework hands it each plug-in it builds.
            var processor = (IPlugInProcessor)Activator.CreateInstance(typeof(UIPlugInHostService).Assembly.GetType("GalvaTix.TerminalFramework.Core.UIPlugInHostProcessor"));

            var firstSuper = new SuperHost { ID = "framework-1" };
            var host = new Host { ID = "plain" };
            processor.Process(firstSuper);
            processor.Process(host);
            var nextSuper = new SuperHost { ID = "framework-2" };
            // Processing a second super host after a plain one shows that the replacement ID stays
            // stable across calls.
            processor.Process(nextSuper);

            Assert.NotEqual("framework-1", firstSuper.ID);
            Assert.Equal(firstSuper.ID, nextSuper.ID);
            Assert.Equal("plain", host.ID);
            Assert.False(host.IsSuperHost);
            Assert.True(nextSuper.IsSuperHost);
            Assert.Same(host, service.GetHost("plain"));
            // The later super host replaces the first one as the service's super host.
            Assert.Same(nextSuper, service.GetSuperHost());
            Assert.Same(nextSuper, service.GetHost(nextSuper.ID));
            // The count shows the processor runs InitTemplate exactly once for each plain host.
            Assert.Equal(1, host.InitTemplateCount);
        }

        /// <summary>
        /// A stub host that does nothing except count InitTemplate calls and hold the properties
        /// the processor sets.
        /// </summary>
        private class Host : IUIPlugInHost
        {
            public int InitTemplateCount;
            public string ID { get; set; }
            public PlugInInfo Info { get; set; }
            public AppDomain PlugInDomain { get { return AppDomain.CurrentDomain; } }
            public string RelaTempalteManagerID { get; set; }
            public bool IsSuperHost { get; set; }
            public void Init() { }
            public void InitTemplate() { InitTemplateCount++; }
            public void ActiveTemplate(string templateID) { }
            public void LoadTempate(TemplateModel template) { }
            public void RemoveTemplate(string templateID) { }
            public void LoadUIPlugIn(string templateID, PlugInInfoModel info) { }
            public void RemoveUIPlugIn(string templateID, string plugInID) { }
        }

        /// <summary>
        /// Implementing ISuperUIPlugInHost is what sets this stub apart as a super host.
        /// </summary>
        private class SuperHost : Host, ISuperUIPlugInHost
        {
            public ViewModelBase ViewModel { get; set; }
            public ISystemTemplateManager SystemTempalteManager { get; set; }
            public void SaveOrder() { }
        }
    }
}
