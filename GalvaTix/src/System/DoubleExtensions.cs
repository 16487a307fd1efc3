using GalvaTix.Framework.Communication;

namespace System
{
    /// <summary>
    /// double 扩展
    /// </summary>
    public static class DoubleExtensions
    {
        /// <summary>
        /// DoubleToBytes
        /// </summary>
        /// <param name="value"></param>
        /// <param name="endianMode"></param>
        /// <returns></returns>
        public static byte[] ToBytes(this double value,EndianMode endianMode)
        {
            // Byte order follows the given endianMode, so both ends of a link must agree on it for
            // the value to read back the same.
            return BytesConverter.ToBytes(value, endianMode);
        }

        /// <summary>
        /// 转换为int
        /// </summary>
        public static int ToInt32(this double value)
        {
            return Convert.ToInt32(value);
        }
    }
}
