/*
 * Auto-initialized plug-in that adds a "TraderConfig" entry under an "Option" menu node, but only
 * when a single live IMenuService is found. Choosing the entry opens a topmost, centered, modal
 * TraderConfigWindow after calling its InitTrader.
 */
using System;
using System.Linq;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;

namespace GalvaTix.DalveVel.PlugIns.Helper
{
    [FuncPlugIn(DisplayName = "本币交易员配置菜单", InitializationMode = InitializationMode.Auto)]
    public class TraderConfigFuncPlugIn : IFuncPlugIn
    {
        #region "IPlugIns Members"

        public string ID { get; set; }
        public PlugInInfo Info { get; set; }
        #endregion   

        #region "IFuncPlugIns"

        public void Init()
        {
            ResisterMenu();
        }

        public void ResisterMenu()
        {
            // SingleOrDefault gives null when no menu service exists and throws when several do;
            // null is filtered by the check below.
            CrossDomainData<IMenuService> menuService
                = InteractionServiceContainer.Instance.GetInteractionServices<IMenuService>().SingleOrDefault();

            if (menuService.NotNull() && menuService.IsAlive)
            {
                MenuNode setting = new MenuNode
                {
                    Name = "Option",
                    DisplayName = "Option"                
                };
                MenuNode sys = new MenuNode
                {
                    Name = "TraderConfig",
                    DisplayName = "TraderConfig"
                };
                // The command's parameter reaches SetTrader, which ignores it.
                sys.Commands.Add(new BasicCommand<object>(this.SetTrader));
                setting.Nodes.Add(sys);
                menuService.RealData.AddMenuItem(setting);
            }
        }

        public void SetTrader(object obj)
        {
            TraderConfigWindow win = new TraderConfigWindow();
            win.Topmost = true;
            win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // Called before ShowDialog because ShowDialog blocks until the window closes, so the
            // trader data must be loaded first.
            win.InitTrader();
            win.ShowDialog();
        }
        #endregion
    }
}
