namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 图表接口。
    /// </summary>
    public interface IChart
    {
        /// <summary>
        /// 图表标识。
        /// </summary>
        string ChartID { get; }

        /// <summary>
        /// 是否已授权。
        /// </summary>
        bool IsAuthorized { get; }

        /// <summary>
        /// 按新的日期区间绘制。
        /// </summary>
        void Draw(DateSpanChangedEventArgs e);

        /// <summary>
        /// 清空图表。
        /// </summary>
        void Clear();

        /// <summary>
        /// 焦点移到指定索引的元素。
        /// </summary>
        void Focus(int index);

        /// <summary>
        /// 取消焦点。
        /// </summary>
        void UnFocus();

        /// <summary>
        /// 缩放。
        /// </summary>
        void Zoom(ZoomMode zoomMode);

        /// <summary>
        /// 平移。
        /// </summary>
        void Move(MoveDirection moveDirection);
    }
}
