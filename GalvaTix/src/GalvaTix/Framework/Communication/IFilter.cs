using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 过滤器接口。
    /// </summary>
    public interface IFilter : IDisposable
    {
        /// <summary>
        /// 获取或设置一个值。该值表示过滤器在过滤器链中的位置。
        /// </summary>
        string Name
        {
            // Despite its type, the summary describes Name as the filter's position in the chain.
            get;
            set;
        }

        /// <summary>
        /// 创建新连接时，被调用。
        /// </summary>
        /// <param name="nextFilter">下一个要调用的过滤器。</param>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        void OnSessionOpened(LinkedListNode<IFilter> nextFilter, IoSession session);

        /// <summary>
        /// 连接关闭时，被调用。
        /// </summary>
        /// <param name="nextFilter">下一个要调用的过滤器。</param>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        void OnSessionClosed(LinkedListNode<IFilter> nextFilter, IoSession session);

        /// <summary>
        /// 接收到一条完整的消息时，被调用。
        /// </summary>
        /// <param name="message">接收到的消息。</param>
        /// <param name="nextFilter">下一个要调用的过滤器。</param>
        /// <param name="session">消息来源<see cref="IoSession"/>对象。</param>
        void OnMessageReceived(Object message, LinkedListNode<IFilter> nextFilter, IoSession session);

        /// <summary>
        /// 发送消息成功后，被调用。
        /// </summary>
        /// <param name="message">发送的消息。</param>
        /// <param name="nextFilter">下一个要调用的过滤器。</param>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        void OnMessageSent(Object message,LinkedListNode<IFilter> nextFilter, IoSession session);

        /// <summary>
        /// 处理异常时，被调用。
        /// </summary>
        /// <param name="exception">发送过程中出现的异常。</param>
        /// <param name="nextFilter">下一个要调用的过滤器。</param>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        void OnExceptionCaught(Exception exception ,LinkedListNode<IFilter> nextFilter, IoSession session);
    }
}
