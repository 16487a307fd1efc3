/*
 * Carries the outcome of a compression attempt: the output bytes plus a flag telling whether they
 * were actually compressed, so the reader knows whether to decompress them.
 */
namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 压缩结果。
    /// </summary>
    public class CompressionResult
    {
        public CompressionResult(bool isCompressed, byte[] buffer)
        {
            IsCompressed = isCompressed;
            Buffer = buffer;
        }

        /// <summary>
        /// 是否已压缩。
        /// </summary>
        public bool IsCompressed { get; private set; }

        /// <summary>
        /// 结果字节数组。
        /// </summary>
        public byte[] Buffer { get; private set; }
    }
}
