using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_QUOPO
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        public string REQID;
        /// <summary>
        /// 订阅ID
        /// </summary>
        public string SUBSCRIBEID;
        /// <summary>
        /// 买入汇率
        /// </summary>
        public string BID;
        /// <summary>
        /// 卖出汇率
        /// </summary>
        public string ASK;
        /// <summary>
        /// 改币种后的币种对
        /// </summary>
        public string CURR1;
        /// <summary>
        /// 改币种后的买入汇率
        /// </summary>
        public string BID1;
        /// <summary>
        /// 改币种后的卖出汇率
        /// </summary>
        public string ASK1;
        /// <summary>
        /// 改币种后的币种对
        /// </summary>
        public string CURR2;
        /// <summary>
        /// 改币种后的买入汇率
        /// </summary>
        public string BID2;
        /// <summary>
        /// 改币种后的卖出汇率
        /// </summary>
        public string ASK2;
        /// <summary>
        /// Like the rates, these stay as text, so the exact digits received are passed on
        /// unchanged.
        /// </summary>
        public string QUOTETIME;
        public string BIDSALEPOINT;
        public string ASKSALEPOINT;
        /// <summary>
        /// 期限
        /// </summary>
        public string TENOR;
        /// <summary>
        /// CURR1 and CURR2 each have their own BID and ASK fields, set side by side rather than in
        /// a list, so another pair would need new fields.
        /// </summary>
        public string SCENE;
    }
}
