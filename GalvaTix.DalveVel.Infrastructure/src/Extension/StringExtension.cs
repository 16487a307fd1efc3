/*
 * Extension methods that parse user-entered text. UnitToNumber expands a trailing K, M or B
 * multiplier into a plain number string, and ContainsUnit checks for that suffix. The Convert
 * methods turn text into nullable numbers or a zero default. Parsing and formatting use the
 * current culture.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Extension
{
    /// <summary>
    /// 字符串的扩写方法
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// 将用万，千，百万的单位加入的字符串转为纯数字字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UnitToNumber(this string str)
        {
            double a;
            // Only the last character is checked, in either case, and str must not be null. For
            // example, "1.5K" gives "1500", "2m" gives "2000000" and "3B" gives "3000000000",
            // while "abcK" or "100" come back unchanged.
            if (str.EndsWith("K") || str.EndsWith("k") || str.EndsWith("M") || str.EndsWith("m") || str.EndsWith("B") || str.EndsWith("b"))
            {
                // The text before the suffix must parse as a double, or the original string is
                // returned as is.
                if (double.TryParse(str.Substring(0, str.Length - 1), out a))
                {
                    var unit = str.Substring(str.Length - 1);
                    string value = "";
                    if (unit == "K" || unit == "k")
                    {
                        value = (a * 1000).ToString();
                    }
                    else if (unit == "M" || unit == "m")
                    {
                        value = (a * 1000000).ToString();
                    }
                    else if (unit == "B" || unit == "b")
                    {
                        value = (a * 1000000000).ToString();
                    }
                    return value;
                }
                else { return str; }
            }
            else
            {
                return str;
            }
        }
        /// <summary>
        /// 判断是否是将用万，千，百万的单位加入的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool ContainsUnit(this string str)
        {
            // Returns true for any text ending in one of the six letters, even when the rest is
            // not numeric, such as "OK".
            return (str.EndsWith("K") || str.EndsWith("k") || str.EndsWith("M") || str.EndsWith("m") || str.EndsWith("B") || str.EndsWith("b")) ? true : false;
        }

        public static int? ConvertToInt(this string str)
        {
            int a;
            // Null, empty or unparsable text such as "12.5" gives null rather than 0, and the
            // other nullable converters below behave the same way.
            if (!string.IsNullOrEmpty(str))
            {
                bool result = int.TryParse(str, out a);
                if (!result)
                {
                    return null;
                }
                return a;
            }

            return null;
        }
        public static double? ConvertToDouble(this string str)
        {
            double a;
            if (!string.IsNullOrEmpty(str))
            {
                bool result= double.TryParse(str, out a);
                if (!result)
                {
                    return null;
                }
                return a;
            }
         
            return null;
        }
        public static decimal? ConvertToDecimal(this string str)
        {
            decimal a;
            if (!string.IsNullOrEmpty(str))
            {
	           bool result=decimal.TryParse(str, out a);
                if(!result)
                {
                    return null;
                }
                return a;
            }
      
            return null;
        }

        public static decimal CustomeConvertToDecimal(this string str)
        {
            decimal result;

            // Unlike the nullable converters, this returns 0 for null, empty or unparsable text,
            // so a bad value cannot be told apart from a real zero.
            if (string.IsNullOrEmpty(str))
            {
                result = new decimal(0);
            }
            bool isNumber = decimal.TryParse(str, out result);
            if (!isNumber)
            {
                result = new decimal(0);
            }
            return result;
        }
    }
}
