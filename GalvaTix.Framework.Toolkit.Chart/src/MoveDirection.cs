namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 平移方向。
    /// </summary>
    public enum MoveDirection
    {
        /// <summary>
        /// 向左。
        /// </summary>
        Left,

        /// <summary>
        /// 向右。
        /// </summary>
        Right
    }
}
