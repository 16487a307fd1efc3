using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_QTRFS
    {
        /// <summary>
        /// 币种对
        /// </summary>
        public string CURRPAIR;
        /// <summary>
        /// 期限
        /// </summary>
        public string TENOR;
        /// <summary>
        /// 买入价
        /// </summary>
        public string BID;
        /// <summary>
        /// 卖出价
        /// </summary>
        public string ASK;
        /// <summary>
        /// 中间价
        /// </summary>
        public string MID;
    }
}
