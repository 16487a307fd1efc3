using System.Configuration;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 配置工厂(读取app.config的appSettings)
    /// </summary>
    public static class ConfigFactory
    {
        private static readonly IConfigManager configManager = new AppSettingsConfigManager();

        /// <summary>
        /// 获取配置管理对象
        /// </summary>
        public static IConfigManager GetConfigManager()
        {
            return configManager;
        }

        private class AppSettingsConfigManager : IConfigManager
        {
            public string GetValue(string key)
            {
                // Read on every call so values written to appSettings and refreshed are seen.
                return ConfigurationManager.AppSettings[key];
            }

            public string this[string key]
            {
                get { return GetValue(key); }
            }
        }
    }
}
