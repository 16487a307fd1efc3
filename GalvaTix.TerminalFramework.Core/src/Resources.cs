namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 终端框架内部的配置键
    /// </summary>
    internal static class Resources
    {
        // appSettings键：系统模板列表文件的路径
        public const string SystemTemplateConfigKey = "SystemTemplateConfig";
    }
}
