/*
 * Codec contract: encode a message with an operation type into bytes, decode from a ByteBuffer,
 * and keep a text encoding and the owning socket service.
 */
using System;
using System.Text;

namespace GalvaTix.Framework.Communication
{
    public interface IProtocolCodec : IDisposable
    {
        byte[] Encode(Object message, string opType);
        object Decode(ByteBuffer buffer);

        System.Text.Encoding Encoding
        {
            get;
            set;
        }
        ISocketService SocketService
        {
            get;
            set;
        }
    }
}
