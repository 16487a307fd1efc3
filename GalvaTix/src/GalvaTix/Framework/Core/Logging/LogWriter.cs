/*
 * Appends error records as XML fragments to a log file under the program directory; the short
 * overload writes to FrameworkError.xml. Each record holds a timestamp plus optional message and
 * exception text, all escaped. The file becomes a series of Error elements with no single root
 * element. Any failure, including a null file argument, is swallowed, so logging never throws.
 */
using System;
using System.IO;
using System.Text;

namespace GalvaTix.Framework.Core.Logging
{
    /// <summary>
    /// 错误日志写入
    /// </summary>
    public static class LogWriter
    {
        /// <summary>
        /// 默认错误日志文件
        /// </summary>
        public const string DefaultLogFile = "Log\\ErrorLog\\FrameworkError.xml";

        private static readonly object syncRoot = new object();

        /// <summary>
        /// 写入默认错误日志
        /// </summary>
        public static void Write(Exception ex)
        {
            Write(ex, null, DefaultLogFile);
        }

        /// <summary>
        /// 写入指定日志文件(相对路径基于程序目录)，写入失败时忽略
        /// </summary>
        public static void Write(Exception ex, string message, string file)
        {
            try
            {
                // Backslashes become the platform separator so the Windows-style default path
                // works anywhere. A rooted file path makes Path.Combine ignore the base directory.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file.Replace('\\', Path.DirectorySeparatorChar));
                StringBuilder builder = new StringBuilder();
                // Records local time, including milliseconds.
                builder.AppendFormat("<Error Time=\"{0:yyyy-MM-dd HH:mm:ss.fff}\">", DateTime.Now).AppendLine();
                if (message != null)
                {
                    builder.Append("  <Message>").Append(System.Security.SecurityElement.Escape(message)).AppendLine("</Message>");
                }
                if (ex != null)
                {
                    builder.Append("  <Exception>").Append(System.Security.SecurityElement.Escape(ex.ToString())).AppendLine("</Exception>");
                }
                builder.AppendLine("</Error>");
                // Appends from threads in this process run one at a time, so records do not
                // interleave.
                lock (syncRoot)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, builder.ToString(), Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
