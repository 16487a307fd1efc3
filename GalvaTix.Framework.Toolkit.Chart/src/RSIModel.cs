/*
 * Holds one RSI sample for the chart: a timestamp plus 6-, 12- and 24-period values. Each is a
 * plain get/set over its own field, with no validation. RSIList reads the three values when an
 * item is inserted, to widen its maximum.
 */
using System;

namespace GalvaTix.Framework.Toolkit.Chart {
    /// <summary>
    /// RSI 数据模型。
    /// </summary>
    public class RSIModel : ChartDataModelBase {
        #region 自有属性

        /// <summary>
        /// 日期和时间。
        /// </summary>
        public DateTime DateTime {
            get => _dateTime;
            set => _dateTime = value;
        }

        private DateTime _dateTime;

        /// <summary>
        /// 6日RSI数值。
        /// <para>如果指定RSI算法没有6日RSI数值，
        /// 就设置为null。</para>
        /// </summary>
        public Decimal? RSI6Value {
            get => _rsi6Value;
            set => _rsi6Value = value;
        }

        /// <summary>
        /// Nullable values let an algorithm omit a period, and RSIList skips nulls when it tracks
        /// its maximum.
        /// </summary>
        private Decimal? _rsi6Value;

        /// <summary>
        /// 12日RSI数值。
        /// <para>如果指定RSI算法没有12日RSI数值，
        /// 就设置为null。</para>
        /// </summary>
        public Decimal? RSI12Value {
            get => _rsi12Value;
            set => _rsi12Value = value;
        }

        private Decimal? _rsi12Value;

        /// <summary>
        /// 24日RSI数值。
        /// <para>如果指定RSI算法没有24日RSI数值，
        /// 就设置为null。</para>
        /// </summary>
        public Decimal? RSI24Value {
            get => _rsi24Value;
            set => _rsi24Value = value;
        }

        private Decimal? _rsi24Value;

        #endregion
    }
}
