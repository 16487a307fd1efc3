namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 菜单项的类型。
    /// </summary>
    public enum MenuNodeType
    {
        /// <summary>
        /// 正常的菜单项。
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 分隔符。
        /// </summary>
        Separator = 1,

        /// <summary>
        /// CheckBox。
        /// </summary>
        CheckBox = 2,
    }
}
