/*
 * Holds a credit check response. It carries the counterparty's used and remaining amounts, a
 * counterparty limit, overall used, pre-trade and remaining totals, a trader limit, the two
 * controlling currencies, a receive time and an error code. Each property is a plain get and set
 * over a private field. Every amount is kept as a string, so no totals are computed or
 * cross-checked here. RECTIME is the only DateTime and reads as DateTime.MinValue when unset.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 现货外汇市场前端额度检查响应-RCreditCheck
    /// </summary>
    [Serializable]
    public class FMTS_10022
    {
        /// <summary>
        /// 请求ID
        /// </summary>		
        private string _reqid;
        public string REQID
        {
            get { return _reqid; }
            set { _reqid = value; }
        }
        /// <summary>
        /// 对于本方的已占用额度
        /// </summary>		
        private string _counterpartytrades;
        /// <summary>
        /// The amounts are text and must be parsed before any comparison, since as strings "95000"
        /// orders after "100000".
        /// </summary>
        public string COUNTERPARTYTRADES
        {
            get { return _counterpartytrades; }
            set { _counterpartytrades = value; }
        }
        /// <summary>
        /// 所有包含预交易对于本方的已占用额度
        /// </summary>		
        private string _currentcounterpartypretrades;
        public string CURRENTCOUNTERPARTYPRETRADES
        {
            get { return _currentcounterpartypretrades; }
            set { _currentcounterpartypretrades = value; }
        }
        /// <summary>
        /// 对于本方的剩余额度
        /// </summary>		
        private string _currentcounterpartytrades;
        public string CURRENTCOUNTERPARTYTRADES
        {
            get { return _currentcounterpartytrades; }
            set { _currentcounterpartytrades = value; }
        }
        /// <summary>
        /// 对手方人民币额度
        /// </summary>		
        private string _creditlimit;
        /// <summary>
        /// The counterparty limit and remaining credit are stored as received. Nothing here derives
        /// CURRENTCREDIT from CREDITLIMIT and the usage fields.
        /// </summary>
        public string CREDITLIMIT
        {
            get { return _creditlimit; }
            set { _creditlimit = value; }
        }
        /// <summary>
        /// 对手方剩余额度(人民币)
        /// </summary>		
        private string _currentcredit;
        public string CURRENTCREDIT
        {
            get { return _currentcredit; }
            set { _currentcredit = value; }
        }
        /// <summary>
        /// 总的已占用额度
        /// </summary>		
        private string _trades;
        public string TRADES
        {
            get { return _trades; }
            set { _trades = value; }
        }
        /// <summary>
        /// 所有预交易额度
        /// </summary>		
        private string _currentpretrades;
        public string CURRENTPRETRADES
        {
            get { return _currentpretrades; }
            set { _currentpretrades = value; }
        }
        /// <summary>
        /// 总剩余额度
        /// </summary>		
        private string _currenttrades;
        public string CURRENTTRADES
        {
            get { return _currenttrades; }
            set { _currenttrades = value; }
        }
        /// <summary>
        /// 交易员的总额度
        /// </summary>		
        private string _traderlimit;
        public string TRADERLIMIT
        {
            get { return _traderlimit; }
            set { _traderlimit = value; }
        }
        /// <summary>
        /// 对手方额度控制货币种
        /// </summary>		
        private string _ccy;
        /// <summary>
        /// By their descriptions, CCY applies to the counterparty amounts and CRECCY to
        /// TRADERLIMIT. Both are free strings with no currency code check.
        /// </summary>
        public string CCY
        {
            get { return _ccy; }
            set { _ccy = value; }
        }
        /// <summary>
        /// 交易员总额度控制的货币种
        /// </summary>		
        private string _crecy;
        /// <summary>
        /// The backing field is _crecy while the property is CRECCY. A field-based serializer
        /// records _crecy, so renaming either one changes a different serialized form.
        /// </summary>
        public string CRECCY
        {
            get { return _crecy; }
            set { _crecy = value; }
        }
        /// <summary>
        /// 报文收到时间
        /// </summary>		
        private DateTime _rectime;
        public DateTime RECTIME
        {
            get { return _rectime; }
            set { _rectime = value; }
        }
        /// <summary>
        /// 错误码
        /// </summary>		
        private string _errorcode;
        public string ERRORCODE
        {
            get { return _errorcode; }
            set { _errorcode = value; }
        }
    }
}
