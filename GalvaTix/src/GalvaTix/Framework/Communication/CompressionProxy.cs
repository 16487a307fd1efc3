/*
 * Hands compression and decompression to an ICompressionAlgorithm given at construction,
 * defaulting to a private GZip implementation. Both methods are virtual, so a subclass can change
 * either step.
 */
using System.IO;
using System.IO.Compression;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 压缩代理：把压缩交给内部算法，缺省为GZip。
    /// </summary>
    public class CompressionProxy : ICompressionAlgorithm
    {
        private readonly ICompressionAlgorithm compression;

        public CompressionProxy()
            : this(new GZipCompression())
        {
        }

        public CompressionProxy(ICompressionAlgorithm compression)
        {
            this.compression = compression;
        }

        public virtual CompressionResult Compress(byte[] buffer)
        {
            return compression.Compress(buffer);
        }

        public virtual byte[] Decompress(byte[] buffer)
        {
            return compression.Decompress(buffer);
        }

        private class GZipCompression : ICompressionAlgorithm
        {
            public CompressionResult Compress(byte[] buffer)
            {
                using (MemoryStream output = new MemoryStream())
                {
                    // The GZipStream is disposed before ToArray so that its final block and footer
                    // are written into output. MemoryStream.ToArray still works after the stream
                    // has been closed.
                    using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
                    {
                        gzip.Write(buffer, 0, buffer.Length);
                    }
                    return new CompressionResult(true, output.ToArray());
                }
            }

            public byte[] Decompress(byte[] buffer)
            {
                using (GZipStream gzip = new GZipStream(new MemoryStream(buffer), CompressionMode.Decompress))
                using (MemoryStream output = new MemoryStream())
                {
                    // CopyTo reads until the compressed data ends, so the whole decompressed
                    // content comes back in one array.
                    gzip.CopyTo(output);
                    return output.ToArray();
                }
            }
        }
    }
}
