/*
 * A process-wide singleton that lazily creates and caches one instance per event type, so every
 * caller asking for the same TEvent gets the same object.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Core.Events
{
    /// <summary>
    /// 事件聚合器：每种事件类型一个实例
    /// </summary>
    public class EventAggregator
    {
        private static readonly EventAggregator instance = new EventAggregator();

        private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static EventAggregator Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 获取事件实例
        /// </summary>
        public TEvent GetEvent<TEvent>() where TEvent : new()
        {
            // The lock makes concurrent first requests for the same type create only one instance
            // between them.
            lock (events)
            {
                object existing;
                if (!events.TryGetValue(typeof(TEvent), out existing))
                {
                    existing = new TEvent();
                    events[typeof(TEvent)] = existing;
                }
                return (TEvent)existing;
            }
        }
    }
}
