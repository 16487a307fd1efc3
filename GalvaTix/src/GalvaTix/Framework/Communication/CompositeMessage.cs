/*
 * Holds up to two message objects, a first and a tail, for exchange between services, and derives
 * a CompositeFlag bit set from which of them are non-null. Flag is computed on every read, so it
 * always matches the current Message and TailMessage values and can change after either property
 * is set.
 */
using System;
using GalvaTix.Framework.Core;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 表示服务之间通讯协议对象。
    /// </summary>
    [Serializable]
    public class CompositeMessage
    {
        /// <summary>
        /// 当前的实例对象。
        /// </summary>
        public CompositeMessage()
        { }

        /// <summary>
        /// 初始化<see cref="CompositeMessage"/>实例。
        /// </summary>
        /// <param name="message">第一条消息对象。</param>
        public CompositeMessage(object message):this(message,null)
        {    
        }

        /// <summary>
        /// 初始化<see cref="CompositeMessage"/>实例。
        /// </summary>
        /// <param name="message">第一条消息对象。</param>
        /// <param name="tailMessage">一个第二条消息，<see cref="object"/> 。</param>
        public CompositeMessage(object message,object tailMessage)
        {
            // The one-argument constructor passes null here, so a message built that way reports
            // Flag as First only.
            Message = message;
            TailMessage = tailMessage;
        }
      
        /// <summary>
        /// 获取或设置一个值，该值表示第一条消息对象。
        /// </summary>
        public object Message
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值，该值表示一条消息对象。
        /// </summary>
        public object TailMessage
        {
            get;
            set;
        }

        /// <summary>
        /// 获取该对象是否为空。
        /// </summary>
        public bool IsEmpty
        {
            // The default constructor leaves both properties null, so a newly created empty
            // instance reports true and Flag returns Empty.
            get { return this.Message == null && this.TailMessage == null; }
        }

        /// <summary>
        /// Worked cases: Message "a" and TailMessage 5 gives First|Second (3); Message null and
        /// TailMessage 5 gives Second (2); both null gives Empty (0). Compressed is never set by
        /// this getter.
        /// </summary>
        internal CompositeFlag Flag
        {
            get
            {
                // 都为空。
                if (IsEmpty)
                {
                    return CompositeFlag.Empty;
                }
                // 存在第一条消息。
                else if (Message != null)
                {
                    CompositeFlag flag = CompositeFlag.First;

                    // Second is added to First only when a first message exists; the tail-only
                    // case is handled by the final else branch.
                    if (TailMessage != null)
                    {
                        flag = flag | CompositeFlag.Second;
                    }

                    return flag;
                }
                // 只有第二条消息。
                else
                {
                    return CompositeFlag.Second;
                }
            }
        }
    }
}
