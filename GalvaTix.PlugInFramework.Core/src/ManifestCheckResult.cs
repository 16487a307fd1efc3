/*
 * Records, by file path, the kind of error found in a plug-in's files; an empty Errors means
 * nothing was recorded.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件完整性校验结果：缺失或不匹配的文件路径及其错误类型
    /// </summary>
    [Serializable]
    public class ManifestCheckResult
    {
        /// <summary>
        /// Keyed by path, so each path holds one error type; Add with an existing path throws.
        /// </summary>
        private Dictionary<String, ManifestCheckErrorType> _errors = new Dictionary<String, ManifestCheckErrorType>();
        public Dictionary<String, ManifestCheckErrorType> Errors
        {
            get { return _errors; }
        }
    }
}
