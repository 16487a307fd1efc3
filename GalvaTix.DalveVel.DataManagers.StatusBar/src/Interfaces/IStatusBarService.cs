using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.DataManagers.StatusBar.Interfaces
{
    /// <summary>
    /// 状态栏的跨域交互服务：宿主通过它取得状态栏的ViewModel
    /// </summary>
    public interface IStatusBarService : IInteractionService
    {
        /// <summary>
        /// 当前AppDomain的状态栏ViewModel
        /// </summary>
        ViewModelBase GetViewModel();
    }
}
