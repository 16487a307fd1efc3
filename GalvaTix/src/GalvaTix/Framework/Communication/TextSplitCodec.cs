/*
 * Turns strings into bytes with a separator appended, and reads bytes back into strings cut at a
 * separator. Encode uses GetEncodeSeparator, which subclasses may override, while Decode accepts
 * any entry of Separator. Decode leaves the buffer position unchanged and returns null until a
 * full separated piece is available, so the caller can retry once more bytes arrive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Text;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 分割文本解析器
    /// </summary>
    public class TextSplitCodec : ProtocolCodecAdapter
    {
        /// <summary>
        /// 分割符号集合，编码只采用第0个；解码时，符合任何一个都认为是结束
        /// </summary>
        public IList<string> Separator { get; private set; }

        /// <summary>
        /// 缺省使用UTF8编码
        /// </summary>
        /// <param name="separator"></param>
        public TextSplitCodec(params string[] separator) : this(Encoding.UTF8, separator)
        { }

        public TextSplitCodec(Encoding encoding, params string[] separator)
        {
            // At least one separator is required, because encoding reads the first one.
            Contract.Assert(separator != null && separator.Length > 0,
                string.Format("separator must be specified for {0}.", GetType()));
            Separator = new List<string>();
            ((List<string>) Separator).AddRange(separator);
            Encoding = encoding;
        }

        /// <summary>
        /// 使用Separator的第一个作为结束符进行编码
        /// </summary>
        public override byte[] Encode(object message, string opType)
        {
            Contract.Assert(message != null, string.Format("{0} requires encoding message is not null.", GetType()));
            Contract.Assert(message is string, string.Format("{0} requires encoding message is string, but the true type is {1}.", GetType(),
                message.GetType()));

            // For example, "hi" with the separator "\r\n" is encoded as the bytes of "hi\r\n".
            var data = (message as string) + GetEncodeSeparator();
            return Encoding.GetBytes(data);
        }

        protected virtual string GetEncodeSeparator()
        {
            return Separator[0];
        }

        /// <summary>
        /// 使用任何一个Separator都可以表示解码结束
        /// </summary>
        /// <returns></returns>
        public override object Decode(ByteBuffer buffer)
        {
            var start = buffer.Position;
            var sb = new StringBuilder();
            // A stateful decoder fed one byte at a time holds back a partial multibyte character
            // until its last byte arrives, so count may be zero.
            var decoder = Encoding.GetDecoder();
            var one = new byte[1];
            var chars = new char[Encoding.GetMaxCharCount(1)];
            while (buffer.Available > 0)
            {
                one[0] = (byte) buffer.ReadByte();
                var count = decoder.GetChars(one, 0, 1, chars, 0);
                sb.Append(chars, 0, count);
                var dataString = sb.ToString();
                // Checked after every byte, in list order, so the first separator the text ends
                // with is removed; for example, "ab\r\n" returns "ab".
                foreach (var sp in Separator)
                {
                    if (dataString.EndsWith(sp))
                    {
                        return dataString.Remove(dataString.Length - sp.Length);
                    }
                }
                   
            }

            // No separator was found yet, so the position is rewound and the same bytes are read
            // again on the next call.
            buffer.Position = start;
            return null;
        }
    }
}
