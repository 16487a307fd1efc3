/*
 * Holds the business terms of a trade request as eleven string properties, each a plain get/set
 * over its own private field. The first group gives product, currency pair, direction, currency,
 * amount, trade day, tenor and value day. The three members suffixed "2" describe a second leg. No
 * value is parsed, defaulted or validated, so an unset member reads as null.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易撮合请求私有域
    /// </summary>
    public class FMTS_TRDIN_PRIVATE
    {
        
        private String _PRODID;
        private String _CURRPAIR;
        /// <summary>
        /// DIRECTION is kept as text and compared by whoever reads it, so "0" and " 0" are
        /// different values; the setter does not restrict it to the two documented codes.
        /// </summary>
        private String _DIRECTION;
        private String _TRADECURRTYPE;
        /// <summary>
        /// The amount stays as text, so a value such as "1500000.00" reaches the receiver exactly
        /// as written, with no rounding, sign or range check here.
        /// </summary>
        private String _TRADEAMT;
        private String _TRADEDAY;
        private String _TENOR;
        /// <summary>
        /// TENOR and VALUEDAY are stored side by side; nothing derives one from the other or checks
        /// that they agree.
        /// </summary>
        private String _VALUEDAY;
        /// <summary>
        /// DIRECTION2, TENOR2 and VALUEDAY2 mirror the first-leg members, but nothing requires them
        /// to be set together, so a single-leg request can leave all three null.
        /// </summary>
        private String _DIRECTION2;
        private String _TENOR2;
        private String _VALUEDAY2;

        /// <summary>
        /// 产品ID
        /// </summary>
        public String PRODID
        {
            get { return _PRODID; }
            set { _PRODID = value; }
        }

        /// <summary>
        /// 外汇币对
        /// </summary>
        public String CURRPAIR
        {
            get { return _CURRPAIR; }
            set { _CURRPAIR = value; }
        }

        /// <summary>
        /// 交易方向（0表示询买 1表示询卖）
        /// </summary>
        public String DIRECTION
        {
            get { return _DIRECTION; }
            set { _DIRECTION = value; }
        }

        /// <summary>
        /// 交易币种
        /// </summary>
        public String TRADECURRTYPE
        {
            get { return _TRADECURRTYPE; }
            set { _TRADECURRTYPE = value; }
        }

        /// <summary>
        /// 交易金额（交易方向对应货币）
        /// </summary>
        public String TRADEAMT
        {
            get { return _TRADEAMT; }
            set { _TRADEAMT = value; }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        public String TRADEDAY
        {
            get { return _TRADEDAY; }
            set { _TRADEDAY = value; }
        }

        /// <summary>
        /// 交易期限
        /// </summary>
        public String TENOR
        {
            get { return _TENOR; }
            set { _TENOR = value; }
        }

        /// <summary>
        /// 起息日
        /// </summary>
        public String VALUEDAY
        {
            get { return _VALUEDAY; }
            set { _VALUEDAY = value; }
        }

        /// <summary>
        /// 下一段交易方向（0表示询买 1表示询卖）期权行权产品填写行权方向
        /// </summary>
        public String DIRECTION2
        {
            get { return _DIRECTION2; }
            set { _DIRECTION2 = value; }
        }

        /// <summary>
        /// 下段交易期限期权行权产品填写行权日
        /// </summary>
        public String TENOR2
        {
            get { return _TENOR2; }
            set { _TENOR2 = value; }
        }

        /// <summary>
        /// 下段起息日期权行权产品填写交割日
        /// </summary>
        public String VALUEDAY2
        {
            get { return _VALUEDAY2; }
            set { _VALUEDAY2 = value; }
        }
    }
}
