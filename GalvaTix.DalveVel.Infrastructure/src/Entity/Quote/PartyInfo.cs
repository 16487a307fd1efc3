/*
 * Holds identifying and settlement details of a quoting party as eight string properties. Each one
 * passes straight through to its private field with no validation, and MarketMakerQuote.PartyInfo
 * holds one instance.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    /// <summary>
    /// [Serializable] ties the serialized form to the private field names, so rename those with
    /// care.
    /// </summary>
    [Serializable]
    public class PartyInfo
    {
        /// <summary>
        /// Null on a new instance, like every other field here; nothing forces an ID to be set
        /// before use.
        /// </summary>
        private string quotePartyId;
        /// <summary>
        /// 报价方ID
        /// </summary>
        public string QuotePartyId
        {
            get { return quotePartyId; }
            set { quotePartyId = value; }
        }

        private string quoteInstitutionName;
        /// <summary>
        /// 机构名称
        /// </summary>
        public string QuoteInstitutionName
        {
            get { return quoteInstitutionName; }
            set { quoteInstitutionName = value; }
        }
        private string quoteTraderId;
        /// <summary>
        /// 交易Id
        /// </summary>
        public string QuoteTraderId
        {
            get { return quoteTraderId; }
            set { quoteTraderId = value; }
        }
        /// <summary>
        /// The trader name is stored exactly as given, with no trimming.
        /// </summary>
        private string quoteTraderName;
        /// <summary>
        /// 交易人姓名
        /// </summary>
        public string QuoteTraderName
        {
            get { return quoteTraderName; }
            set { quoteTraderName = value; }
        }
        private string quoteSettlementBankName;
        /// <summary>
        /// 结算行名称
        /// </summary>
        public string QuoteSettlementBankName
        {
            get { return quoteSettlementBankName; }
            set { quoteSettlementBankName = value; }
        }
        /// <summary>
        /// Account numbers and codes are strings, so leading zeros and separators survive
        /// unchanged; nothing here checks their length or characters.
        /// </summary>
        private string quoteSettlementAccountNumber;
        /// <summary>
        /// 结算账户
        /// </summary>
        public string QuoteSettlementAccountNumber
        {
            get { return quoteSettlementAccountNumber; }
            set { quoteSettlementAccountNumber = value; }
        }
        private string quoteCustodianCode;
        /// <summary>
        /// 托管行行号
        /// </summary>
        public string QuoteCustodianCode
        {
            get { return quoteCustodianCode; }
            set { quoteCustodianCode = value; }
        }
        private string quoteCustodianAccountNumber;
        /// <summary>
        /// 托管账户
        /// </summary>
        public string QuoteCustodianAccountNumber
        {
            get { return quoteCustodianAccountNumber; }
            set { quoteCustodianAccountNumber = value; }
        }
    }
}
