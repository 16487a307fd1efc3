/*
 * Holds the terms of a valuation request: currency pair, tenor, detailed and broad product type,
 * value date and settlement type. It also has a second-leg set of tenor, value date and settlement
 * type. Every member is a string, and the properties store values unchanged. DEALTYPE is the one
 * member that starts with a non-null value.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 估值请求私有域（交易前置端到STP端） 
    /// </summary>
    public class FMTS_VALIN_PRIVATE
    {
        private String _CURRPAIR;        
        private String _TENOR;
        /// <summary>
        /// PROD and BUSITYPE are kept separately; nothing checks that the detailed type belongs to
        /// the broad type.
        /// </summary>
        private String _PROD;
        private String _BUSITYPE;
        private String _VALUEDATE;
        private String _PRODUCTTYPE;
        /// <summary>
        /// TENOR2, VALUEDATE2 and PRODUCTTYPE2 are independent of the first-leg members and may
        /// stay null when no second leg applies.
        /// </summary>
        private String _TENOR2;
        private String _VALUEDATE2;       
        private String _PRODUCTTYPE2;

        /// <summary>
        ///交易币对 
        /// </summary>
        public String CURRPAIR
        {
            get { return _CURRPAIR; }
            set { _CURRPAIR = value; }
        }

        /// <summary>
        ///交易期限 
        /// </summary>
        public String TENOR
        {
            get { return _TENOR; }
            set { _TENOR = value; }
        }

        /// <summary>
        ///产品详细类型 
        /// </summary>
        public String PROD
        {
            get { return _PROD; }
            set { _PROD = value; }
        }

        /// <summary>
        ///估值产品大类型 
        /// </summary>
        public String BUSITYPE
        {
            get { return _BUSITYPE; }
            set { _BUSITYPE = value; }
        }

        /// <summary>
        ///起息日 
        /// </summary>
        public String VALUEDATE
        {
            get { return _VALUEDATE; }
            set { _VALUEDATE = value; }
        }

        /// <summary>
        ///从结算类型 
        /// </summary>
        public String PRODUCTTYPE
        {
            get { return _PRODUCTTYPE; }
            set { _PRODUCTTYPE = value; }
        }

        /// <summary>
        ///下一段交易期限（期权行权指令除外） 
        /// </summary>
        public String TENOR2
        {
            get { return _TENOR2; }
            set { _TENOR2 = value; }
        }

        /// <summary>
        ///下段起息日（期权行权指令除外） 
        /// </summary>
        public String VALUEDATE2
        {
            get { return _VALUEDATE2; }
            set { _VALUEDATE2 = value; }
        }

        /// <summary>
        ///下段从结算类型 
        /// </summary>
        public String PRODUCTTYPE2
        {
            get { return _PRODUCTTYPE2; }
            set { _PRODUCTTYPE2 = value; }
        }
	      
        /// <summary>
        /// Unlike the other members, DEALTYPE is a public field with an initializer, so each new
        /// instance starts with "2" instead of null. An object initializer or a later assignment
        /// replaces that value.
        /// </summary>
        public  String DEALTYPE="2";
    }
}
