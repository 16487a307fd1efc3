/*
 * Holds the header of a valuation reply as eleven string properties. They cover the request id,
 * deal and value dates, a timestamp, the error code and message, the broad product type,
 * second-leg value date, both tenors and a spot date. Each property simply stores and returns its
 * value, so unset members read as null and no date or tenor is computed here.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    ///估值应答公共域（交易前置端到STP端） 
    /// </summary>
    public  class FMTS_VALOU_PUBLIC
    {
        private String _REQID;
        /// <summary>
        /// DEALDATE, VALUEDATE, VALUEDATE2 and SPOTDATE are all text; ordering them by string
        /// comparison works only if every sender uses the same fixed-width layout.
        /// </summary>
        private String _DEALDATE;
        private String _VALUEDATE;
        private String _TS;
        /// <summary>
        /// ERRCODE and ERRMSG are set independently, so nothing here blanks the dates when an error
        /// is reported.
        /// </summary>
        private String _ERRCODE;
        private String _ERRMSG;
        /// <summary>
        /// BUSITYPE has the same name as the request's member, but nothing here copies it from the
        /// request or checks it against the request.
        /// </summary>
        private String _BUSITYPE;
        private String _VALUEDATE2;
        /// <summary>
        /// TENOR and TENOR2 are stored as given and are not derived from VALUEDATE or VALUEDATE2.
        /// </summary>
        private String _TENOR;
        private String _TENOR2;
        private String _SPOTDATE;

        /// <summary>
        ///交易请求ID 
        /// </summary>
        public String REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        /// <summary>
        ///交易日 
        /// </summary>
        public String DEALDATE
        {
            get { return _DEALDATE; }
            set { _DEALDATE = value; }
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
        ///时间戳 
        /// </summary>
        public String TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        /// <summary>
        ///错误码 
        /// </summary>
        public String ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        /// <summary>
        ///错误信息 
        /// </summary>
        public String ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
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
        ///下段起息日 
        /// </summary>
        public String VALUEDATE2
        {
            get { return _VALUEDATE2; }
            set { _VALUEDATE2 = value; }
        }
        /// <summary>
        ///起息期限 
        /// </summary>
        public String TENOR
        {
            get { return _TENOR; }
            set { _TENOR = value; }
        }

        /// <summary>
        ///交易期限 
        /// </summary>
        public String TENOR2
        {
            get { return _TENOR2; }
            set { _TENOR2 = value; }
        }
        /// <summary>
        ///即期起息日 
        /// </summary>
        public String SPOTDATE
        {
            get { return _SPOTDATE; }
            set { _SPOTDATE = value; }
        }
    }
}
