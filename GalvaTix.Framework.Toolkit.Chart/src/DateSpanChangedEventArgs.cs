/*
 * Event data that carries the start and end of a changed date span.
 */
using System;

namespace GalvaTix.Framework.Toolkit.Chart
{
    /// <summary>
    /// 日期区间变化事件参数。
    /// </summary>
    public class DateSpanChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are stored as given, with no ordering check, and the private setters keep
        /// them fixed afterwards.
        /// </summary>
        public DateSpanChangedEventArgs(DateTime startDateTime, DateTime endDateTime)
        {
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
        }

        /// <summary>
        /// 开始时间。
        /// </summary>
        public DateTime StartDateTime { get; private set; }

        /// <summary>
        /// 结束时间。
        /// </summary>
        public DateTime EndDateTime { get; private set; }
    }
}
