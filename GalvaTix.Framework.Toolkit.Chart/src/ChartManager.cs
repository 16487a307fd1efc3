/*
 * Keeps weak references to created charts, so the list itself never keeps a chart alive.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 图表管理器：登记已创建的图表(弱引用，不阻止图表被回收)。
    /// </summary>
    public static class ChartManager
    {
        private static readonly List<WeakReference> charts = new List<WeakReference>();

        /// <summary>
        /// 登记图表。
        /// </summary>
        public static void AddChart(ChartBase chart)
        {
            lock (charts)
            {
                // Dead references are removed on each add, so the list stays close to the number
                // of live charts.
                charts.RemoveAll(item => !item.IsAlive);
                charts.Add(new WeakReference(chart));
            }
        }
    }
}
