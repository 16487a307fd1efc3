/*
 * Holds one message as two sections, a common part and a message-specific part. Each section sits
 * in a private field behind a plain get/set property. Nothing here creates, copies or checks
 * either section, so both stay null until a caller assigns them.
 */
using System;
using System.Xml.Serialization;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易流水冲正报文 
    /// </summary>
    [Serializable]
    public class FMTS_10060
    {
        private FMTS_COMMONIN _PUBLIC;

        /// <summary>
        /// 报文公共域
        /// </summary>
        public FMTS_COMMONIN PUBLIC
        {
            get
            {
                return _PUBLIC;
            }
            set
            {
                _PUBLIC = value;
            }
        }

        /// <summary>
        /// The private section is the only part whose type is specific to this message; the common
        /// section's type is shared with other messages.
        /// </summary>
        private FMTS_10060_PRIVATE _PRIVATE;

      
        /// <summary>
        /// 报文私有域
        /// </summary>
        public FMTS_10060_PRIVATE PRIVATE
        {
            get
            {
                return _PRIVATE;
            }
            set
            {
                _PRIVATE = value;
            }
        }
    }
}
