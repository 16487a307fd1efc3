/*
 * Extension methods that save and load custom settings per user, keyed by the login user ID held
 * in DataCenter.
 */
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件扩展功能
    /// </summary>
    public static class IPlugInExtensions
    {
        /// <summary>
        /// 保存用户自定义信息
        /// </summary>
        public static bool SaveCustomUserData(this object plugIn, string key, string value)
        {
            // The user ID comes from the DataCenter entry "LoginUserID", so each user gets
            // separate values.
            var userID = DataCenter.CreateInstance().GetData("LoginUserID").ToString();
            return CustomSettingFactory.GetCustomSettingObj().Save(userID, key, value);
        }

        /// <summary>
        /// 加载用户自定义信息
        /// </summary>
        public static string LoadCustomUserData(this object plugIn, string key)
        {
            // Reads with the same user ID, so values saved earlier are found.
            var userID = DataCenter.CreateInstance().GetData("LoginUserID").ToString();
            return CustomSettingFactory.GetCustomSettingObj().Load(userID, key);
        }
    }
}
