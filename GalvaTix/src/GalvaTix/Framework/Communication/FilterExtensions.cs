/*
 * Gives filter-chain nodes forwarding helpers that accept null. Calling one on a node invokes that
 * node's filter with the neighbouring node, and calling it on null does nothing, which is how the
 * chain ends. Opened, closed, received and exception events move toward the tail through Next.
 * Sent events move toward the head through Previous, which matches ChainDispatcher starting sends
 * at the last filter.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// Filter抽展类
    /// </summary>
    public static class FilterExtensions
    {
        public static void OnSessionOpened(this LinkedListNode<IFilter> node, IoSession session)
        {
            if (node != null)
            {
                node.Value.OnSessionOpened(node.Next, session);
            }
        }

        public static void OnSessionClosed(this LinkedListNode<IFilter> node, IoSession session)
        {
            if (node != null)
            {
                node.Value.OnSessionClosed(node.Next, session);
            }
        }

        public static void OnMessageReceived(this LinkedListNode<IFilter> node, object message, IoSession session)
        {
            if (node != null)
            {
                node.Value.OnMessageReceived(message, node.Next, session);
            }
        }

        public static void OnMessageSent(this LinkedListNode<IFilter> node, object message, IoSession session)
        {
            if (node != null)
            {
                node.Value.OnMessageSent(message, node.Previous, session);
            }
        }
        public static void OnExceptionCaught(this LinkedListNode<IFilter> node, Exception exception, IoSession session)
        {
            if (node != null)
            {
                node.Value.OnExceptionCaught(exception, node.Next, session);
            }
        }
    }
}
