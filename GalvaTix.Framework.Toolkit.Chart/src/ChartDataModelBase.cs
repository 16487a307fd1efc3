namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 图表数据模型基类。
    /// </summary>
    public abstract class ChartDataModelBase
    {
    }
}
