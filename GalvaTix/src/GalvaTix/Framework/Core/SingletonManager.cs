/*
 * Keeps one lazily created instance per type for the whole process. The first call for a type
 * builds it with the parameterless constructor and stores it, and every later call returns that
 * same object.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 单例管理器
    /// </summary>
    public static class SingletonManager
    {
        private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        /// <summary>
        /// 获取类型T的唯一实例
        /// </summary>
        public static T GetInstance<T>() where T : new()
        {
            // The lookup and the insert share one lock, so two threads asking for a new type at
            // once still get a single instance.
            lock (instances)
            {
                object instance;
                if (!instances.TryGetValue(typeof(T), out instance))
                {
                    instance = new T();
                    instances[typeof(T)] = instance;
                }
                return (T)instance;
            }
        }
    }
}
