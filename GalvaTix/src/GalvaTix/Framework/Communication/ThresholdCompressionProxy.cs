/*
 * Compresses data only when it is larger than Threshold bytes (1024 by default). It keeps the
 * compressed form only when that form is actually smaller; otherwise it returns the original bytes
 * marked as not compressed.
 */
using System;
using GalvaTix.Framework.Core;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 根据阀值决定是否压缩数据
    /// </summary>
    public class ThresholdCompressionProxy : CompressionProxy
    {
        /// <summary>
        /// 阀值(字节数)
        /// </summary>
        public int Threshold { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ThresholdCompressionProxy()
            : this(1024)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="threshold"></param>
        public ThresholdCompressionProxy(int threshold)
            : this(new CompressionProxy(), threshold)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="compression"></param>
        /// <param name="threshold"></param>
        public ThresholdCompressionProxy(ICompressionAlgorithm compression, int threshold)
            : base(compression)
        {
            Threshold = threshold;
        }

        /// <summary>
        /// 压缩字节数组
        /// </summary>
        /// <param name="buffer">源字节数组</param>
        /// <returns></returns>
        public override CompressionResult Compress(byte[] buffer)
        {
            // The test is strict: with the default threshold, a 1024-byte buffer is sent as is. A
            // 5000-byte buffer that compresses to 1800 bytes returns the compressed result, and
            // one that grows to 5100 bytes returns the original.
            if (buffer.Length > this.Threshold)
            {
                CompressionResult result = base.Compress(buffer);

                if (result.Buffer.Length < buffer.Length)
                {
                    return result;
                }
            }

            return new CompressionResult(false, buffer);
        }
    }
}
