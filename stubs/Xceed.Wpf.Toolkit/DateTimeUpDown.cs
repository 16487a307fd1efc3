// Stand-in for Xceed's DateTimeUpDown (Xceed.Wpf.Toolkit.dll, the Extended WPF Toolkit), a third-party WPF
// control library that no package registry serves. It holds only what the tree uses: a date-and-time box whose
// Value binds two-way, shown and typed as "yyyy-MM-dd HH:mm:ss".
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Input;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DateTimeUpDown : TextBox
    {
        /// <summary>
        /// The format is fixed here; Xceed's control chooses it through its Format and FormatString
        /// properties.
        /// </summary>
        private const string Format = "yyyy-MM-dd HH:mm:ss";

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimeUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (DateTimeUpDown)d;
            var value = (DateTime?)e.NewValue;
            box.Text = value.HasValue ? value.Value.ToString(Format, CultureInfo.InvariantCulture) : string.Empty;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            CommitText();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                CommitText();
            }
            base.OnKeyDown(e);
        }

        private void CommitText()
        {
            DateTime parsed;
            if (string.IsNullOrWhiteSpace(Text))
            {
                Value = null;
            }
            else if (DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
            {
                Value = parsed;
            }
            OnValueChanged(this, new DependencyPropertyChangedEventArgs(ValueProperty, null, Value));
        }
    }
}
