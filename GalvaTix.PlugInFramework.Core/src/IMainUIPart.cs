using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 主界面部件插件接口。
    /// </summary>
    public interface IMainUIPart : IPlugIn
    {
        /// <summary>
        /// UI与之绑定的数据模型
        /// </summary>
        ViewModelBase ViewModel { get; set; }
    }
}
