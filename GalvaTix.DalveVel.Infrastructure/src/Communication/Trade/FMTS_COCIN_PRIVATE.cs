namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 订单取消请求PRIVATE域
    /// </summary>
    public class FMTS_COCIN_PRIVATE
    {
        /// <summary>
        /// 订单取消用户（固定填07）
        /// </summary>
        public string ACCOUNT;

        /// <summary>
        /// 定价订单标识(固定填4)
        /// </summary>
        public string HANDLINST;

        /// <summary>
        /// 价格（取消指令报“0”）
        /// </summary>
        public string PRICE;

        /// <summary>
        /// 订单数量（取消指令固定报“0”）
        /// </summary>
        public string ORDERQTY;

        /// <summary>
        /// 目的市场（某些批发产品用做路由区分标志, 固定填2）
        /// </summary>
        public string EXDESTINATION;

        /// <summary>
        /// 交易代码(取消指令固定报“ALL”）
        /// </summary>
        public string SYMBOL;

        /// <summary>
        /// CFI代码（默认AG）
        /// </summary>
        public string CFICODE;

        /// <summary>
        /// 到期月份/年（取消指令固定报“0”）
        /// </summary>
        public string MATURITYMONTHYEAR;

        /// <summary>
        /// 买卖方向 
        /// </summary>
        public string SIDE;

        /// <summary>
        /// 定价时间
        /// </summary>
        public string TRANSACTTIME;

        /// <summary>
        /// 未成交数量
        /// </summary>
        public string CANCELQTY;

        /// <summary>
        /// 交易日期
        /// </summary>
        public string EXCHDATE;

        /// <summary>
        /// 经纪人申报标识
        /// </summary>
        public string ORDERSRC;

        /// <summary>
        /// 小行端订单号
        /// </summary>
        public string LOCALNO;

        /// <summary>
        /// 代理客户客户号
        /// </summary>
        public string CLIENTID;

        /// <summary>
        /// 代理客户会员号
        /// </summary>
        public string MEMBERID;
    }
}
