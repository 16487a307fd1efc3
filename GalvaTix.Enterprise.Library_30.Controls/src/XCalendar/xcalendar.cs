/*
 * A WPF calendar control that shows either a grid of day cells for one month or a grid of twelve
 * month cells, holding the current position in XYear, XMonth and XDay. Each navigation method
 * updates those fields, then calls SetDate, which redraws the header, highlights the month cell,
 * pushes the selected date to ThisParent and fills every day cell. On load, each month and day
 * cell gets a reference back to this control. The fields start at zero, so GotoSelectedDate or
 * GotoToday must run before the previous or next navigation methods, whose DateTime constructors
 * would otherwise throw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GalvaTix.Enterprise.Library_30.Controls.XCalendar
{
	public partial class XCalendar : UserControl
	{
		/// <summary>
		/// Year stepping in month mode stays within 1 to 9999, the range DateTime accepts.
		/// </summary>
		private static readonly int MAX_YEAR = 9999;
		private static readonly int MIN_YEAR = 1;

		private CalendarMode calendarMode = CalendarMode.SELECT_DAY;

		private bool IsAddMonth = false;

		public XDatePicker ThisParent = null;

		public string SelectedDateString = null;

		private int XYear = 0;
		private int XMonth = 0;
		private int XDay = 0;

		public XCalendar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Maps Sunday to 1 through Saturday to 7, the same as (int)date.DayOfWeek + 1, so that it
		/// can be compared with 1-based cell positions.
		/// </summary>
		private int GetDayOfWeekIndex(DateTime date)
		{
			int WeekIndex = 1;
			switch (date.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					WeekIndex = 1;
					break;
				case DayOfWeek.Monday:
					WeekIndex = 2;
					break;
				case DayOfWeek.Tuesday:
					WeekIndex = 3;
					break;
				case DayOfWeek.Wednesday:
					WeekIndex = 4;
					break;
				case DayOfWeek.Thursday:
					WeekIndex = 5;
					break;
				case DayOfWeek.Friday:
					WeekIndex = 6;
					break;
				case DayOfWeek.Saturday:
					WeekIndex = 7;
					break;
			}
			return WeekIndex;
		}

		/// <summary>
		/// The parameters drive the header and grids, while SelectedDateString and ThisParent are
		/// built from the fields; every caller here passes the fields, so both agree. Any exception
		/// ends the redraw silently partway through.
		/// </summary>
		private void SetDate(int year, int month,int day)
		{
			try
			{
				//Header
				if (calendarMode == CalendarMode.SELECT_DAY)
				{
					this.btnYearMonthHeader.Content = string.Format("{0} 年 {1} 月", year.ToString("0000"), month.ToString("00"));
				}
				else if (calendarMode == CalendarMode.SELECT_MONTH)
				{
					this.btnYearMonthHeader.Content = string.Format("{0} 年", year.ToString("0000"));
				}
				else if (calendarMode == CalendarMode.SELECT_YEAY)
				{
				}

				//MonthBody
				int MonthItem = 1;
				// Month cells are matched by order: the Nth XCalendarMonthItem child stands for
				// month N.
				foreach (UIElement element in this.gridMonthBody.Children)
				{
					if (element is XCalendarMonthItem)
					{
						(element as XCalendarMonthItem).bdrSelectedBackground.Visibility = Visibility.Hidden;
						if (MonthItem == month)
						{
							(element as XCalendarMonthItem).bdrSelectedBackground.Visibility = Visibility.Visible;
						}
						MonthItem = MonthItem + 1;
					}
				}

				XCalendar xCalendar = this;
				xCalendar.SelectedDateString = new DateTime(XYear, XMonth, XDay).ToString("yyyy-MM-dd");
				if (ThisParent != null)
				{
					ThisParent.xDateModel.XDateTimeString = SelectedDateString;
					// Combines the chosen date with the current hour, minute and second, dropping
					// milliseconds.
					ThisParent.xDateModel.XDateTime = new DateTime(XYear, XMonth, XDay, System.DateTime.Now.TimeOfDay.Hours, System.DateTime.Now.TimeOfDay.Minutes, System.DateTime.Now.TimeOfDay.Seconds);
					ThisParent.ChangeDateWithoutHiddenCalendar();
				}

				//Day
				int DaysInMonth = DateTime.DaysInMonth(year, month);

				int DayOfWeekIndex = GetDayOfWeekIndex(new DateTime(year, month, 1));

				foreach (UIElement element in this.gridDayBody.Children)
				{
					if (element is XCalendarDayItem)
					{
						(element as XCalendarDayItem).btnDayItem.Foreground = Brushes.LightGray;
					}
				}

				int DayItem = 1;
				int before = DayOfWeekIndex - 1;
				int after = 1;
				int plus = -7;
				foreach (UIElement element in this.gridDayBody.Children)
				{
					if (element is XCalendarDayItem)
					{
						XCalendarDayItem item = (XCalendarDayItem)element;
						// When the 1st is a Sunday, the whole first row shows the previous week,
						// e.g. offsets -7 through -1. After cell 7, DayOfWeekIndex becomes 8, so
						// the month starts on the second row.
						if (DayOfWeekIndex == 1 && DayItem < 8)
						{
							item.Tag = new DateTime(year, month, 1).AddDays(plus);
							item.btnDayItem.Content = new DateTime(year, month, 1).AddDays(plus).Day.ToString();
							item.btnDayItem.Foreground = Brushes.LightGray;
							plus = plus + 1;
							if (DayItem == 7)
							{
								DayOfWeekIndex = 8;
							}
							DayItem = DayItem + 1;
						}
						else
						{
							//Days before the first of the month in the first line
							if (DayItem < DayOfWeekIndex)
							{
								item.Tag = new DateTime(year, month, 1).AddDays(-before);
								item.btnDayItem.Content = new DateTime(year, month, 1).AddDays(-before).Day.ToString();
								item.btnDayItem.Foreground = Brushes.LightGray;
								before = before - 1;
							}

							//Days until the end of month
							else if (DayItem >= DayOfWeekIndex && DayItem < DaysInMonth + DayOfWeekIndex)
							{
								// Cell position minus the start index plus one gives the day
								// number: with index 4, cell 4 is day 1 and cell 33 is day 30.
								item.Tag = new DateTime(year, month, DayItem - DayOfWeekIndex + 1);
								item.btnDayItem.Content = (DayItem - DayOfWeekIndex + 1).ToString();
								item.btnDayItem.Foreground = Brushes.Black;
								// The cell for the selected day is drawn red, after it has been
								// set to black.
								if (DayItem == DayOfWeekIndex + day - 1)
								{
									(element as XCalendarDayItem).btnDayItem.Foreground = Brushes.Red;
								}
							}

							//Days after the end of month
							else if (DayItem >= DaysInMonth + DayOfWeekIndex)
							{
								// Trailing cells continue with days 1, 2, ... of the next month,
								// counted by after.
								item.Tag = new DateTime(year, month, DaysInMonth).AddDays(after);
								item.btnDayItem.Content = new DateTime(year, month, DaysInMonth).AddDays(after).Day.ToString();
								item.btnDayItem.Foreground = Brushes.LightGray;
								after = after + 1;
							}

							DayItem = DayItem + 1;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void GotoPreviousMonth()
		{
			IsAddMonth = false;
			if (calendarMode == CalendarMode.SELECT_DAY)
			{
				// The day resets to 1, so the red highlight lands on the 1st of the new month.
				DateTime date = new DateTime(XYear, XMonth, XDay).AddMonths(-1);
				XYear = date.Year;
				XMonth = date.Month;
				XDay = 1;
				SetDate(XYear, XMonth, XDay);
			}
			else if (calendarMode == CalendarMode.SELECT_MONTH)
			{
				// In month mode the arrows step a whole year, and stop at MIN_YEAR.
				DateTime date = new DateTime(XYear, XMonth, XDay);
				if (XYear > MIN_YEAR)
				{
					date = date.AddYears(-1);
					XYear = date.Year;
					XMonth = date.Month;
					XDay = 1;
					SetDate(XYear, XMonth, XDay);
				}
			}
		}

		private void GotoNextMonth()
		{
			IsAddMonth = true;
			if (calendarMode == CalendarMode.SELECT_DAY)
			{
				DateTime date = new DateTime(XYear, XMonth, XDay).AddMonths(1);
				XYear = date.Year;
				XMonth = date.Month;
				XDay = 1;
				SetDate(XYear, XMonth, XDay);
			}
			else if (calendarMode == CalendarMode.SELECT_MONTH)
			{
				DateTime date = new DateTime(XYear, XMonth, XDay);
				// Stops at MAX_YEAR so that AddYears stays within range.
				if (XYear < MAX_YEAR)
				{
					date = date.AddYears(1);
					XYear = date.Year;
					XMonth = date.Month;
					XDay = 1;
					SetDate(XYear, XMonth, XDay);
				}
			}
		}

		/// <summary>
		/// Unlike GotoSelectedDate, this leaves the mode and grid visibility unchanged.
		/// </summary>
		private void GotoToday()
		{
			DateTime date = System.DateTime.Now;
			XYear = date.Year;
			XMonth = date.Month;
			XDay = date.Day;
			SetDate(XYear, XMonth, XDay);
		}

		public void GotoSelectedDate(int year, int month, int day)
		{
			this.gridMonthBody.Visibility = Visibility.Hidden;
			this.gridDayBody.Visibility = Visibility.Visible;
			calendarMode = CalendarMode.SELECT_DAY;
			XYear = year;
			XMonth = month;
			XDay = day;
			SetDate(XYear, XMonth, XDay);
		}

		/// <summary>
		/// The year stays as it is and the day becomes 1. The redraw runs in day mode before the
		/// day grid is shown.
		/// </summary>
		public void GotoSelectedMonth(int month)
		{
			calendarMode = CalendarMode.SELECT_DAY;
			XMonth = month;
			XDay = 1;
			SetDate(XYear, XMonth, XDay);

			this.gridMonthBody.Visibility = Visibility.Hidden;
			this.gridDayBody.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// Gives every cell a reference to this control.
		/// </summary>
		private void ucXCalendar_Loaded(object sender, RoutedEventArgs e)
		{
			foreach (UIElement element in this.gridMonthBody.Children)
			{
				if (element is XCalendarMonthItem)
				{
					(element as XCalendarMonthItem).ThisParent = this;
				}
			}

			foreach (UIElement element in this.gridDayBody.Children)
			{
				if (element is XCalendarDayItem)
				{
					(element as XCalendarDayItem).ThisParent = this;
				}
			}
		}

		private void btnPreviousMonth_Click(object sender, RoutedEventArgs e)
		{
			GotoPreviousMonth();
		}

		private void btnNextMonth_Click(object sender, RoutedEventArgs e)
		{
			GotoNextMonth();
		}

		private void btnYearMonthHeader_Click(object sender, RoutedEventArgs e)
		{
			if (calendarMode == CalendarMode.SELECT_DAY)
			{
				calendarMode = CalendarMode.SELECT_MONTH;
				// The first six characters of "2024 年 05 月" are "2024 年", the same text that month
				// mode writes in SetDate.
				btnYearMonthHeader.Content = btnYearMonthHeader.Content.ToString().Substring(0, 6);
				this.gridMonthBody.Visibility = Visibility.Visible;
				this.gridDayBody.Visibility = Visibility.Hidden;
			}
			else if (calendarMode == CalendarMode.SELECT_MONTH)
			{
			}
			else if (calendarMode == CalendarMode.SELECT_YEAY)
			{
			}
		}

		/// <summary>
		/// Right-clicking the header jumps to today.
		/// </summary>
		private void btnYearMonthHeader_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			GotoToday();
		}
	}
}
