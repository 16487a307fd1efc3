namespace GalvaTix.Framework.Communication
{
    /// <summary>
    ///  表示长度字段的字节位数。
    /// </summary>
    public enum HeadLength
    {
         /// <summary>
        /// 表示属性 <see cref="System.Int16"/> 的长度。
        /// </summary>
        Int16 = 0
        ,/// <summary>
        /// 表示属性 <see cref="System.Int32"/> 的长度。
        /// </summary>
        Int32

    }
}
