/*
 * Base class for codecs. Encode and Decode stay abstract, while the class holds a text Encoding
 * (UTF-8 by default) for subclasses to use, a reference to the socket service using the codec, and
 * an empty Dispose.
 */
using System;
using System.Text;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 编解码器基类(缺省UTF8编码)。
    /// </summary>
    public abstract class ProtocolCodecAdapter : IProtocolCodec
    {
        private Encoding encoding = Encoding.UTF8;

        public abstract byte[] Encode(object message, string opType);

        public abstract object Decode(ByteBuffer buffer);

        /// <summary>
        /// 文本编码。
        /// </summary>
        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        /// <summary>
        /// 使用该编解码器的通讯服务。
        /// </summary>
        public ISocketService SocketService { get; set; }

        public virtual void Dispose()
        {
        }
    }
}
