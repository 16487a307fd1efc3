/*
 * Contract for subscribing handlers to published data and removing them later by the token that
 * subscribing returns.
 */
using System;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.PlugInFramework.Core
{    
    /// <summary>
    /// 数据分发器.
    /// </summary>
    interface IDataDispatcher
    {
        SubscriptionToken SubscribeData<T>(Action<T> action);

        void UnSubscribe(Framework.Core.Events.SubscriptionToken token);

        void PublishData(Object data);
    }
}
