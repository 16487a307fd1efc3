/*
 * Lets a decimal be turned into bytes in a chosen byte order by calling ToBytes on the value,
 * which delegates to BytesConverter.
 */
using GalvaTix.Framework.Communication;

namespace System
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// 转换为字节数组
        /// </summary>
        /// <param name="value"></param>
        /// <param name="endianMode">字节序方式</param>
        /// <returns></returns>
        public static byte[] ToBytes(this decimal value, EndianMode endianMode)
        {
            return BytesConverter.ToBytes(value, endianMode);
        }
    }
}
