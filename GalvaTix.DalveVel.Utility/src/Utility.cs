/*
 * Date helper that compares two yyyyMMdd strings.
 */
using System;
using System.Globalization;

namespace GalvaTix.DalveVel.Utility
{
    /// <summary>
    /// 通用工具方法
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 比较两个yyyyMMdd格式的日期，first不晚于second时返回true
        /// </summary>
        /// <param name="first">日期(yyyyMMdd)</param>
        /// <param name="second">日期(yyyyMMdd)</param>
        /// <returns>first小于或等于second时为true</returns>
        public static bool DateCompare(string first, string second)
        {
            // ParseExact throws FormatException for any other layout, such as one with dashes, and
            // ArgumentNullException for null; equal dates return true.
            DateTime firstDate = DateTime.ParseExact(first, "yyyyMMdd", CultureInfo.InvariantCulture);
            DateTime secondDate = DateTime.ParseExact(second, "yyyyMMdd", CultureInfo.InvariantCulture);
            // Both dates parse to midnight, so only the calendar day is compared.
            return firstDate <= secondDate;
        }
    }
}
