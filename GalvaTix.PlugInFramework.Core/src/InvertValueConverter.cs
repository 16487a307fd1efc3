/*
 * Converter that logically negates a boolean, in both directions. With an inner converter set, the
 * inner result is negated. Without one, the raw value is negated.
 */
using System;
using System.Globalization;

namespace GalvaTix.PlugInFramework.Core
{
    public class InvertValueConverter:BridgeConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (this.Converter == null)
            {
                return GetNotBooleanResult(value);
            }

            // Chaining: the inner converter runs first, then its output is inverted. For example,
            // an inner result of true becomes false.
            return GetNotBooleanResult(this.Converter.Convert(value, targetType, parameter, culture));
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (this.Converter == null)
            {
                return  GetNotBooleanResult(value);
            }
            
            return GetNotBooleanResult(this.Converter.ConvertBack(value, targetType, parameter, culture));
        }

        /// <summary>
        /// Null maps to true and a bool maps to its negation. Any other type throws
        /// NotSupportedException. For example, "abc" throws, while null returns true.
        /// </summary>
        private bool GetNotBooleanResult(object result)
        {
            if (result == null)
                return true;
            if (result is bool)
                return !(bool)result;
            else if (result is Nullable<bool>)
            {
                Nullable<bool> nullable = (Nullable<bool>)result;
                if (!nullable.HasValue)
                    return true;
                return !nullable.Value;
            }
            throw new NotSupportedException(string.Format("{0} limit the value type must be bool or Nullable<bool>.",this.GetType()));
        }
    }
}
