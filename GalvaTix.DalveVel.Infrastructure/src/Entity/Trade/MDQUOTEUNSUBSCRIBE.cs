using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 退订行情请求
    /// </summary>
    [Serializable]
    public class MDQUOTEUNSUBSCRIBE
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

        /// <summary>
        /// Must equal the REQID of the original MDQUOTESUBSCRIBE, or the subscription to cancel
        /// cannot be identified.
        /// </summary>
        private string subId;
        /// <summary>
        /// 行情订阅请求 ID（订阅行情的 reqid）
        /// </summary>
        public string SUBID
        {
            get { return subId; }
            set { subId = value; }
        }
    }
}
