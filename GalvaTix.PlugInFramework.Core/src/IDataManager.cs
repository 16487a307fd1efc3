using System.Windows.Threading;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 数据值管理所需的插件
    /// </summary>
    public interface IDataManager : IPlugIn
    {
        /// <summary>
        /// 宿主的Dispatcher
        /// </summary>
        Dispatcher Dispatcher { get; set; }
    }
}
