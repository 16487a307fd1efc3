namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 对IMainUIPart类型插件部分功能进行托管。
    /// </summary>
    public interface IMainUIPartHost<TIMainUIPart> where TIMainUIPart : IMainUIPart
    {
        /// <summary>
        /// 托管
        /// </summary>
        void Host(TIMainUIPart part);
    }
}
