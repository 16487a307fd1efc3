/*
 * Records interaction services together with the name of the domain that registered them, in a
 * list guarded by its own lock. Instance prefers the container stored in the current domain's
 * data, so domains that receive it through domain data share one container.
 * GetInteractionServices<T> filters the list by type and wraps each match in CrossDomainData<T>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 交互服务容器：按注册所在的应用程序域记录服务。子域通过域数据取得默认域中的同一容器。
    /// </summary>
    public class InteractionServiceContainer : KeepAliveMarshalByRefObject
    {
        private static readonly InteractionServiceContainer _instance = new InteractionServiceContainer();

        /// <summary>
        /// A list rather than a dictionary: the same service may be added twice and is then
        /// returned twice; the domain name is stored but not used in lookups.
        /// </summary>
        private readonly List<KeyValuePair<String, IInteractionService>> _services = new List<KeyValuePair<String, IInteractionService>>();

        public static InteractionServiceContainer Instance
        {
            get
            {
                InteractionServiceContainer container = AppDomain.CurrentDomain.GetData(Resources.InteractionServiceContainer) as InteractionServiceContainer;
                return container ?? _instance;
            }
        }

        /// <summary>
        /// 注册服务
        /// </summary>
        /// <param name="domainName">服务所在应用程序域的名称</param>
        public void AddInteractionService(String domainName, IInteractionService service)
        {
            lock (_services)
            {
                // Nothing checks for duplicates or null services.
                _services.Add(new KeyValuePair<String, IInteractionService>(domainName, service));
            }
        }

        /// <summary>
        /// 获取实现T的全部服务，按注册顺序
        /// </summary>
        public IEnumerable<CrossDomainData<T>> GetInteractionServices<T>()
        {
            lock (_services)
            {
                // ToList runs inside the lock, so the filter finishes before another thread can
                // add; an empty list is returned when nothing implements T.
                return _services.Where(s => s.Value is T)
                    .Select(s => new CrossDomainData<T>((T)s.Value))
                    .ToList();
            }
        }
    }
}
