using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件操作接口.
    /// </summary>
    public interface IPlugInProcessor : IDisposable
    {
        /// <summary>
        /// 插件操作名称
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 加载插件前的预处理
        /// </summary>
        /// <returns>是否成功</returns>
        bool PreProcess(PlugInInfo info);

        /// <summary>
        /// 对插件的操作
        /// </summary>
        void Process(IPlugIn plugIn);
    }
}
