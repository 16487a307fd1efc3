namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件统一接口.
    /// </summary>
    public interface IPlugIn
    {
        /// <summary>
        /// 初始化插件
        /// </summary>
        void Init();

        /// <summary>
        /// 插件ID
        /// </summary>
        string ID { get; set; }

        /// <summary>
        /// 插件配置信息
        /// </summary>
        PlugInInfo Info { get; set; }
    }
}
