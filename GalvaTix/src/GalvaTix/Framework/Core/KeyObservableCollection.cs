/*
 * An observable collection with a lookup by key that searches linearly and returns the first
 * non-null item whose Key equals the given key.
 */
using System.Collections.ObjectModel;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 可按键值查找元素的集合
    /// </summary>
    public class KeyObservableCollection<T> : ObservableCollection<T> where T : IKeyable
    {
        /// <summary>
        /// 按键值查找元素，无则返回默认值
        /// </summary>
        public T GetItem(object key)
        {
            foreach (T item in this)
            {
                if (item != null && Equals(item.Key, key))
                {
                    return item;
                }
            }
            // No match gives default(T), which is null for reference types.
            return default(T);
        }
    }
}
