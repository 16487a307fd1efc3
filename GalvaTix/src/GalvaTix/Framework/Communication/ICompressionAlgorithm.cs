namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 压缩算法接口。
    /// </summary>
    public interface ICompressionAlgorithm
    {
        /// <summary>
        /// 压缩字节数组。
        /// </summary>
        CompressionResult Compress(byte[] buffer);

        /// <summary>
        /// 解压字节数组。
        /// </summary>
        byte[] Decompress(byte[] buffer);
    }
}
