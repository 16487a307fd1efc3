namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// ////询价流水查询包PRIVATE域
    /// </summary>
    public class FMTS_CLIIN_PRIVATE
    {
        /// <summary>
        /// 询价请求ID
        /// </summary>
        public string SUBSCRIBEID;

        /// <summary>
        /// 风险传送编号
        /// </summary>
        public string RISKID;

        /// <summary>
        /// 币对
        /// </summary>
        public string CURRPAIR;

        /// <summary>
        /// 期限
        /// </summary>
        public string TENOR;

        /// <summary>
        /// 产品号
        /// </summary>
        public string PRODUCTID;

        /// <summary>
        /// 交易币种
        /// </summary>
        public string DEALCCY;

        /// <summary>
        /// 交易金额
        /// </summary>
        public string DEALAMT;

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TRADEDATE;

        /// <summary>
        /// 起息日
        /// </summary>
        public string VALUEDATE;

        /// <summary>
        /// 状态
        /// </summary>
        public string STATUS;

        /// <summary>
        /// 二段期限品种
        /// </summary>
        public string TENOR2;

        /// <summary>
        /// 二段起息日
        /// </summary>
        public string VALUEDATE2;
    }
}
