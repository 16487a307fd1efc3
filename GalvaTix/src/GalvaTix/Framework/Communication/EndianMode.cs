namespace GalvaTix.Framework.Communication
{
    /// <summary>
    ///  表示多字节序。
    /// </summary>
    public enum EndianMode
    {
        /// <summary>
        /// 小端模式。
        /// </summary>
        LittleEndian,
        /// <summary>
        /// 大端模式。
        /// </summary>
        BigEndian
    }
}
