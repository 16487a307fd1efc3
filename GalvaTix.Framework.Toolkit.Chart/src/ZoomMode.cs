namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 缩放方式。
    /// </summary>
    public enum ZoomMode
    {
        /// <summary>
        /// 放大。
        /// </summary>
        ZoomIn,

        /// <summary>
        /// 缩小。
        /// </summary>
        ZoomOut
    }
}
