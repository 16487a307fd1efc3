/*
 * Shows a date in a text box and lets the user pick one from a calendar in a popup. Opening the
 * popup, or leaving the text box, parses the typed text and moves the embedded calendar to that
 * date. Before that, it registers this picker as the calendar's parent so the calendar's items can
 * call back. The two ChangeDate methods are those callbacks: each copies xDateModel.XDateTime into
 * SelectedDate and the text box, and one also closes the popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GalvaTix.Enterprise.Library_30.Controls.XCalendar
{
    public partial class XDatePicker : UserControl
    {
        public DateTime SelectedDate
        {
            get { return this._selectedDate; }
            set { this._selectedDate = value; }
        }
        /// <summary>
        /// Starts as the default DateTime. Loaded formats it into the text box unless SetDate or
        /// the property is set first.
        /// </summary>
        private DateTime _selectedDate = new DateTime();

        public string CustomMode
        {
            get { return this._customMode; }
            set { this._customMode = value; }
        }
        /// <summary>
        /// This is a standard DateTime format string used for all text written to the box.
        /// "yyyy-MM-dd" gives a four-digit year, a two-digit month and a two-digit day joined by
        /// hyphens.
        /// </summary>
        private string _customMode = "yyyy-MM-dd";

        /// <summary>
        /// This class only reads XDateTime from this model, in the ChangeDate methods, and never
        /// writes it.
        /// </summary>
        public XDateModel xDateModel = new XDateModel();

        /// <summary>
        /// 构造函数
        /// </summary>
        public XDatePicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 日历控件加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucXDatePicker_Loaded(object sender, RoutedEventArgs e)
        {
            SetDate(this.SelectedDate);
        }

        /// <summary>
        /// 设置选择过的日期
        /// </summary>
        /// <param name="datetime"></param>
        public void SetDate(DateTime datetime)
        {
            this.SelectedDate = datetime;
            this.txtSelectedDateTime.Text = this.SelectedDate.ToString(this.CustomMode);
        }

        private void CheckDate()
        {
        }

        /// <summary>
        /// 展开日历
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExpandCalendar_Click(object sender, RoutedEventArgs e)
        {
            DateTime tempDateTime;
            if (DateTime.TryParse(txtSelectedDateTime.Text, out tempDateTime))
            {
                tempDateTime = DateTime.Parse(txtSelectedDateTime.Text);
            }
            else
            {
                // If the text is empty or can't be parsed, the calendar opens on today, and the
                // box keeps the typed text.
                tempDateTime = DateTime.Now.Date;
            }
            // This is set before navigating so that a day click in the calendar can reach
            // ChangeDateWithHiddenCalendar through its parent chain.
            this.ucXCalendar.ThisParent = this;
            this.ucXCalendar.GotoSelectedDate(tempDateTime.Year, tempDateTime.Month, tempDateTime.Day);
            this.pupXCalendar.IsOpen = true;
        }

        /// <summary>
        /// 用户选择了日期，隐藏日期控件
        /// </summary>
        public void ChangeDateWithHiddenCalendar()
        {
            this.SelectedDate = xDateModel.XDateTime;
            txtSelectedDateTime.Text = xDateModel.XDateTime.ToString(this.CustomMode);
            this.pupXCalendar.IsOpen = false;
        }

        /// <summary>
        /// 用户改变了年份或月份，不隐藏日期控件
        /// </summary>
        public void ChangeDateWithoutHiddenCalendar()
        {
            this.SelectedDate = xDateModel.XDateTime;
            txtSelectedDateTime.Text = xDateModel.XDateTime.ToString(this.CustomMode);
        }

        /// <summary>
        /// 当文本框失去焦点时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSelectedDateTime_LostFocus(object sender, RoutedEventArgs e)
        {
            DateTime tempDateTime;
            if (DateTime.TryParse(txtSelectedDateTime.Text, out tempDateTime))
            {
                tempDateTime = DateTime.Parse(txtSelectedDateTime.Text);
            }
            else
            {
                tempDateTime = DateTime.Now.Date;
            }
            // Unlike the expand button, this only resyncs the calendar. SelectedDate stays
            // unchanged until SetDate or a ChangeDate method runs.
            this.ucXCalendar.ThisParent = this;
            this.ucXCalendar.GotoSelectedDate(tempDateTime.Year, tempDateTime.Month, tempDateTime.Day);
        }
    }
}
