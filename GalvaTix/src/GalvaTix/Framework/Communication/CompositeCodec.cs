/*
 * Wraps a composite message, made of a flag byte followed by an optional main part and an optional
 * tail part, in the length-prefixed framing of HeadLengthCodec, with each part encoded by its own
 * IProtocolCodec. Encode checks the message and hands it to the base class; the overridden
 * EncodeBody reaches CompositeEncode. DecodeBody reads the flag first and then decodes only the
 * parts whose bits are set. Before either direction, a CheckCodec overload asserts that each
 * needed inner codec exists and gives it this codec's SocketService.
 */
namespace GalvaTix.Framework.Communication
{
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Text;

    public class CompositeCodec : HeadLengthCodec
    {
        /// <summary>
        /// 主消息编码类
        /// </summary>
        private IProtocolCodec codec;
        /// <summary>
        /// 尾部消息编码类
        /// </summary>
        private IProtocolCodec tailCodec;

        public IProtocolCodec Codec
        {
            get => codec;
            // Either codec may stay null, set here or through the constructors, until a message
            // actually has that part; the null check happens only at encode or decode time.
            set => codec = value;
        }

        public IProtocolCodec TailCodec
        {
            get => tailCodec;
            set => tailCodec = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeCodec"/> class.
        /// </summary>
        public CompositeCodec()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeCodec"/> class.
        /// </summary>
        /// <param name="codec">The codec.</param>
        public CompositeCodec(IProtocolCodec codec) : this(codec, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeCodec"/> class.
        /// </summary>
        /// <param name="codec">The codec.</param>
        /// <param name="tailCodec">The tail codec.</param>
        public CompositeCodec(IProtocolCodec codec, IProtocolCodec tailCodec)
        {
            // Passing null for tailCodec is allowed, as the one-argument constructor does; that
            // only fails later if a tail part is present.
            this.Codec = codec;
            this.TailCodec = tailCodec;
        }

        /// <summary>
        /// 将协议对象编码为字节流
        /// </summary>
        /// <param name="message">协议对象</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        public override byte[] Encode(object message, string opType)
        {
            Contract.Assert(message != null, string.Format("message is null in {0}.Encode.", GetType()));
            Contract.Assert((message is CompositeMessage || message is KernelHeartBeat), string.Format("CompositeCodec required message is instance of CompositeMessage, but {0}.", message));
            // The short-circuit lets a KernelHeartBeat through without the cast, and any
            // CompositeMessage must hold at least one part.
            Contract.Assert((message is KernelHeartBeat || !(message as CompositeMessage).IsEmpty), "CompositeCodec can not be empty.");

            return base.Encode(message, opType);
        }

        /// <summary>
        /// 将CompositeMessage对象编码为不带长度头部的字节流
        /// </summary>
        /// <param name="message">CompositeMessage对象</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        protected override byte[] EncodeBody(object message, string opType)
        {
            return this.CompositeEncode(message as CompositeMessage, opType);
        }

        /// <summary>
        /// 将已经去除头部长度字节流解码为对象
        /// </summary>
        /// <param name="buffer">已经去除头部长度的字节流</param>
        /// <returns>CompositeMessage类实例</returns>
        protected override object DecodeBody(byte[] buffer)
        {
            ByteBuffer bytebuffer = new ByteBuffer(buffer, base.Encoding);
            // The endian mode comes from the same SocketService that CompositeEncode uses, so both
            // sides read and write multi-byte values the same way.
            bytebuffer.EndianMode = base.SocketService.EndianMode;

            CompositeFlag flag;
            CompositeMessage result;

            try
            {
                // The body starts with the flag byte, so reading has to begin at position zero.
                bytebuffer.Seek(0L, SeekOrigin.Begin);
                flag = (CompositeFlag)bytebuffer.ReadByte();
                CheckCodec(flag);

                // Bit 1 marks a main part and bit 2 a tail part. For example, flag 3 decodes both,
                // flag 2 only the tail, and flag 0 returns an empty CompositeMessage.
                result = new CompositeMessage();
                //Main Message
                if ((byte)(((byte)flag) & 1) == 1)
                {
                    result.Message = this.Codec.Decode(bytebuffer);
                }

                //TAIL Message
                if ((byte)(((byte)flag) & 2) == 2)
                {
                    // The tail is decoded after the main part because both codecs read from the
                    // same buffer, and the main codec must first consume its bytes.
                    result.TailMessage =this.TailCodec.Decode(bytebuffer);
                }
                return result;
            }
            finally
            {
                // The buffer is disposed even when an inner Decode throws.
                if (bytebuffer != null)
                    bytebuffer.Dispose();
            }
        }

        /// <summary>
        /// 将CompositeMessage类实例编码为不带头部总长度字节流编码
        /// </summary> 
        /// <param name="message">CompositeMessage类实例</param>
        /// <param name="opType">操作类型，按照业务定义</param>
        /// <returns></returns>
        protected virtual byte[] CompositeEncode(CompositeMessage message, string opType)
        {
            // The encoder chooses parts by null checks, but the decoder trusts only the flag byte.
            // So message.Flag must have bit 1 set exactly when Message is non-null, and bit 2
            // exactly when TailMessage is non-null; otherwise the reader misparses the body.
            CheckCodec(message);

            ByteBuffer buffer = new ByteBuffer(base.Encoding);
            buffer.EndianMode = base.SocketService.EndianMode;

            try
            {
                // The flag byte is written before the parts, matching the order DecodeBody reads
                // them.
                buffer.Write((byte)(message.Flag));

                //Main Message
                if (message.Message != null)
                {
                    buffer.Append(this.Codec.Encode(message.Message, opType));
                }

                //TAIL Message
                if (message.TailMessage != null)
                {
                    buffer.Append(this.TailCodec.Encode(message.TailMessage, opType));
                }

                buffer.Seek(0L, SeekOrigin.Begin);
                // The buffer is rewound before its contents are copied out.
                return buffer.ToArray();
            }
            finally
            {
                if (buffer != null)
                    buffer.Dispose();
            }
        }

        /// <summary>
        /// 检查编码解码对象是否为空
        /// </summary>
        /// <param name="message">CompositeMessage实例</param>
        private void CheckCodec(CompositeMessage message)
        {
            // Used on encode, where the present parts are known from the message itself. It also
            // points the inner codec at this codec's SocketService so its endian mode matches.
            if (message.Message != null)
            {
                Contract.Assert(this.Codec != null, "Codec can not be null.");
                this.Codec.SocketService = base.SocketService;
            }
            if (message.TailMessage != null)
            {
                Contract.Assert(this.TailCodec != null, "TailCodec can not be null.");
                this.TailCodec.SocketService = base.SocketService;
            }
        }

        /// <summary>
        /// 检查编码解码对象是否为空
        /// </summary>
        /// <param name="flag">CompositeFlag实例</param>
        private void CheckCodec(CompositeFlag flag)
        {
            //Main Message
            if ((byte)(((byte)flag) & 1) == 1)
            {
                // Used on decode, where only the flag tells which inner codecs are needed.
                Contract.Assert(this.Codec != null, "Codec can not be null.");
                this.Codec.SocketService = base.SocketService;
            }
            //TAIL Massage
            if ((byte)(((byte)flag) & 2) == 2)
            {
                Contract.Assert(this.TailCodec != null, "TailCodec can not be null.");
                this.TailCodec.SocketService = base.SocketService;
            }
        }
    }
}
