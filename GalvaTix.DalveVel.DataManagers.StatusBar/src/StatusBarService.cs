/*
 * Exposes the status bar view model through IStatusBarService by looking up the
 * StatusBarDataManager for the current application domain and returning its StatusBarViewModel.
 */
using System;
using GalvaTix.DalveVel.DataManagers.StatusBar.Interfaces;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.Framework.Practices.MVVM;
namespace GalvaTix.DalveVel.DataManagers.StatusBar
{
    /// <summary>
    /// 状态栏的配置服务
    /// </summary>
    public class StatusBarService : Framework.Core.KeepAliveMarshalByRefObject, IStatusBarService
    {
        public ViewModelBase GetViewModel()
        {
            // Returns the live instance created in Init, so callers see every later change to it.
            return DataCenter.CreateInstance().GetDataManager<StatusBarDataManager>(AppDomain.CurrentDomain).StatusBarViewModel;
        }
    }
}
