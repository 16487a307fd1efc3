/*
 * Describes one side of a quote: price, yield and quantity as nullable decimals, the settlement
 * method as a list of chars, and the other leg amounts and the settlement type as strings. No
 * property computes anything; each returns its private field. Values such as LegDirtyPrice are
 * therefore not derived here from LegPrice or LegAccruedInterestAmt.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    /// <summary>
    /// 报价详情
    /// </summary>
    [Serializable]
    public class QuoteDetail
    {
        /// <summary>
        /// The backing field offerPx sits behind LegPrice. Serializers that honour [Serializable]
        /// use the field name, so renaming either side needs care.
        /// </summary>
        private decimal? offerPx;
        /// <summary>
        /// 远端价
        /// </summary>
        public decimal? LegPrice
        {
            get { return offerPx; }
            set { offerPx = value; }
        }
        /// <summary>
        /// Null means no yield was given; HasValue tells that apart from an explicit zero.
        /// </summary>
        private decimal? yield;

        /// <summary>
        /// 远端收益率
        /// </summary>
        public decimal? Yield
        {
            get { return yield; }
            set { yield = value; }
        }
        private decimal? cOrderQty;
        
        /// <summary>
        /// 远端交易金额
        /// </summary>
        public decimal? LegOrderQty
        {
            get { return cOrderQty; }
            set { cOrderQty = value; }
        }
        private string leg111;
        /// <summary>
        /// 远端交割天数
        /// </summary>
        public string LegSettlType
        {
            get { return leg111; }
            set { leg111 = value; }
        }
        /// <summary>
        /// Not created by the class, so it is null until a list is assigned. The setter keeps the
        /// caller's list rather than a copy, so later changes to that list show through here.
        /// </summary>
        private List<char> sSDays;
        /// <summary>
        /// 交割类型
        /// </summary>
        public List<char> SettlementMethod
        {
            get { return sSDays; }
            set { sSDays = value; }
        }
        /// <summary>
        /// These leg amounts are strings, unlike the decimal fields above, so any arithmetic on
        /// them needs parsing by the caller.
        /// </summary>
        private string leg113;
        /// <summary>
        /// 远端现金价格
        /// </summary>
        public string LegTradeCashAmt
        {
            get { return leg113; }
            set { leg113 = value; }
        }
        private string leg114;
        /// <summary>
        /// 远端应计利息
        /// </summary>
        public string LegAccruedInterestAmt
        {
            get { return leg114; }
            set { leg114 = value; }
        }
        private string leg115;
        /// <summary>
        /// 远端全价
        /// </summary>
        public string LegDirtyPrice
        {
            get { return leg115; }
            set { leg115 = value; }
        }
        private string leg116;
        /// <summary>
        /// 远端应计利息总额
        /// </summary>
        public string LegAccruedInterestTotalAmt
        {
            get { return leg116; }
            set { leg116 = value; }
        }
        private string leg117;
        /// <summary>
        /// 交割金额
        /// </summary>
        public string LegSettlCurrAmt
        {
            get { return leg117; }
            set { leg117 = value; }
        }
        private string leg118;
        /// <summary>
        /// 最小成交量
        /// </summary>
        public string LegLeaveQty
        {
            get { return leg118; }
            set { leg118 = value; }
        }
    }
}
