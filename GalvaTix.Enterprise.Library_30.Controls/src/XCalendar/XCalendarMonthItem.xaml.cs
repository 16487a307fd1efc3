/*
 * Turns a click on a month cell into a month number and passes it to the owning calendar through
 * GotoSelectedMonth. The cell's Tag text is compared with both Chinese and English month names, so
 * cells labelled in either language work.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalvaTix.Enterprise.Library_30.Controls.XCalendar
{
    public partial class XCalendarMonthItem : UserControl
    {
        /// <summary>
        /// The owning calendar sets this, and the click handler reports the chosen month through
        /// it.
        /// </summary>
        public XCalendar ThisParent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public XCalendarMonthItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 单击月份时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMonthItem_Click(object sender, RoutedEventArgs e)
        {
            string temp= this.Tag.ToString();

            // Starts at 1, so any Tag that matches no case selects January, including a name in a
            // different case such as "sep".
            int intMonth=1;

            // Each case is an exact string comparison. For example, a Tag of "Sep" or "九月" gives
            // 9.
            switch (temp)
            {
                case "一月":
                case "Jan":
                    intMonth = 1;
                    break;
                case "二月":
                case "Feb":
                    intMonth = 2;
                    break;
                case "三月":
                case "Mar":
                    intMonth = 3;
                    break;
                case "四月":
                case "Apr":
                    intMonth = 4;
                    break;
                case "五月":
                case "May":
                    intMonth = 5;
                    break;
                case "六月":
                case "Jun":
                    intMonth = 6;
                    break;
                case "七月":
                case "Jul":
                    intMonth = 7;
                    break;
                case "八月":
                case "Aug":
                    intMonth = 8;
                    break;
                case "九月":
                case "Sep":
                    intMonth = 9;
                    break;
                case "十月":
                case "Oct":
                    intMonth = 10;
                    break;
                case "十一月":
                case "Nov":
                    intMonth = 11;
                    break;
                case "十二月":
                case "Dec":
                    intMonth = 12;
                    break;

            }

            // 反馈信息
            this.ThisParent.GotoSelectedMonth(intMonth);
        }


    }
}
