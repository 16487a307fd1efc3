using GalvaTix.Framework.Communication;

namespace System
{
    /// <summary>
    /// 定义字节数组扩展方法。
    /// </summary>
    public static class ByteExtensions
    {
        /// <summary>
        ///  将长度为 16 的字节数组转换为小数据类型 decimal 类型的数据，并提供用于指定数位的选项。
        /// </summary>
        /// <param name="bytes">字节数组。</param>
        /// <param name="endianMode">转换字节的方式。</param>
        /// <returns>与 bytes 相等的小数。</returns>
        public static decimal ToDecimal(this byte[] bytes,EndianMode endianMode)
        {
            // BytesConverter does the conversion; endianMode chooses how the 16 bytes are ordered.
            return BytesConverter.ToDecimal(bytes, endianMode);
        }

        /// <summary>
        /// 将长度为 8 的字节数组转换为小数据类型 double 类型的数据，并提供用于指定数位的选项。
        /// </summary>
        /// <param name="bytes">字节数组。</param>
        /// <param name="endianMode">转换字节的方式。</param>
        /// <returns>与 bytes 相等的浮点数。/// </returns>
        public static double ToDouble(this byte[] bytes, EndianMode endianMode)
        {
            return BytesConverter.ToDouble(bytes, endianMode);
        }
        /// <summary>
        /// 将指定的字节数组中开始于特定位置的四个字节转换为 4 字节有符号整型。
        /// </summary>
        /// <param name="bytes">字节数组。</param>
        /// <param name="endianMode">转换字节的方式。</param>
        /// <returns>一个 32 位有符号整数，由 bytes 中的四个字节组成。</returns>
        public static int ToInt32(this byte[] bytes, EndianMode endianMode)
        {
            // The result is cast down to int from BytesConverter.ToInt with a width of 4; the
            // values depend on that width.
            return (int)BytesConverter.ToInt(bytes, 4, endianMode);
        }

        /// <summary>
        /// 将指定的字节数组中开始于特定位置的 2 个字节转换为 4 字节有符号整型。
        /// </summary>
        /// <param name="bytes">字节数组。</param>
        /// <param name="endianMode">转换字节的方式。</param>
        /// <returns>一个 16 位有符号整数，由 bytes 中的 2 个字节组成。</returns>
        public static short ToInt16(this byte[] bytes, EndianMode endianMode)
        {
            // This reads 2 bytes and narrows the result to short, for example the bytes 0x01 0x00
            // in LittleEndian give 1.
            return (short)BytesConverter.ToInt(bytes, 2, endianMode);
        }
        /// <summary>
        /// 将指定的字节数组中开始于特定位置的八个字节转换为 64 位有符号整型。
        /// </summary>
        /// <param name="bytes">字节数组。</param>
        /// <param name="endianMode">转换字节的方式。</param>
        /// <returns>一个 64 位有符号整数，由 bytes 中的八个字节组成。</returns>
        public static long ToInt64(this byte[] bytes, EndianMode endianMode)
        {
            // A width of 8 returns the full result with no cast, so every value of long is kept.
            return BytesConverter.ToInt(bytes, 8, endianMode);
        }
    }
}
