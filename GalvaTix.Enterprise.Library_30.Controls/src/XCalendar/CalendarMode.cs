/*
 * Calendar selection modes: day, month or year.
 */
namespace GalvaTix.Enterprise.Library_30.Controls.XCalendar
{
    /// <summary>
    /// 日历的选择模式：选日、选月、选年
    /// </summary>
    public enum CalendarMode
    {
        SELECT_DAY,
        SELECT_MONTH,
        SELECT_YEAY
    }
}
