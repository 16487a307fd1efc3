/*
 * Parses the updater's command line into four strings, each decoded from Base64 as UTF-8.
 */
using System;
using System.Text;

namespace GalvaTix.DalveVel.SoftUpdate
{
    /// <summary>
    /// 更新程序启动参数：UPDATE 临时目录 安装目录 语言 更新包下载地址，后四项均为UTF-8的Base64
    /// </summary>
    public class UpdateArguments
    {
        public string TempPath;

        public string InstallDir;

        public string Language;

        public string UpdateUrl;

        /// <summary>
        /// 解析启动参数，不是UPDATE启动时返回null
        /// </summary>
        public static UpdateArguments Parse(string[] args)
        {
            // Fewer than five arguments, or a first argument other than exactly UPDATE (the case
            // must match), gives null; arguments after the fifth are ignored.
            if (args.Length < 5 || args[0] != "UPDATE")
            {
                return null;
            }
            return new UpdateArguments
            {
                TempPath = Decode(args[1]),
                InstallDir = Decode(args[2]),
                Language = Decode(args[3]),
                UpdateUrl = Decode(args[4])
            };
        }

        private static string Decode(string value)
        {
            // Text that is not valid Base64 throws a FormatException out of Parse.
            return Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
    }
}
