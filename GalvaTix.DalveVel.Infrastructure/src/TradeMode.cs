namespace GalvaTix.DalveVel.Infrastructure
{
    /// <summary>
    /// Static mutable strings, like QuoteStatus. The values "1" and "2" differ from the TRDMODE
    /// codes documented on TRANSACTION.
    /// </summary>
    public class TradeMode
    {
        /// <summary>
        /// 是报价交易，价格来源于报价行报价
        /// </summary>
        public static string QUOTEMODE = "1";

        /// <summary>
        /// 直接交易，仅仅只需要输入交易量就可以直接交易
        /// 此交易方式价格来源于询价价格
        /// </summary>
        public static string TRADEMODE = "2";
    }
}
