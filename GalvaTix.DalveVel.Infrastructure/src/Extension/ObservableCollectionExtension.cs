/*
 * Sorts an ObservableCollection in place by a key and keeps the same instance, so anything bound
 * to it stays attached. OrderBy is stable, so items with equal keys keep their relative order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System;

namespace GalvaTix.DalveVel.Infrastructure.Extension
{
    /// <summary>
    ///ObservableCollection对象排序帮助类
    /// </summary>
    public static class ObservableCollectionExtension
    {
        /// <summary> 
        /// 集合排序静态扩展方法 
        /// </summary> 
        /// <typeparam name="TSource">集合元素类型</typeparam> 
        /// <typeparam name="TKey">排序属性类型</typeparam> 
        /// <param name="collection">集合对象自身</param> 
        /// <param name="keySelector">排序属性表达式</param> 
        public static void Sort<TSource, TKey>(this ObservableCollection<TSource> collection, Func<TSource, TKey> keySelector)
        {
            // 根据指定属性排序 
            var orderByResult = collection.OrderBy(keySelector).ToList();

            // 清空当前集合数据 
            collection.Clear();

            // 循环将排序后的数据重新添加到当前集合中 
            foreach (var item in orderByResult)
            {
                // The sorted items were copied into a list before Clear; a lazy OrderBy would
                // otherwise enumerate the emptied collection. Observers see one reset, then one
                // add per item.
                collection.Add(item);
            }
        }  
    }
}
