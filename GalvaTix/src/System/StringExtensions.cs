/*
 * String helpers in the System namespace: null-or-empty checks, plus Parse, which converts text to
 * T.
 */
namespace System
{
    /// <summary>
    /// string 扩展
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 是否为null或空字符串
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// 是否不为null且不为空字符串
        /// </summary>
        public static bool NotNullAndEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// 转换为指定类型(枚举按名称)，空字符串返回默认值
        /// </summary>
        public static T Parse<T>(this string value)
        {
            // Null and empty both give default(T): "".Parse<int?>() is null and "".Parse<int>() is
            // 0. Whitespace is not treated as empty.
            if (string.IsNullOrEmpty(value))
            {
                return default(T);
            }
            // Nullable targets parse as their underlying type, so "5".Parse<int?>() gives 5.
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                // Enum names match case-insensitively, and numeric text is accepted as well.
                return (T)Enum.Parse(type, value, true);
            }
            // Uses the invariant culture, so "1.5".Parse<double>() is 1.5 whatever the machine's
            // decimal separator.
            return (T)Convert.ChangeType(value, type, Globalization.CultureInfo.InvariantCulture);
        }
    }
}
