/*
 * Frames messages as a length head followed by a body. Encode builds the body (empty for a
 * heartbeat), writes its length into a 2- or 4-byte head and concatenates the two. Decode is given
 * the receive buffer and either consumes one whole frame and returns its message, or returns null
 * so the caller can wait for more bytes. When a frame is incomplete, Decode returns null with the
 * buffer position unchanged. Subclasses supply only EncodeBody and DecodeBody.
 */
using System.IO;
using GalvaTix.Framework.Core;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 长度头编解码器：每帧为长度字段(HeadLength位宽，按字节序)加消息体，长度只计消息体。
    /// 心跳<see cref="KernelHeartBeat"/>为消息体长度为0的帧。
    /// </summary>
    public abstract class HeadLengthCodec : ProtocolCodecAdapter
    {
        public HeadLengthCodec()
        {
            HeadLength = HeadLength.Int32;
        }

        /// <summary>
        /// 长度字段的位宽。
        /// </summary>
        public HeadLength HeadLength { get; set; }

        private int HeadSize
        {
            // Int16 gives 2 bytes; every other HeadLength value gives 4.
            get { return HeadLength == HeadLength.Int16 ? 2 : 4; }
        }

        /// <summary>
        /// 编码为带长度头的字节流。
        /// </summary>
        public override byte[] Encode(object message, string opType)
        {
            byte[] body = message is KernelHeartBeat ? new byte[0] : EncodeBody(message, opType);
            // With no service attached, the head is written little-endian.
            EndianMode endianMode = SocketService != null ? SocketService.EndianMode : EndianMode.LittleEndian;
            // Example: a 300-byte body with HeadLength.Int16 gives a 2-byte head and a 302-byte
            // frame.
            byte[] head = BytesConverter.ToBytes(body.Length, HeadSize, endianMode);
            byte[] result = new byte[head.Length + body.Length];
            head.CopyTo(result, 0);
            body.CopyTo(result, head.Length);
            return result;
        }

        /// <summary>
        /// 从缓冲区当前位置解出一帧；数据不足一帧时恢复位置并返回null。
        /// </summary>
        public override object Decode(ByteBuffer buffer)
        {
            // Remembered so that an incomplete frame can be rewound and read again once more data
            // arrives.
            long start = buffer.Position;
            if (buffer.Available < HeadSize)
            {
                // Nothing has been read yet, so no rewind is needed here.
                return null;
            }
            byte[] head = new byte[HeadSize];
            buffer.Read(head, 0, head.Length);
            // The head is read in the buffer's byte order, which must match the order the sender
            // used to write it.
            long length = BytesConverter.ToInt(head, head.Length, buffer.EndianMode);
            // Example: a head saying 100 with only 60 bytes available rewinds to start, so the
            // head is read again on the next call.
            if (length < 0 || buffer.Available < length)
            {
                buffer.Seek(start, SeekOrigin.Begin);
                return null;
            }
            if (length == 0)
            {
                // A zero-length body is a heartbeat; the shared singleton is returned and
                // DecodeBody is not called.
                return SingletonManager.GetInstance<KernelHeartBeat>();
            }
            byte[] body = new byte[length];
            buffer.Read(body, 0, body.Length);
            return DecodeBody(body);
        }

        /// <summary>
        /// 编码消息体(不含长度头)。
        /// </summary>
        protected abstract byte[] EncodeBody(object message, string opType);

        /// <summary>
        /// 解码消息体(不含长度头)。
        /// </summary>
        protected abstract object DecodeBody(byte[] buffer);
    }
}
