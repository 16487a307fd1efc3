namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// Style of a hosted child window frame.
    /// </summary>
    public enum MDIChildStyle
    {
        /// <summary>
        /// 正常样式。
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 不可关闭的。
        /// </summary>
        UnClosable = 1,

        /// <summary>
        /// 无窗体边框。
        /// </summary>
        None = 2,
    }
}
