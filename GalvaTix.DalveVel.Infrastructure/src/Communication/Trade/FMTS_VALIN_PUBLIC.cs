/*
 * Holds the header of a valuation request: a request id, the requester, the requester's branch and
 * a request time. The strings default to null. The DateTime member is a value type and never null.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    ///估值请求公共域（交易前置端到STP端） 
    /// </summary>
    public  class FMTS_VALIN_PUBLIC
    {
        private String _REQID;
        private String _QURUSER;
        private String _QURUSERBRANCH;
        /// <summary>
        /// An unassigned REQTIME reads as DateTime.MinValue, so a reader cannot distinguish "not
        /// set" from that value.
        /// </summary>
        private DateTime _REQTIME;

        /// <summary>
        ///估值请求ID 
        /// </summary>
        public String REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }
	 
		/// <summary>
		///估值人 
		/// </summary>
		public String QURUSER
        {
            get { return _QURUSER; }
            set { _QURUSER = value; }
        }
	 
		/// <summary>
		///估值人分行号 
		/// </summary>
		public String QURUSERBRANCH
        {
            get { return _QURUSERBRANCH; }
            set { _QURUSERBRANCH = value; }
        }
	 
		/// <summary>
		///请求时间 
		///</summary>
		public DateTime REQTIME
        {
            get { return _REQTIME; }
            set { _REQTIME = value; }
        }
	
    }
}
