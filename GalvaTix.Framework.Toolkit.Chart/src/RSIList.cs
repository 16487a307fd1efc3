/*
 * Keeps a running upper bound for the RSI values of its items, for scaling the chart. MaxValue
 * starts at 100 and MinValue at 0. Each insert can only raise MaxValue, and ClearItems restores
 * both defaults.
 */
using System;

namespace GalvaTix.Framework.Toolkit.Chart {
    /// <summary>
    /// RSI数据序列。
    /// </summary>
    public class RSIList : ChartDataListBase<RSIModel> {
        #region 自有字段

        /// <summary>
        /// 最大值。
        /// </summary>
        public Decimal? MaxValue;

        /// <summary>
        /// 最小值。
        /// </summary>
        public Decimal? MinValue;

        /// <summary>
        /// 最大值和最小值的差距。
        /// </summary>
        public Decimal MaxMinSpanValue;

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法。
        /// </summary>
        public RSIList() {
            this.MaxValue = 100;
            this.MinValue = 0;

            this.MaxMinSpanValue = 0;
        }

        #endregion

        #region 重载方法

        /// <summary>
        /// 添加图表元素。
        /// </summary>
        /// <param name="index">添加示引。</param>
        /// <param name="item">RSI元素。</param>
        protected override void InsertItem(Int32 index, RSIModel item) {
            base.InsertItem(index, item);

            // A null RSI value makes the lifted comparison false, so a missing period never
            // changes MaxValue. For example, with MaxValue at 100, inserting RSI6 120, RSI12 null
            // and RSI24 130 leaves MaxValue at 130.
            if (item.RSI6Value > MaxValue) {
                this.MaxValue = item.RSI6Value;
            }

            if (item.RSI12Value > MaxValue) {
                this.MaxValue = item.RSI12Value;
            }

            if (item.RSI24Value > MaxValue) {
                this.MaxValue = item.RSI24Value;
            }

            // MaxValue.Value cannot throw here because MaxValue only ever receives non-null
            // values. In the example above the span becomes 130 - 0 = 130.
            this.MaxMinSpanValue = Math.Abs(this.MaxValue.Value - this.MinValue.Value);
        }

        /// <summary>
        /// 清空图表元素集合。
        /// </summary>
        protected override void ClearItems() {
            base.ClearItems();

            this.MaxValue = 100;
            this.MinValue = 0;

            this.MaxMinSpanValue = 0;
        }

        #endregion
    }
}
