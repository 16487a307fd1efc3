/*
 * Auto-initialized plug-in that adds two entries under an "Option" menu node. One opens the system
 * parameter window and the other opens a browser window for trader parameter settings. Init
 * registers both entries. Each registration looks up the single IMenuService and adds its menu
 * only when that service exists and is alive. Each call sends its own "Option" parent carrying one
 * child node.
 */
using System;
using System.Linq;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.Framework.Core;

namespace GalvaTix.DalveVel.PlugIns.Helper
{
    [FuncPlugIn(DisplayName = "系统配置", InitializationMode = InitializationMode.Auto)]
    public class SystemConfigFuncPlugIn : IFuncPlugIn
    {
        /// <summary>
        /// Holds the window last opened by SetSystemConfig; a new window replaces it on each menu
        /// use.
        /// </summary>
        private SystemConfigWindow systemConfigWindow;

        #region "IPlugIns Members"

        public string ID { get; set; }
        public PlugInInfo Info { get; set; }
        #endregion   

        #region "IFuncPlugIns"


        public void Init()
        {
            ResisterMenu();
            ResisterTradeParamSettingsMenu();
        }

        public void ResisterMenu()
        {
            // SingleOrDefault gives null when no menu service is registered and throws if more
            // than one is; the null case is filtered by the check below.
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
                     Name = "SystemConfig",
                     DisplayName = "ParameterCfg"
                 };
                // The menu command passes its parameter to SetSystemConfig, which ignores it.
                sys.Commands.Add(new BasicCommand<object>(this.SetSystemConfig));
                setting.Nodes.Add(sys);
                menuService.RealData.AddMenuItem(setting);
            }
        }

        /// <summary>
        /// 启动交易员参数配置
        /// </summary>
        public void ResisterTradeParamSettingsMenu()
        {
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
                    Name = "TradeParamSettings",
                    DisplayName = "TradeParamSettings"
                };
                sys.Commands.Add(new BasicCommand<object>(this.TradeParamSettings));
                setting.Nodes.Add(sys);
                menuService.RealData.AddMenuItem(setting);
            }
        }

        public void TradeParamSettings(object obj)
        {
            string BaseUrl = ConfigFactory.GetConfigManager().GetValue("BaseUrl");
            // Takes the logged-in credentials from DataCenter and passes them with BaseUrl to the
            // browser window, so this entry is meant for use after login.
            string userid = DataCenter.Instance.GetData("USERID").ToString();
            string password = DataCenter.Instance.GetData("PASSWORD").ToString();
            
            WebBrowserWindow webBrowser = new WebBrowserWindow(BaseUrl, userid, password);
            // Shown modeless, unlike the system configuration window, so the menu command returns
            // at once.
            webBrowser.Show();
        }
        public void SetSystemConfig(object obj)
        {
            //启动系统配置菜单
            bool serverIP = false;
            bool serverPort = false;
            bool baseUrl = false;
            // All three flags are false, so the server address and port rows stay hidden; the window is
            // kept in a field and shown modally.
            systemConfigWindow = new SystemConfigWindow(serverIP, serverIP, serverPort, serverPort, true, true, true, false, false, false, false, false, false);
            // The three true arguments after the four server flags show the tip-window count, tip
            // auto-close and auto-update rows; the last six arguments are false.
            systemConfigWindow.Topmost = true;
            systemConfigWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // Modal: the menu command returns only after the window is closed.
            systemConfigWindow.ShowDialog();
        }
        #endregion
    }
}
