namespace GalvaTix.DalveVel.Infrastructure
{
    /// <summary>
    /// These are static fields, not const, so any code can reassign them at runtime, and they
    /// cannot be used as switch case labels.
    /// </summary>
    public class QuoteStatus
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public static string INITIATE = "1";

        /// <summary>
        /// 在线
        /// </summary>
        public static string SUBSCRIBE = "2";

        /// <summary>
        /// 交易
        /// </summary>
        public static string TRADE = "3";

        /// <summary>
        /// 超时
        /// </summary>
        public static string TIMEOUT = "4";
    }
}
