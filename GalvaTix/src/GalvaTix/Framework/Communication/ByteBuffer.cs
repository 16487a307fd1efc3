/*
 * Memory stream used as a receive buffer. New bytes are appended at the end while reading
 * continues from the current position, and Truncate later drops the consumed bytes. Available
 * counts the bytes between the read position and the end. The buffer also stores an EndianMode and
 * a text encoding, UTF-8 unless another is given.
 */
using System.IO;
using System.Text;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 字节缓冲区：Append在末尾追加而不移动读位置，Truncate丢弃已读部分。
    /// </summary>
    public class ByteBuffer : MemoryStream
    {
        public ByteBuffer()
            : this(Encoding.UTF8)
        {
        }

        public ByteBuffer(Encoding encoding)
        {
            Encoding = encoding;
        }

        public ByteBuffer(byte[] buffer, Encoding encoding)
            : this(encoding)
        {
            base.Write(buffer, 0, buffer.Length);
            // Rewinds after copying in the initial bytes so that reading starts at the first one.
            Position = 0;
        }

        /// <summary>
        /// 多字节数值的字节序。
        /// </summary>
        public EndianMode EndianMode { get; set; }

        /// <summary>
        /// 字符编码。
        /// </summary>
        public Encoding Encoding { get; private set; }

        /// <summary>
        /// 未读字节数。
        /// </summary>
        public long Available
        {
            get { return Length - Position; }
        }

        /// <summary>
        /// 按字符编码读一个字符(数据不足一个字符时返回'\0')。
        /// </summary>
        public char ReadChar()
        {
            Decoder decoder = Encoding.GetDecoder();
            byte[] one = new byte[1];
            char[] chars = new char[2];
            int value;
            // Bytes go to the decoder one at a time until it yields a character, so a three-byte
            // UTF-8 character takes three passes. The bytes read stay consumed even when '\0' is
            // returned.
            while ((value = ReadByte()) >= 0)
            {
                one[0] = (byte)value;
                if (decoder.GetChars(one, 0, 1, chars, 0) > 0)
                {
                    return chars[0];
                }
            }
            return '\0';
        }

        /// <summary>
        /// 在当前位置写一个字节。
        /// </summary>
        public void Write(byte value)
        {
            // MemoryStream writes at the current position and overwrites existing bytes unless the
            // position is at the end; use Append to add bytes after unread data.
            WriteByte(value);
        }

        /// <summary>
        /// 在末尾追加字节，读位置不变。
        /// </summary>
        public void Append(byte[] bytes)
        {
            long position = Position;
            Seek(0, SeekOrigin.End);
            base.Write(bytes, 0, bytes.Length);
            Position = position;
        }

        /// <summary>
        /// 丢弃已读的字节，保留未读部分(如不完整的帧)，读位置归零。
        /// </summary>
        public void Truncate()
        {
            // Example: with Length 10 and Position 6, the four unread bytes are copied out and the
            // stream is cleared. They are then written back, leaving Length 4 and Position 0.
            byte[] rest = new byte[Available];
            Read(rest, 0, rest.Length);
            SetLength(0);
            base.Write(rest, 0, rest.Length);
            Position = 0;
        }
    }
}
