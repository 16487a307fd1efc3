/*
 * Holds the header values of a query reply: the request number, the requester and branch, a
 * timestamp, and an error code and message. Each value is a string kept exactly as assigned,
 * because the setters neither parse nor validate. Any format rules belong to whoever fills or
 * reads the object.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易指令查询应答报文公共域（ STP端到交易系统端）
    /// </summary>
    public class FMTS_TQROU_PUBLIC
    {
        private String _REQID;
        private String _QURUSER;
        private String _QURUSERBRANCH;
        /// <summary>
        /// TS is text rather than a DateTime, so comparing or ordering timestamps requires the
        /// caller to parse them first.
        /// </summary>
        private String _TS;
        /// <summary>
        /// ERRCODE and ERRMSG are assigned independently, and nothing here keeps them consistent
        /// with each other or with the other members.
        /// </summary>
        private String _ERRCODE;
        private String _ERRMSG;

        /// <summary>
        /// 交易指令查询请求号
        /// </summary>
        public String REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        /// <summary>
        /// 请求人
        /// </summary>
        public String QURUSER
        {
            get { return _QURUSER; }
            set { _QURUSER = value; }
        }

        /// <summary>
        /// 请求人分行号
        /// </summary>
        public String QURUSERBRANCH
        {
            get { return _QURUSERBRANCH; }
            set { _QURUSERBRANCH = value; }
        }

        /// <summary>
        /// 交易指令（TRADERECORD）XML 对应的时间戳
        /// </summary>
        public String TS
        {
            get { return _TS; }
            set { _TS = value; }
        }
       
        /// <summary>
        /// 错误码
        /// </summary>
        public String ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        /// <summary>
        ///错误消息
        /// </summary>
        public String ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }
    }
}
