/*
 * Carries a market-data subscription request: request id, counterparty name, currency pair,
 * request type, volume, deal currency and target platform. Each is a plain string property with no
 * validation.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 订阅行情请求
    /// </summary>
    [Serializable]
    public class MDQUOTESUBSCRIBE
    {
        private string reqId;
        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }

        private string cpName;
        public string CPNAME
        {
            get { return cpName; }
            set { cpName = value; }
        }


        private string ccyPair;
        public string CCYPAIR
        {
            get { return ccyPair; }
            set { ccyPair = value; }
        }


        /// <summary>
        /// The request type is stored as text, so the codes in the summary are matched as "1", "2"
        /// or "3", and any other string is kept unchanged.
        /// </summary>
        private string mdReqType;
        /// <summary>
        /// 1:询价
        /// 2:终止行情 Value to be used when cancelling/un-subscribing from market data.
        /// 3:更新行情，用于后续推送
        /// </summary>
        public string MDREQTYPE
        {
            get { return mdReqType; }
            set { mdReqType = value; }
        }


        /// <summary>
        /// The volume field is exposed through the property named VOLUMN, so callers must use that
        /// name to reach it.
        /// </summary>
        private string volume;
        /// <summary>
        /// 交易数量
        /// </summary>
        public string VOLUMN
        {
            get { return volume; }
            set { volume = value; }
        }


        private string dealCcy;
        /// <summary>
        /// 交易货币
        /// </summary>
        public string DEALCCY
        {
            get { return dealCcy; }
            set { dealCcy = value; }
        }


        private string target;
        /// <summary>
        /// 交易平台
        /// </summary>
        public string TARGET
        {
            get { return target; }
            set { target = value; }
        }
    }
}
