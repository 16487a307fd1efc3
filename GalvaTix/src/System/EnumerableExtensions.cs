/*
 * Extension helpers placed in the System namespace, so they apply wherever System is imported.
 * Foreach runs an action on each item, and IndexOf finds a list's first match by predicate.
 */
using System.Collections.Generic;

namespace System
{
    /// <summary>
    /// 集合扩展
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// 对每个元素执行操作
        /// </summary>
        public static void Foreach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// 第一个满足条件的元素的索引，无则返回-1
        /// </summary>
        public static int IndexOf<T>(this IList<T> source, Func<T, bool> predicate)
        {
            // Scans from index 0. For example, {3, 8, 8} with x => x > 5 returns 1, and an empty
            // list returns -1.
            for (int i = 0; i < source.Count; i++)
            {
                if (predicate(source[i]))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
