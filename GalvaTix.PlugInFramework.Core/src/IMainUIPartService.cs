using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 获取主界面部件接口。
    /// </summary>
    public interface IMainUIPartService<TIMainUIPart> : IInteractionService where TIMainUIPart : IMainUIPart
    {
        /// <summary>
        /// 获取主界面部件的视图模型。
        /// </summary>
        ViewModelBase GetViewModel();
    }
}
