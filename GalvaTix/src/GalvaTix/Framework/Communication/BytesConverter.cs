/*
 * Converts integers, doubles and decimals to and from byte arrays in a chosen byte order. Every
 * conversion builds or reads a little-endian array, and Order reverses that array in place when
 * big-endian is asked for. Doubles travel as their 64-bit pattern, and decimals as the four ints
 * of decimal.GetBits.
 */
using System;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 按字节序在数值与字节数组之间转换。
    /// </summary>
    public static class BytesConverter
    {
        private static byte[] Order(byte[] littleEndian, EndianMode endianMode)
        {
            if (endianMode == EndianMode.BigEndian)
            {
                Array.Reverse(littleEndian);
            }
            return littleEndian;
        }

        private static byte[] Take(byte[] bytes, int width, EndianMode endianMode)
        {
            byte[] result = new byte[width];
            // bytes must hold at least width bytes or Array.Copy throws; any bytes past width are
            // ignored.
            Array.Copy(bytes, result, width);
            // Returned in little-endian order.
            return endianMode == EndianMode.BigEndian ? Order(result, EndianMode.BigEndian) : result;
        }

        /// <summary>
        /// 读前width个字节为有符号整数。
        /// </summary>
        public static long ToInt(byte[] bytes, int width, EndianMode endianMode)
        {
            byte[] little = Take(bytes, width, endianMode);
            long value = 0;
            // Builds the value from the most significant byte down, and the shift pair then
            // sign-extends it. Example: width 2 with little-endian bytes FE FF gives 0xFFFE and
            // shift 48, and (0xFFFE << 48) >> 48 is -2. With width 8 the shift is 0 and the value
            // is used as is.
            for (int i = width - 1; i >= 0; i--)
            {
                value = (value << 8) | little[i];
            }
            int shift = 64 - width * 8;
            return shift > 0 ? (value << shift) >> shift : value;
        }

        /// <summary>
        /// 把整数的低width个字节转为字节数组。
        /// </summary>
        public static byte[] ToBytes(long value, int width, EndianMode endianMode)
        {
            byte[] little = new byte[width];
            for (int i = 0; i < width; i++)
            {
                // Each byte is the value shifted right by whole bytes and cut to its low 8 bits,
                // so anything above width is dropped. Example: 0x12345 with width 2 gives 45 23
                // little-endian and 23 45 big-endian.
                little[i] = (byte)(value >> (i * 8));
            }
            return Order(little, endianMode);
        }

        /// <summary>
        /// 8字节转double。
        /// </summary>
        public static double ToDouble(byte[] bytes, EndianMode endianMode)
        {
            return BitConverter.Int64BitsToDouble(ToInt(bytes, 8, endianMode));
        }

        /// <summary>
        /// double转8字节。
        /// </summary>
        public static byte[] ToBytes(double value, EndianMode endianMode)
        {
            return ToBytes(BitConverter.DoubleToInt64Bits(value), 8, endianMode);
        }

        /// <summary>
        /// 16字节(decimal.GetBits的四个int)转decimal。
        /// </summary>
        public static decimal ToDecimal(byte[] bytes, EndianMode endianMode)
        {
            byte[] little = Take(bytes, 16, endianMode);
            int[] bits = new int[4];
            for (int i = 0; i < 4; i++)
            {
                bits[i] = BitConverter.ToInt32(little, i * 4);
            }
            return new decimal(bits);
        }

        /// <summary>
        /// decimal转16字节(decimal.GetBits的四个int)。
        /// </summary>
        public static byte[] ToBytes(decimal value, EndianMode endianMode)
        {
            int[] bits = decimal.GetBits(value);
            byte[] little = new byte[16];
            for (int i = 0; i < 4; i++)
            {
                // Each int is laid out little-endian first. Big-endian then reverses all 16 bytes,
                // so the flags int from GetBits comes first, which matches how ToDecimal reads
                // them back.
                ToBytes(bits[i], 4, EndianMode.LittleEndian).CopyTo(little, i * 4);
            }
            return Order(little, endianMode);
        }
    }
}
