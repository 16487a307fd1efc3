namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 用户自定义设置接口
    /// </summary>
    public interface ICustomSetting
    {
        /// <summary>
        /// 保存用户的设置
        /// </summary>
        bool Save(string user, string key, string value);

        /// <summary>
        /// 读取用户的设置，不存在时返回null
        /// </summary>
        string Load(string user, string key);
    }
}
