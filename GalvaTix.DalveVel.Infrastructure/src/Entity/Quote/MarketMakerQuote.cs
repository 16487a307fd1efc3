/*
 * Holds one market-maker quote as plain mutable state with no logic: every property returns
 * exactly what was last assigned to its private field. Identifiers, times, sizes and status are
 * kept as strings with no parsing or format check. The two sides of the quote are separate
 * QuoteDetail objects, and the quoting party is a PartyInfo. MarketMakerQuoteResult wraps an
 * instance together with a success flag and a reason.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    /// <summary>
    /// Serializers that honour [Serializable] read and write the private fields, so renaming a
    /// backing field changes the serialized form even when the public property keeps its name.
    /// </summary>
    [Serializable]
    public class MarketMakerQuote
    {
        private string securityID;
        public string SecurityID
        {
            get { return securityID; }
            set { securityID = value; }
        }

        private string symbol;

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
        private string clOrdID;

        public string ClOrdID
        {
            get { return clOrdID; }
            set { clOrdID = value; }
        }
        /// <summary>
        /// A char, so when never assigned it reads as '\0' rather than null, and callers cannot
        /// tell an unset value from an explicit '\0'.
        /// </summary>
        private char quoteTransType;

        public char QuoteTransType
        {
            get { return quoteTransType; }
            set { quoteTransType = value; }
        }
        /// <summary>
        /// Both indicator flags default to false on a new instance.
        /// </summary>
        private bool anonymousIndicator;

        public bool AnonymousIndicator
        {
            get { return anonymousIndicator; }
            set { anonymousIndicator = value; }
        }
        private bool contingencyIndicator;

        public bool ContingencyIndicator
        {
            get { return contingencyIndicator; }
            set { contingencyIndicator = value; }
        }
        /// <summary>
        /// Kept as text; no numeric parsing or range check happens here, so non-numeric text is
        /// stored as given.
        /// </summary>
        private string maxFloor;

        /// <summary>
        /// 发布量
        /// </summary>
        public string MaxFloor
        {
            get { return maxFloor; }
            set { maxFloor = value; }
        }
        private string minTickSize;
        /// <summary>
        /// 最小价格档位
        /// </summary>
        public string MinTickSize
        {
            get { return minTickSize; }
            set { minTickSize = value; }
        }
        /// <summary>
        /// No date format is enforced; the string comes back unchanged, as with TransactTime.
        /// </summary>
        private string validUntilTime;
        /// <summary>
        /// 有效日期至
        /// </summary>
        public string ValidUntilTime
        {
            get { return validUntilTime; }
            set { validUntilTime = value; }
        }
        /// <summary>
        /// Null until assigned. The setter stores the reference itself, so assigning one
        /// QuoteDetail to both sides makes them the same object.
        /// </summary>
        private QuoteDetail buyQuoteDetail;
        /// <summary>
        /// 客户买入详情
        /// </summary>
        public QuoteDetail BuyQuoteDetail
        {
            get { return buyQuoteDetail; }
            set { buyQuoteDetail = value; }
        }
        private QuoteDetail sellQuoteDetail;
        /// <summary>
        /// 客户卖出详情
        /// </summary>
        public QuoteDetail SellQuoteDetail
        {
            get { return sellQuoteDetail; }
            set { sellQuoteDetail = value; }
        }
        private PartyInfo partyInfo;
        /// <summary>
        /// 报价方信息
        /// </summary>
        public PartyInfo PartyInfo
        {
            get { return partyInfo; }
            set { partyInfo = value; }
        }
        private string quoteId;
        /// <summary>
        /// 报价单号
        /// </summary>
        public string QuoteId
        {
            get { return quoteId; }
            set { quoteId = value; }
        }
        private string transactTime;
        /// <summary>
        /// 交易时间
        /// </summary>
        public string TransactTime
        {
            get { return transactTime; }
            set { transactTime = value; }
        }
        private string quoteStatus;
        /// <summary>
        /// 报价状态
        /// </summary>
        public string QuoteStatus
        {
            get { return quoteStatus; }
            set { quoteStatus = value; }
        }
    }
}
