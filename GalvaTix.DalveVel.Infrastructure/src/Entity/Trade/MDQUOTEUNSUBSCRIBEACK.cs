/*
 * Holds the reply to an unsubscribe request: the request id, request type, result, failure reason
 * and error code, each as a plain string property.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 退订行情应答
    /// </summary>
    [Serializable]
    public class MDQUOTEUNSUBSCRIBEACK
    {
        private string reqId;
        /// <summary>
        /// 通信请求 ID（交易端产生）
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
        /// The setter does not limit RESULT to the two codes listed, so any other text, including
        /// null, can reach readers.
        /// </summary>
        private string result;
        /// <summary>
        /// 处理结果【0：成功；1：失败】
        /// </summary>
        public string RESULT
        {
            get { return result; }
            set { result = value; }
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
