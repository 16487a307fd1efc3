/*
 * Holds a trade execution notice as five string properties: the request id, a timestamp, an error
 * code and message, and a trade id. Each property is a plain get/set over a private field, with no
 * validation. Unlike the sibling classes, the notice is one flat object with no separate common or
 * private section.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易执行通知报文（ 中间件端到STP端）。此报文应答状态和子报文应答状态取值与其上游报文状态一致。
    /// </summary>
    [Serializable]
    public class FMTS_TRDRT
    {
        private String _REQID;
        private String _TS;
        /// <summary>
        /// ErrCode is text, so the zero test described for it is a string comparison; a check
        /// against "0" does not match "00" or " 0". Trim or parse the value first if senders may
        /// pad it.
        /// </summary>
        private String _ErrCode;
        private String _ErrMsg;
        private String _TRADEID;
       

        /// <summary>
        /// 设置交易指令标识
        /// </summary>
        public String REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        /// <summary>
        /// 设置标识时间
        /// </summary>
        public String TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        /// <summary>
        /// 设置错误码。为 0 表示交易执行状态信息，不为 0 表示交易执行相关错误信息。
        /// </summary>
        public String ErrCode
        {
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        /// <summary>
        /// 错误原因
        /// </summary>
        public String ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }
        
         /// <summary>
        /// STP端为此请求生成的交易ID
        /// </summary>
        public String TRADEID
        {
            get { return _TRADEID; }
            set { _TRADEID = value; }
        }
    }
}
