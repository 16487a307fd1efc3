using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件完整性验证服务
    /// </summary>
    public interface IIntegralityService
    {
        /// <summary>
        /// 生成插件完整性校验清单
        /// </summary>
        /// <param name="srcDir">源插件文件夹路径</param>
        /// <param name="targetFilePath">插件完整性校验清单文件路径</param>
        /// <param name="excludeFilePath">需排除生成MD5值得相对于源插件文件夹路径的文件路径集合，如果路径中包含文件夹，也只取文件夹中的文件</param>
        /// <param name="excludeMD5FilePath">不生成MD5值的相对于源插件文件夹路径的文件路径集合</param>
        /// <returns>生成记录数</returns>
        int GenerateManifest(String srcDir, String targetFilePath, String[] excludeFilePath = null, params String[] excludeMD5FilePath);

        /// <summary>
        /// 检验插件，返回缺失或不匹配的文件路径
        /// </summary>
        /// <param name="manifestFilePath">校验清单文件路径</param>
        /// <returns>缺失或不匹配文件集合</returns>
        ManifestCheckResult CheckManifest(string manifestFilePath);
    }

    #region 相关枚举

    /// <summary>
    /// 校验错误类型
    /// </summary>
    public enum ManifestCheckErrorType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 文件不存在
        /// </summary>
        FileMiss,
        /// <summary>
        /// 文件MD5值不一致
        /// </summary>
        MD5CheckFail
    }

    #endregion
}
