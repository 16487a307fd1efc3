/*
 * Holds the header of a trade request: a request number, the requester, the requester's branch and
 * a request time. The three identifiers are strings that default to null. The time is a DateTime,
 * which is a value type and so is never null.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易撮合请求公共域（交易前置端到STP端）
    /// </summary>
    public class FMTS_TRDIN_PUBLIC
    {
        private String _REQID;
        private String _QURUSER;
        private String _QURUSERBRANCH;
        /// <summary>
        /// If REQTIME is never assigned, it reads as DateTime.MinValue rather than null, so "not
        /// set" cannot be told apart from that value.
        /// </summary>
        private DateTime _REQTIME;

        /// <summary>
        /// 交易请求号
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
        /// 请求时间
        /// </summary>
        public DateTime REQTIME
        {
            get { return _REQTIME; }
            set { _REQTIME = value; }
        }
    }
}
