/*
 * Holds one order record as a set of string properties, each a plain get/set over its own private
 * field. Nothing is parsed, checked or converted, so dates, amounts and rates keep whatever text
 * was assigned, and any property never set stays null. The properties ending in 2 carry a second
 * direction, rate, value date and tenor next to the first set.
 */
namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易请求、应答报文解析model.
    /// </summary>
    public class ORDERRECORD
    {
        /// <summary>
        /// Each backing field is read and written only through its matching property; the class has
        /// no other logic.
        /// </summary>
        string _tradeId;

        public string TRADEID
        {
            get { return _tradeId; }
            set { _tradeId = value; }
        }
        string _clientId;
        public string CLIENTID
        {
            get { return _clientId; }
            set { _clientId = value; }
        }
        /// <summary>
        /// Backs BRANCH; outside code sees only the property name, so this field can be renamed
        /// without affecting callers.
        /// </summary>
        string _brach;
        public string BRANCH
        {
            get { return _brach; }
            set { _brach = value; }
        }
        string _trader;
        public string TRADER
        {
            get { return _trader; }
            set { _trader = value; }
        }
        string _prodId;
        public string PRODID
        {
            get { return _prodId; }
            set { _prodId = value; }
        }
        string _currPair;
        public string CURRPAIR
        {
            get { return _currPair; }
            set { _currPair = value; }
        }
        string _orderDate;
        public string ORDERDATE
        {
            get { return _orderDate; }
            set { _orderDate = value; }
        }
        string _tenor;
        public string TENOR
        {
            get { return _tenor; }
            set { _tenor = value; }
        }
        string _valueDate;
        public string VALUEDATE
        {
            get { return _valueDate; }
            set { _valueDate = value; }
        }
        string _dealCcy;
        public string DEALCCY
        {
            get { return _dealCcy; }
            set { _dealCcy = value; }
        }
        string _baseDirection;
        public string BASEDIRECTION
        {
            get { return _baseDirection; }
            set { _baseDirection = value; }
        }
        /// <summary>
        /// The amount and the rate are kept as text, so callers must parse them and handle empty or
        /// malformed values themselves.
        /// </summary>
        string _dealAmt;
        public string DEALAMT
        {
            get { return _dealAmt; }
            set { _dealAmt = value; }
        }
        string _dealRate;
        public string DEALRATE
        {
            get { return _dealRate; }
            set { _dealRate = value; }
        }
        string _status;
        public string STATUS
        {
            get { return _status; }
            set { _status = value; }
        }
        string _tradeDate;
        public string TRADEDATE
        {
            get { return _tradeDate; }
            set { _tradeDate = value; }
        }
        /// <summary>
        /// Start of the second set; these fields are independent of the first set, so setting one
        /// never changes the other.
        /// </summary>
        string _direction2;
        public string BASEDIRECTION2
        {
            get { return _direction2; }
            set { _direction2 = value; }
        }
        string _rate2;
        public string DEALRATE2
        {
            get { return _rate2; }
            set { _rate2 = value; }
        }
        string _valueDate2;
        public string VALUEDATE2
        {
            get { return _valueDate2; }
            set { _valueDate2 = value; }
        }
        string _tenor2;
        public string TENOR2
        {
            get { return _tenor2; }
            set { _tenor2 = value; }
        }
    }
}
