namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 订单取消请求PUBLIC域
    /// </summary>
    public class FMTS_COCIN_PUBLIC
    {
        /// <summary>
        /// 请求编号
        /// </summary>
        public string REQID;

        /// <summary>
        /// 原始订单ID
        /// </summary>
        public string ORIGCLORDID;

        /// <summary>
        /// 目的地系统
        /// </summary>
        public string TARGET;

        /// <summary>
        /// 产品或交易类型
        /// </summary>
        public string PROD;

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TRADETYPE;

        /// <summary>
        /// 请求时间
        /// </summary>
        public string REQTIME;

        /// <summary>
        /// 小行下挂NCCT机构号
        /// </summary>
        public string BRANCH;

        /// <summary>
        /// 交易子类型
        /// </summary>
        public string TRADESUBTYPE;

        /// <summary>
        /// 交易模式
        /// </summary>
        public string TRADE_MODE;
       
    }
}
