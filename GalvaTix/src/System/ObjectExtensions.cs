namespace System
{
    /// <summary>
    /// object 扩展
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// 是否不为null
        /// </summary>
        public static bool NotNull(this object obj)
        {
            return obj != null;
        }

        /// <summary>
        /// 是否为null
        /// </summary>
        public static bool IsNull(this object obj)
        {
            return obj == null;
        }
    }
}
