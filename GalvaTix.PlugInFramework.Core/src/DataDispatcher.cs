/*
 * Delivers published objects to callbacks registered for their exact runtime type. Instance
 * prefers the dispatcher kept in the current domain's data, so domains given it through domain
 * data publish and subscribe on one object. Subscriptions are keyed by typeof(T) and looked up by
 * data.GetType(), so a subscriber for a base class or an interface never receives objects of
 * derived types. UnSubscribe removes a token from every type's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 数据分发器：按数据的实际类型把数据交给订阅该类型的全部订阅者。子域通过域数据取得默认域中的分发器。
    /// </summary>
    class DataDispatcher : KeepAliveMarshalByRefObject, IDataDispatcher
    {
        /// <summary>
        /// Fallback when the domain data holds no dispatcher under Resources.DataDispatcher.
        /// </summary>
        private static readonly DataDispatcher _instance = new DataDispatcher();

        /// <summary>
        /// Exact type to ordered (token, callback) pairs; a list stays in the map even after all
        /// its entries are removed.
        /// </summary>
        private readonly Dictionary<Type, List<KeyValuePair<SubscriptionToken, Action<Object>>>> _subscriptions =
            new Dictionary<Type, List<KeyValuePair<SubscriptionToken, Action<Object>>>>();

        public static IDataDispatcher Instance
        {
            get
            {
                IDataDispatcher dispatcher = AppDomain.CurrentDomain.GetData(Resources.DataDispatcher) as IDataDispatcher;
                return dispatcher ?? _instance;
            }
        }

        public SubscriptionToken SubscribeData<T>(Action<T> action)
        {
            // Each call gets a new token, so subscribing the same action twice registers two
            // entries and both run on each publish.
            SubscriptionToken token = new SubscriptionToken();
            lock (_subscriptions)
            {
                List<KeyValuePair<SubscriptionToken, Action<Object>>> subscriptions;
                if (!_subscriptions.TryGetValue(typeof(T), out subscriptions))
                {
                    subscriptions = new List<KeyValuePair<SubscriptionToken, Action<Object>>>();
                    _subscriptions.Add(typeof(T), subscriptions);
                }
                // The cast back to T succeeds because lookup uses the exact runtime type, which
                // equals T.
                subscriptions.Add(new KeyValuePair<SubscriptionToken, Action<Object>>(token, data => action((T)data)));
            }
            return token;
        }

        public void UnSubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                foreach (List<KeyValuePair<SubscriptionToken, Action<Object>>> subscriptions in _subscriptions.Values)
                {
                    // A token that is not found removes nothing and raises no error.
                    subscriptions.RemoveAll(subscription => subscription.Key == token);
                }
            }
        }

        /// <summary>
        /// 在发布者线程上依次调用订阅者
        /// </summary>
        public void PublishData(Object data)
        {
            // The empty default makes a publish with no subscribers do nothing.
            Action<Object>[] actions = new Action<Object>[0];
            lock (_subscriptions)
            {
                List<KeyValuePair<SubscriptionToken, Action<Object>>> subscriptions;
                if (_subscriptions.TryGetValue(data.GetType(), out subscriptions))
                {
                    // Callbacks are copied under the lock and run outside it, so a callback may
                    // subscribe or unsubscribe, and such changes affect only later publishes; an
                    // exception from one callback stops the rest.
                    actions = subscriptions.Select(subscription => subscription.Value).ToArray();
                }
            }
            foreach (Action<Object> action in actions)
            {
                action(data);
            }
        }
    }
}
