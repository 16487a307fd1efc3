/*
 * Base for XAML value converters that can wrap another converter. The inner converter is held in
 * Converter and set as element content in markup. Subclasses supply both conversion directions and
 * decide how to combine their own logic with the inner converter's result.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// ContentProperty lets markup nest the inner converter directly inside this converter's
    /// element, without a property element.
    /// </summary>
    [DefaultProperty("Converter"), ContentProperty("Converter")]
    public abstract class BridgeConverter : IValueConverter
    {
        private IValueConverter _valueConverter;

        /// <summary>
        /// May stay null, so subclasses must handle the case where no inner converter is set.
        /// </summary>
        public IValueConverter Converter
        {
            get { return _valueConverter; }
            set { _valueConverter = value; }
        }

        #region IValueConverter 成员

        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);

        #endregion
    }
}
