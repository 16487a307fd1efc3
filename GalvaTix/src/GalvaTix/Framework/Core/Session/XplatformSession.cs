/*
 * Every instance shares one static dictionary, so CreateNewSession returns a new handle to the
 * same process-wide data rather than a separate store. All access is locked on that dictionary.
 */
using System.Collections.Generic;

namespace GalvaTix.Framework.Core.Session
{
    /// <summary>
    /// 进程内共享的会话数据
    /// </summary>
    public class XplatformSession
    {
        private static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        /// <summary>
        /// 创建会话
        /// </summary>
        public static XplatformSession CreateNewSession()
        {
            return new XplatformSession();
        }

        /// <summary>
        /// 读取键值，不存在时保存并返回默认值
        /// </summary>
        public object LoadOrCreate(string key, object defaultValue)
        {
            lock (store)
            {
                object value;
                if (!store.TryGetValue(key, out value))
                {
                    // A null default is stored too, so later calls return null rather than their
                    // own default.
                    value = defaultValue;
                    store[key] = value;
                }
                return value;
            }
        }

        /// <summary>
        /// 保存键值
        /// </summary>
        public bool Save(object value, string key)
        {
            lock (store)
            {
                store[key] = value;
                // Always returns true; an existing key is overwritten.
                return true;
            }
        }
    }
}
