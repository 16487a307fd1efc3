namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 配置管理接口
    /// </summary>
    public interface IConfigManager
    {
        /// <summary>
        /// 读取配置值，不存在时返回null
        /// </summary>
        string GetValue(string key);

        /// <summary>
        /// 读取配置值，不存在时返回null
        /// </summary>
        string this[string key] { get; }
    }
}
