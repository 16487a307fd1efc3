namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 具有键值的对象
    /// </summary>
    public interface IKeyable
    {
        /// <summary>
        /// 键值
        /// </summary>
        object Key { get; }
    }
}
