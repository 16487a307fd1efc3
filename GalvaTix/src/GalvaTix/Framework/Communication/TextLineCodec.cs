/*
 * A split codec fixed to the CRLF separator for both decoding and encoding, using UTF-8 unless an
 * encoding is given.
 */
using System.Text;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 文本行编解码器
    /// </summary>
    public class TextLineCodec : TextSplitCodec
    {
        public const string NewLine = "\r\n";
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public TextLineCodec() : base(NewLine)
        {
        }

        public TextLineCodec(Encoding encoding)
            : base(encoding, NewLine)
        {
        }

        /// <summary>
        /// Returns the constant directly instead of Separator[0].
        /// </summary>
        protected override string GetEncodeSeparator()
        {
            return NewLine;
        }
    }
}
