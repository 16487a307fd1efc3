/*
 * Holds one trade or order record as a bindable object: each property wraps a private field and
 * raises a change notification through the inherited OnPropertyChanged. Most values, including
 * prices, quantities and dates, are kept as text and are not parsed, validated or cross-checked.
 * Only the two deal volumes, the receive time and the background brush are typed. Each setter
 * compares the incoming value with the stored one and notifies only on a difference, so repeated
 * assignment of an equal value stays silent.
 */
using System;

using System.Windows.Media;
using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    /// <summary>
    /// Runtime serializers that honour this attribute store the private fields below by name, so
    /// renaming a backing field changes the serialized shape even when the public property keeps
    /// its name.
    /// </summary>
    [Serializable]
    public class TradeItemBase : ViewModelBase
    {
        /// <summary>
        /// Sets the setter pattern used by every property: string inequality compares content, so
        /// assigning an equal string raises nothing, and null to null is silent, but null to an
        /// empty string counts as a change and notifies. The field is written before
        /// OnPropertyChanged so that handlers reading EXECID see the new value.
        /// </summary>
        private string execID;
        public string EXECID
        {
            get { return execID; }
            // The literal passed to OnPropertyChanged must spell the property name exactly,
            // because bindings match on that text; renaming the property means editing this string
            // too.
            set { if (value != execID) { execID = value; OnPropertyChanged("EXECID"); } }
        }

        private string reqID;
        public string REQID
        {
            get { return reqID; }
            set { if (value != reqID) { reqID = value; OnPropertyChanged("REQID"); } }
        }

        /// <summary>
        /// Trade type, order type and exec type are three independent fields; setting one never
        /// touches the others.
        /// </summary>
        private string tradeType;
        public string TRADETYPE
        {
            get { return tradeType; }
            set { if (value != tradeType) { tradeType = value; OnPropertyChanged("TRADETYPE"); } }
        }

        private string orderType;
        public string ORDERTYPE
        {
            get { return orderType; }
            set { if (value != orderType) { orderType = value; OnPropertyChanged("ORDERTYPE"); } }
        }

        private string execType;
        public string EXECTYPE
        {
            get { return execType; }
            set { if (value != execType) { execType = value; OnPropertyChanged("EXECTYPE"); } }
        }

        private string cpty;
        public string CPTY
        {
            get { return cpty; }
            set { if (value != cpty) { cpty = value; OnPropertyChanged("CPTY"); } }
        }

        private string target;
        public string TARGET
        {
            get { return target; }
            set { if (value != target) { target = value; OnPropertyChanged("TARGET"); } }
        }

        private string clientid;
        public string CLIENTID
        {
            get { return clientid; }
            set { if (value != clientid) { clientid = value; OnPropertyChanged("CLIENTID"); } }
        }

        private string memberid;
        public string MEMBERID
        {
            get { return memberid; }
            set { if (value != memberid) { memberid = value; OnPropertyChanged("MEMBERID"); } }
        }

        /// <summary>
        /// The notification must carry the property name "ORDERSORT", not the name of the backing
        /// field, since bindings listen by property name.
        /// </summary>
        private string orderspot;
        public string ORDERSORT
        {
            get { return orderspot; }
            set { if (value != orderspot) { orderspot = value; OnPropertyChanged("ORDERSORT"); } }
        }

        private string arbicontractid;
        public string ARBICONTRACTID
        {
            get { return arbicontractid; }
            set { if (value != arbicontractid) { arbicontractid = value; OnPropertyChanged("ARBICONTRACTID"); } }
        }

        private string eoflag;
        public string EOFLAG
        {
            get { return eoflag; }
            set { if (value != eoflag) { eoflag = value; OnPropertyChanged("EOFLAG"); } }
        }

        private string shflag;
        public string SHFLAG
        {
            get { return shflag; }
            set { if (value != shflag) { shflag = value; OnPropertyChanged("SHFLAG"); } }
        }

        private string ordersrc;
        public string ORDERSRC
        {
            get { return ordersrc; }
            set { if (value != ordersrc) { ordersrc = value; OnPropertyChanged("ORDERSRC"); } }
        }

        private string ordstatus;
        public string ORDSTATUS
        {
            get { return ordstatus; }
            set { if (value != ordstatus) { ordstatus = value; OnPropertyChanged("ORDSTATUS"); } }
        }

        private string exchdate;
        public string EXCHDATE
        {
            get { return exchdate; }
            set { if (value != exchdate) { exchdate = value; OnPropertyChanged("EXCHDATE"); } }
        }

        private string localno;
        public string LOCALNO
        {
            get { return localno; }
            set { if (value != localno) { localno = value; OnPropertyChanged("LOCALNO"); } }
        }

        /// <summary>
        /// As with ORDERSORT, the field and property names differ, and the notification uses the
        /// property name "ORDERCLORDID" spelled as declared.
        /// </summary>
        private string origclorid;
        public string ORIGCLORDID
        {
            get { return origclorid; }
            set { if (value != origclorid) { origclorid = value; OnPropertyChanged("ORIGCLORDID"); } }
        }

        private string Trigmethod;
        public string TRIGMETHOD
        {
            get { return Trigmethod; }
            set { if (value != Trigmethod) { Trigmethod = value; OnPropertyChanged("TRIGMETHOD"); } }
        }

        private string Trigcondition;
        public string TRIGCONDITION
        {
            get { return Trigcondition; }
            set { if (value != Trigcondition) { Trigcondition = value; OnPropertyChanged("TRIGCONDITION"); } }
        }

        /// <summary>
        /// The trigger price is compared as text, so "1.0" followed by "1.00" counts as a change
        /// and notifies even though the numbers are equal.
        /// </summary>
        private string TrigPrice;
        public string TRIGPRICE
        {
            get { return TrigPrice; }
            set { if (value != TrigPrice) { TrigPrice = value; OnPropertyChanged("TRIGPRICE"); } }
        }

        private string triggered;
        public string TRIGGERED
        {
            get { return triggered; }
            set { if (value != triggered) { triggered = value; OnPropertyChanged("TRIGGERED"); } }
        }

        private string supplementqty;
        public string SUPPLEMENTQTY
        {
            get { return supplementqty; }
            set { if (value != supplementqty) { supplementqty = value; OnPropertyChanged("SUPPLEMENTQTY"); } }
        }

        private string supplementstatus;
        public string SUPPLEMENTSTATUS
        {
            get { return supplementstatus; }
            set { if (value != supplementstatus) { supplementstatus = value; OnPropertyChanged("SUPPLEMENTSTATUS"); } }
        }

        private string ccyPair;
        public string CCYPair
        {
            get { return ccyPair; }
            set { if (value != ccyPair) { ccyPair = value; OnPropertyChanged("CCYPair"); } }
        }

        /// <summary>
        /// The order quantity is text, while the deal volumes below are decimals; nothing here
        /// keeps them consistent.
        /// </summary>
        private string orderQty;
        public string ORDERQTY
        {
            get { return orderQty; }
            set { if (value != orderQty) { orderQty = value; OnPropertyChanged("ORDERQTY"); } }
        }

        /// <summary>
        /// Decimal inequality is numeric, so with 1.0m stored, assigning 1.00m is treated as equal:
        /// no event fires and the stored scale stays 1.0. The default is 0, so assigning 0 to a
        /// fresh item is silent.
        /// </summary>
        private decimal dealVolumnCurrency1;
        public decimal DealVolumnCurrency1
        {
            get { return dealVolumnCurrency1; }
            set { if (value != dealVolumnCurrency1) { dealVolumnCurrency1 = value; OnPropertyChanged("DealVolumnCurrency1"); } }
        }

        /// <summary>
        /// Set independently of DealVolumnCurrency1; no ratio or rate links the two volumes here.
        /// </summary>
        private decimal dealVolumnCurrency2;
        public decimal DealVolumnCurrency2
        {
            get { return dealVolumnCurrency2; }
            set { if (value != dealVolumnCurrency2) { dealVolumnCurrency2 = value; OnPropertyChanged("DealVolumnCurrency2"); } }
        }

        /// <summary>
        /// 合约交割日
        /// </summary>
        private string futSettDate;
        /// <summary>
        /// The settlement date is stored as raw text, so its format is whatever the caller
        /// supplies, and comparison is by exact string.
        /// </summary>
        public string FUTSETTDATE
        {
            get { return futSettDate; }
            set { if (value != futSettDate) { futSettDate = value; OnPropertyChanged("FUTSETTDATE"); } }
        }

        private string dealCCY;
        public string DealCCY
        {
            get { return dealCCY; }
            set { if (value != dealCCY) { dealCCY = value; OnPropertyChanged("DealCCY"); } }
        }

        private string currency;
        public string CURRENCY
        {
            get { return currency; }
            set { if (value != currency) { currency = value; OnPropertyChanged("CURRENCY"); } }
        }

        /// <summary>
        /// The spot rate is held as text, so callers that need arithmetic must parse it themselves.
        /// </summary>
        private string lastSpotRate;
        public string LASTSPOTRATE
        {
            get { return lastSpotRate; }
            set { if (value != lastSpotRate) { lastSpotRate = value; OnPropertyChanged("LASTSPOTRATE"); } }
        }

        private string side;
        public string SIDE
        {
            get { return side; }
            set { if (value != side) { side = value; OnPropertyChanged("SIDE"); } }
        }

        /// <summary>
        /// Starts as the shared WPF Black brush, which is frozen and cannot be changed in place; to
        /// change the colour, assign a new brush. The setter compares references, so a new
        /// SolidColorBrush of the same colour still raises a notification.
        /// </summary>
        private SolidColorBrush bgColor = Brushes.Black;
        public SolidColorBrush BgColor
        {
            get { return bgColor; }
            set { if (value != bgColor) { bgColor = value; OnPropertyChanged("BgColor"); } }
        }

        /// <summary>
        /// STATUS and ORDSTATUS are separate fields with separate notifications, so updating one
        /// leaves the other unchanged.
        /// </summary>
        private string status;
        public string STATUS
        {
            get { return status; }
            set { if (value != status) { status = value; OnPropertyChanged("STATUS"); } }
        }


        private string orderID;
        public string ORDERID
        {
            get { return orderID; }
            set { if (value != orderID) { orderID = value; OnPropertyChanged("ORDERID"); } }
        }


        /// <summary>
        /// DateTime inequality compares ticks and ignores Kind, so a UTC and a local value with the
        /// same ticks count as equal and raise nothing. The default is DateTime.MinValue, so
        /// assigning default(DateTime) to a new item is silent.
        /// </summary>
        private DateTime recTime;
        public DateTime RECTIME
        {
            get { return recTime; }
            set { if (value != recTime) { recTime = value; OnPropertyChanged("RECTIME"); } }
        }

        #region 新增
        /// <summary>
        /// Kept as free text with no range check, so a percentage must be formatted and parsed by
        /// the callers.
        /// </summary>
        private string discretion;//量的波幅，百分比 
        public string DISCRETION
        {
            get { return discretion; }
            set { if (value != discretion) { discretion = value; OnPropertyChanged("DISCRETION"); } }
        }
        private string aon;//全部成交
        public string AON
        {
            get { return aon; }
            // Same guarded pattern as the properties above, only split across lines: assign first,
            // then notify, and only on a content difference.
            set
            {
                if (value != aon)
                {
                    aon = value; OnPropertyChanged("AON");
                }
            }
        }

        /// <summary>
        /// Text like the other order parameters; no sign or unit is enforced here.
        /// </summary>
        private string order_offset;//距离当前价格 
        public string ORDER_OFFSET
        {
            get { return order_offset; }
            set
            {
                if (value != order_offset)
                {
                    order_offset = value; OnPropertyChanged("ORDER_OFFSET");
                }
            }
        }

        private string watch_price;//监视价格
        public string WATCH_PRICE
        {
            get { return watch_price; }
            set
            {
                if (value != watch_price)
                {
                    watch_price = value; OnPropertyChanged("WATCH_PRICE");
                }
            }
        }

        /// <summary>
        /// Independent of WATCH_PRICE: changing the source does not clear or recompute the watched
        /// price.
        /// </summary>
        private string watch_price_source;//监视价格源 
        public string WATCH_PRICE_SOURCE
        {
            get { return watch_price_source; }
            set
            {
                if (value != watch_price_source)
                {
                    watch_price_source = value; OnPropertyChanged("WATCH_PRICE_SOURCE");
                }
            }
        }

        private string trail;//跟踪指令 
        public string TRAIL
        {
            get { return trail; }
            set
            {
                if (value != trail)
                {
                    trail = value; OnPropertyChanged("TRAIL");
                }
            }
        }

        /// <summary>
        /// TRAIL and TRAILBY are set and notified separately, so a binding on one does not refresh
        /// when the other changes.
        /// </summary>
        private string trailby;
        public string TRAILBY
        {
            get { return trailby; }
            set
            {
                if (value != trailby)
                {
                    trailby = value; OnPropertyChanged("TRAILBY");
                }
            }
        }

        /// <summary>
        /// Stored verbatim; no tolerance is applied to any comparison in this class.
        /// </summary>
        private string tolerance;//偏差 
        public string TOLERANCE
        {
            get { return tolerance; }
            set
            {
                if (value != tolerance)
                {
                    tolerance = value; OnPropertyChanged("TOLERANCE");
                }
            }
        }

        /// <summary>
        /// The strategy number and ALGONAME are independent, so nothing keeps the number and the
        /// name matched.
        /// </summary>
        private string strategyalgo;//算法策略编号
        public string STRATEGYALGO
        {
            get { return strategyalgo; }
            set
            {
                if (value != strategyalgo)
                {
                    strategyalgo = value; OnPropertyChanged("STRATEGYALGO");
                }
            }
        }

        private string trigger_con;//触发条件 
        public string TRIGGER_CON
        {
            get { return trigger_con; }
            set
            {
                if (value != trigger_con)
                {
                    trigger_con = value; OnPropertyChanged("TRIGGER_CON");
                }
            }
        }

        private string algoname;//算法名称
        public string ALGONAME
        {
            get { return algoname; }
            set
            {
                if (value != algoname)
                {
                    algoname = value; OnPropertyChanged("ALGONAME");
                }
            }
        }
        /// <summary>
        /// Last property of the block; a new property added here should follow the same compare,
        /// assign, then notify order with its exact property name.
        /// </summary>
        private string trade_mode;//交易方式
        public string TRADE_MODE
        {
            get { return trade_mode; }
            set
            {
                if (value != trade_mode)
                {
                    trade_mode = value; OnPropertyChanged("TRADE_MODE");
                }
            }
        }
        #endregion
    }
}
