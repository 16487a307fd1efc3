/*
 * Hands menu registration to plug-ins that implement IMenuProvider. Process looks up the
 * IMenuService among the interaction services and, when it exists and is alive, passes its
 * RealData to RegisterMenu. PreProcess accepts every plug-in.
 */
using System;
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;
using System.Linq;

namespace GalvaTix.TerminalFramework.Core {
    internal class MenuPlugInProcessor : KeepAliveMarshalByRefObject , IPlugInProcessor {

        private string _Name;
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        public MenuPlugInProcessor() {
            this.Name = "MenuPlugInProcessor";
        }

        public virtual bool PreProcess(PlugInInfo info) {
            return true;
        }

        public void Process(IPlugIn plugIn) {
            IMenuProvider plugInAsMenuProvider = plugIn as IMenuProvider;
            if (plugInAsMenuProvider.NotNull()) {
                // SingleOrDefault gives null when no IMenuService is registered and throws when
                // more than one is.
                var service = InteractionServiceContainer.Instance.GetInteractionServices<IMenuService>().SingleOrDefault();
                if (service.NotNull() && service.IsAlive) plugInAsMenuProvider.RegisterMenu(service.RealData);
            }
        }

        public void Dispose() {
        }
    }
}
