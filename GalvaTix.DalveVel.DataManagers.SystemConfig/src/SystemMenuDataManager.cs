/*
 * Plugin entry that owns the system-menu view model. Init runs the base initialisation and then
 * builds a new SystemMenuViewModel, whose constructor reads every stored setting, so the settings
 * must be readable when Init runs; incoming data messages are ignored.
 */
using System.ComponentModel;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.DataManagers.SystemConfig.ViewModels;

namespace GalvaTix.DalveVel.DataManagers.SystemConfig
{
    /// <summary>
    /// 系统菜单插件
    /// </summary>
    [DataManagerPlugIn(DisplayName = "SystemMenuDataManager", InitializationMode = InitializationMode.Immediate)]
    public class SystemMenuDataManager : DataManagerPlugIn
    {
        private ViewModels.SystemMenuViewModel _systemConfigViewModel;

        public ViewModels.SystemMenuViewModel SystemMenuViewModel
        {
            get { return _systemConfigViewModel; }
            set { _systemConfigViewModel = value; }
        }

        public override void Init()
        {
            base.Init();
            SystemMenuViewModel = new ViewModels.SystemMenuViewModel();
        }
        /// <summary>
        /// Messages of any type are dropped here, so nothing reaches the view model through this
        /// path.
        /// </summary>
        protected override void DataUpdated<TMessage>(TMessage data)
        {

        }
    }
}
