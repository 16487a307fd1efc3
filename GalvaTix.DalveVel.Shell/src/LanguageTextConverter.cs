/*
 * Shows the string resource found for a bound key, or else the key itself.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GalvaTix.DalveVel.Shell
{
    /// <summary>
    /// 菜单显示名是语言字典的键时（如Option）显示字典中的文字，否则原样显示
    /// </summary>
    public class LanguageTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // TryFindResource gives null when no resource matches, and the as-string cast gives
            // null for a non-string resource; in both cases the original value is returned.
            return value == null ? null : Application.Current.TryFindResource(value) as string ?? value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
