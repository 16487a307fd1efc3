/*
 * Gathers the framework's message texts, domain data names, user setting keys and appSettings keys
 * as string constants in one place.
 */
namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 框架内部的提示文字、域数据名和配置键
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The {0} in these messages is a String.Format placeholder; for example, PlugInLoader
        /// fills PlugInNotFound with the plug-in's full name.
        /// </summary>
        public const string PlugInDirCannotBeNullOrEmpty = "The plug-in directory cannot be null or empty.";
        public const string DirectoryNotFound = "Directory {0} was not found.";
        public const string FileNotFound = "File {0} was not found.";
        public const string PlugInNotFound = "Plug-in {0} is not in the module catalog.";

        public const string VerifyIntegrality = "Verifying plug-in files...";
        public const string LoadModuleCatalog = "Loading modules...";
        public const string CreatePlugIns = "Creating plug-ins...";

        // 域数据名
        public const string Dispatcher = "Dispatcher";
        public const string IsLoaded = "IsLoaded";
        public const string Result = "Result";
        public const string DataCenter = "DataCenter";
        public const string DataDispatcher = "DataDispatcher";
        public const string InteractionServiceContainer = "InteractionServiceContainer";

        // 用户自定义设置键
        public const string CurrentSkinSettingKey = "CurrentSkinSettingKey";
        public const string CurrentLangSettingKey = "CurrentLangSettingKey";

        // appSettings键
        public const string SkinDirConfigKey = "SkinDirConfigKey";
        /// <summary>
        /// DefaultSkin and DefaultLang sit among the appSettings keys, so they name configuration
        /// entries rather than holding a skin or language value.
        /// </summary>
        public const string DefaultSkin = "DefaultSkin";
        public const string LangDirConfigKey = "LangDirConfigKey";
        public const string DefaultLang = "DefaultLang";
        /// <summary>
        /// Several of these constants hold a value that differs from the constant's name;
        /// SystemTemplateConfigKey, for example, is "SystemTemplateConfig". Search configuration
        /// files by the string value, not by the constant name.
        /// </summary>
        public const string SystemTemplateConfigKey = "SystemTemplateConfig";
        public const string PlugInDirConfigKey = "PlugInDir";
        public const string ModuleConfigFileConfigKey = "ModuleConfigFile";
        public const string ManifestFileConfigKey = "ManifestFile";
    }
}
