/*
 * Holds the header of a trade reply as five string properties: the request number, a trade id, a
 * timestamp, an error code and an error message. Each value is stored as given, with no parsing or
 * cross-checks, so any member left unassigned reads as null.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易撮合应答公共域（交易前置端到STP端）
    /// </summary>
    public class FMTS_TRDOU_PUBLIC
    {
        private String _REQID;
        /// <summary>
        /// TRADEID is a separate string from REQID; nothing here derives one from the other or
        /// requires both to be present.
        /// </summary>
        private String _TRADEID;
        private String _TS;
        /// <summary>
        /// The error code is text, so a test for a particular code is an exact string match; for
        /// example, "0" does not equal "00".
        /// </summary>
        private String _ERRCODE;
        private String _ERRMSG;

        /// <summary>
        /// 交易请求号
        /// </summary>
        public String REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        /// <summary>
        /// Stp端为此笔请求生成的TradeId
        /// </summary>
        public String TRADEID
        {
            get { return _TRADEID; }
            set { _TRADEID = value; }
        }

        /// <summary>
        /// 交易指令时间戳
        /// </summary>
        public String TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        public String ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public String ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }
    }
}
