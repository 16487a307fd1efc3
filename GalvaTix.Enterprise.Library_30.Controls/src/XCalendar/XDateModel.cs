/*
 * Holds one date as dependency properties, so it can serve as a data-binding source: a DateTime, a
 * string form, and separate year, month and day integers. Within this class nothing keeps the five
 * values in step, so a caller that sets one must set the others itself.
 */
using System;
using System.Windows;

namespace GalvaTix.Enterprise.Library_30.Controls.XCalendar
{
    public class XDateModel:DependencyObject
    {
        public static readonly DependencyProperty XDateTimeProperty =
            DependencyProperty.Register("XDateTime", typeof(DateTime), typeof(XDateModel));

        public DateTime XDateTime
        {
            get { return (DateTime)GetValue(XDateTimeProperty); }
            set { SetValue(XDateTimeProperty, value); }
        }

        /// <summary>
        /// The string form is the only property registered with metadata, and it defaults to
        /// "2009-01-01". The others take their type defaults: DateTime.MinValue for XDateTime and 0
        /// for the integers.
        /// </summary>
        public static readonly DependencyProperty XDateTimeStringProperty =
            DependencyProperty.Register("XDateTimeString", typeof(string), typeof(XDateModel),new PropertyMetadata("2009-01-01"));

        public string XDateTimeString
        {
            get { return (string)GetValue(XDateTimeStringProperty); }
            set { SetValue(XDateTimeStringProperty, value); }
        }

        /// <summary>
        /// XYear, XMonth and XDay are plain integers with no range check, so values such as month
        /// 13 or day 0 are stored as given.
        /// </summary>
        public static readonly DependencyProperty XYearProperty =
            DependencyProperty.Register("XYear", typeof(int), typeof(XDateModel));

        public int XYear
        {
            get { return (int)GetValue(XYearProperty); }
            set { SetValue(XYearProperty, value); }
        }

        public static readonly DependencyProperty XMonthProperty =
            DependencyProperty.Register("XMonth", typeof(int), typeof(XDateModel));

        public int XMonth
        {
            get { return (int)GetValue(XMonthProperty); }
            set { SetValue(XMonthProperty, value); }
        }

        public static readonly DependencyProperty XDayProperty =
            DependencyProperty.Register("XDay", typeof(int), typeof(XDateModel));

        public int XDay
        {
            get { return (int)GetValue(XDayProperty); }
            set { SetValue(XDayProperty, value); }
        }
    }
}
