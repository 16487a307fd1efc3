/*
 * Holds the reply to a market-data subscription: the request id and request type, the result, a
 * reject value, a failure reason and an error code. All six are strings stored and returned
 * unchanged.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 订阅行情应答
    /// </summary>
    [Serializable]
    public class MDQUOTESUBSCRIBEACK
    {
        private string reqId;
        /// <summary>
        /// 请求ID
        /// </summary>
        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }

        private string mdReqType;
        /// <summary>
        /// 行情请求类型
        /// </summary>
        public string MDREQTYPE
        {
            get { return mdReqType; }
            set { mdReqType = value; }
        }

        /// <summary>
        /// RESULT and REJECT are separate strings, and nothing here keeps them consistent, so a
        /// reader decides success from whichever fields the sender fills.
        /// </summary>
        private string result;
        /// <summary>
        /// 处理结果
        /// </summary>
        public string RESULT
        {
            get { return result; }
            set { result = value; }
        }

        private string reject;
        /// <summary>
        /// 拒绝请求
        /// </summary>
        public string REJECT
        {
            get { return reject; }
            set { reject = value; }
        }

        private string reason;
        /// <summary>
        /// 失败原因
        /// </summary>
        public string REASON
        {
            get { return reason; }
            set { reason = value; }
        }

        private string errorCode;
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ERRORCODE
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
    }
}
