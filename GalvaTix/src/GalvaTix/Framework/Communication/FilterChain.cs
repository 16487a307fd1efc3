/*
 * A linked list of filters. Foreach walks it from head to tail and passes each node rather than
 * the filter, so the action can reach the nodes that follow.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 过滤器链。
    /// </summary>
    public class FilterChain : LinkedList<IFilter>
    {
        /// <summary>
        /// 从头至尾对每个节点执行操作。
        /// </summary>
        public void Foreach(Action<LinkedListNode<IFilter>> action)
        {
            for (LinkedListNode<IFilter> node = First; node != null; node = node.Next)
            {
                action(node);
            }
        }
    }
}
