using System.Collections.ObjectModel;

namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 图表数据序列基类。
    /// </summary>
    public abstract class ChartDataListBase<T> : Collection<T> where T : ChartDataModelBase
    {
    }
}
