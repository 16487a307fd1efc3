/*
 * Computes the MD5 digest of a file's full contents by streaming it, opening the file read-only
 * while allowing other readers, and returns the 16 digest bytes.
 */
using System.IO;
using System.Security.Cryptography;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 文件扩展
    /// </summary>
    public static class FileExtensions
    {
        /// <summary>
        /// 计算文件的MD5摘要
        /// </summary>
        public static byte[] CalcMD5Bytes(string fileName)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return md5.ComputeHash(stream);
            }
        }
    }
}
