using System.Diagnostics.Contracts;
namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 提供文本对象长度编解码器。
    /// </summary>
    public class TextLengthCodec : HeadLengthCodec
    {
        /// <summary>
        /// 将消息实体转发为编码字节缓单元。
        /// </summary>
        /// <param name="message">
        /// 需要被转换的对象。 <paramref name="message"/> 为字符串。
        /// </param>
        /// <param name="opType">
        /// 业务类型。
        /// </param>
        /// <returns>转换的字节数组。</returns>
        protected override byte[] EncodeBody(object message, string opType)
        {
            // 确保字符串不为空。
            Contract.Assert(message is string,
                string.Format("{0} requires encoding message is string, but the true type is {1}.", GetType(), message.GetType()));
            // The body is the raw bytes of the string in the codec's Encoding. The length header
            // is added by HeadLengthCodec, not here.
            return Encoding.GetBytes((message as string));
        }


        /// <summary>
        /// 转换指定的<see cref="System.Byte"/>为对象。
        /// </summary>
        /// <param name="buffer">先前已分析的数据缓冲区。</param>
        /// <returns>转换后的对象。返回<see cref="System.String"/>类型。</returns>
        protected override object DecodeBody(byte[] buffer)
        {
            // The whole buffer is decoded, so the base class must pass exactly one message body
            // with its header already removed.
            return Encoding.GetString(buffer, 0, buffer.Length);
        }
    }
}
