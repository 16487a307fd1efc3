/*
 * Keeps a lock-guarded list of subscriber delegates, held by strong reference and each paired with
 * a new token. Publish copies the delegates under the lock, then calls them outside it on the
 * caller's thread, in subscription order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalvaTix.Framework.Core.Events
{
    /// <summary>
    /// 事件基类：订阅者以强引用保存，按委托相等取消订阅
    /// </summary>
    public class CompositePresentationEvent<TPayload>
    {
        private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> subscriptions = new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

        /// <summary>
        /// 订阅
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            // The token is only handed back to the caller; Unsubscribe matches by delegate, not by
            // token.
            SubscriptionToken token = new SubscriptionToken();
            lock (subscriptions)
            {
                subscriptions.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
            }
            return token;
        }

        /// <summary>
        /// 取消订阅(与订阅时相等的委托)
        /// </summary>
        public void Unsubscribe(Action<TPayload> action)
        {
            lock (subscriptions)
            {
                // Only the first equal delegate is removed, so an action subscribed twice needs
                // two Unsubscribe calls.
                int index = subscriptions.FindIndex(s => s.Value == action);
                if (index >= 0)
                {
                    subscriptions.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// 发布(在发布者线程上依次调用订阅者)
        /// </summary>
        public void Publish(TPayload payload)
        {
            Action<TPayload>[] actions;
            lock (subscriptions)
            {
                // The snapshot lets handlers subscribe or unsubscribe during Publish without
                // changing the current round.
                actions = subscriptions.Select(s => s.Value).ToArray();
            }
            foreach (Action<TPayload> action in actions)
            {
                // An exception thrown by a handler propagates and skips the handlers after it.
                action(payload);
            }
        }
    }
}
