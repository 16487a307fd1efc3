/*
 * Handles a click on one day cell of the calendar. The cell's Tag holds its date, which goes up to
 * the owning calendar and then to that calendar's date picker, which closes its popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalvaTix.Enterprise.Library_30.Controls.XCalendar
{
    public partial class XCalendarDayItem : UserControl
    {
        /// <summary>
        /// The owning calendar must set this before any click, because the click handler calls
        /// through it and through its parent.
        /// </summary>
        public XCalendar ThisParent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public XCalendarDayItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择日期子项时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDayItem_Click(object sender, RoutedEventArgs e)
        {
            DateTime _selectedDateTime = Convert.ToDateTime(this.Tag);
            this.ThisParent.GotoSelectedDate(_selectedDateTime.Year, _selectedDateTime.Month, _selectedDateTime.Day);
            this.ThisParent.ThisParent.ChangeDateWithHiddenCalendar();
        }
    }
}
