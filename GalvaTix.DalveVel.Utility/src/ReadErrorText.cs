/*
 * Looks up localized text for a server error code in an XML file beside the program, and falls
 * back to the server's own description.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GalvaTix.DalveVel.Utility
{
    /// <summary>
    /// 读取服务端异常代码对应的提示文本(ErrorText.xml，与程序同目录)
    /// </summary>
    public static class ReadErrorText
    {
        /// <summary>
        /// 错误文本文件名
        /// </summary>
        public const string ErrorTextFile = "ErrorText.xml";

        /// <summary>
        /// 取异常代码在指定语言下的文本；文件中没有该代码时返回服务端的描述
        /// </summary>
        /// <param name="language">当前语言(如zh-CN)</param>
        /// <param name="code">异常代码</param>
        /// <param name="serverDesc">服务端的异常描述</param>
        public static string GetError(string language, string code, string serverDesc)
        {
            // BaseDirectory is the program's folder, not the working directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ErrorTextFile);
            if (!File.Exists(path))
            {
                return serverDesc;
            }
            // The file is read on each call. Code must match exactly while Language ignores case,
            // so zh-cn matches zh-CN, and the first matching Error element wins.
            XElement error = XDocument.Load(path).Root.Elements("Error").FirstOrDefault(e =>
                (string)e.Attribute("Code") == code
                && string.Equals((string)e.Attribute("Language"), language, StringComparison.OrdinalIgnoreCase));
            return error == null ? serverDesc : error.Value;
        }
    }
}
