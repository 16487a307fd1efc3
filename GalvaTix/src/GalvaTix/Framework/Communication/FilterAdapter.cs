/*
 * Base class for filters in a filter chain. Each event handler by default forwards the event to
 * the next node, so a subclass overrides only the events it handles. An override must forward the
 * event itself, by calling the base method or the node, to keep the event moving down the chain.
 * If it does not forward, the event stops at that filter. Dispose does nothing by default.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 过滤器适配器：各方法缺省把事件传给下一个过滤器。
    /// </summary>
    public abstract class FilterAdapter : IFilter
    {
        /// <summary>
        /// 过滤器名称。
        /// </summary>
        public string Name { get; set; }

        public virtual void OnSessionOpened(LinkedListNode<IFilter> nextFilter, IoSession session)
        {
            nextFilter.OnSessionOpened(session);
        }

        public virtual void OnSessionClosed(LinkedListNode<IFilter> nextFilter, IoSession session)
        {
            nextFilter.OnSessionClosed(session);
        }

        public virtual void OnMessageReceived(object message, LinkedListNode<IFilter> nextFilter, IoSession session)
        {
            nextFilter.OnMessageReceived(message, session);
        }

        public virtual void OnMessageSent(object message, LinkedListNode<IFilter> nextFilter, IoSession session)
        {
            nextFilter.OnMessageSent(message, session);
        }

        public virtual void OnExceptionCaught(Exception exception, LinkedListNode<IFilter> nextFilter, IoSession session)
        {
            nextFilter.OnExceptionCaught(exception, session);
        }

        public virtual void Dispose()
        {
        }
    }
}
