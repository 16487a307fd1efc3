/*
 * Describes one forward exchange fill notice: the client order and member identifiers, the
 * currency pair and target venue, the contract number, the open/close flag, the side, quantity,
 * price and fill type. Every value is a string held in its own private field and returned
 * unchanged, with no parsing, defaults or range checks. Unlike the other entity classes in this
 * namespace, it carries no [Serializable] attribute, so serializers that require that attribute
 * will not accept it.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 期汇成交通知
    /// </summary>
    public class FTRORDER
    {
        private string clOrdId;
        /// <summary>
        /// 客户端委托号
        /// </summary>
        public string CLORDID
        {
            get { return clOrdId; }
            set { clOrdId = value; }
        }

        private string memberId;
        /// <summary>
        /// 成员编号
        /// </summary>
        public string MEMBERID
        {
            get { return memberId; }
            set { memberId = value; }
        }


        private string clientId;
        /// <summary>
        /// 客户端编号
        /// </summary>
        public string CLIENTID
        {
            get { return clientId; }
            set { clientId = value; }
        }


        private string dealCcy;
        /// <summary>
        /// 交易货币对
        /// </summary>
        public string DEALCCY
        {
            get { return dealCcy; }
            set { dealCcy = value; }
        }


        private string target;
        /// <summary>
        /// 目标交易机构
        /// </summary>
        public string TARGET
        {
            get { return target; }
            set { target = value; }
        }


        private string contractId;
        /// <summary>
        /// 交易编号「会员自定义合约编码」
        /// </summary>
        public string CONTRACTID
        {
            get { return contractId; }
            set { contractId = value; }
        }


        /// <summary>
        /// Neither EOFLAG nor SHFLAG is limited to 0 and 1 by its setter.
        /// </summary>
        private string eoFlag;
        /// <summary>
        /// 报单标志，0-建仓；1-平仓
        /// </summary>
        public string EOFLAG
        {
            get { return eoFlag; }
            set { eoFlag = value; }
        }


        /// <summary>
        /// SIDE stores text, so the Buy and Sell codes in the summary must be compared as "1" and
        /// "2", not as numbers.
        /// </summary>
        private string side;
        /// <summary>
        /// 买卖方向
        ///
        /// Buy ＝ 1
        /// Sell ＝ 2
        /// </summary>
        public string SIDE
        {
            get { return side; }
            set { side = value; }
        }


        /// <summary>
        /// QTY and PRICE are text, and converting them, for example "1000000" to a decimal, is left
        /// to the reader of this object.
        /// </summary>
        private string qty;
        /// <summary>
        /// 数量「系统定义：优先单位为货币对的基准货币的金额」
        /// </summary>
        public string QTY
        {
            get { return qty; }
            set { qty = value; }
        }


        private string price;
        /// <summary>
        /// 报价「系统定义：即期或远期以货币对的即期汇率表示」
        /// </summary>
        public string PRICE
        {
            get { return price; }
            set { price = value; }
        }


        private string shFlag;
        /// <summary>
        /// 成交类型「0：完全成交；1：部分成交」
        /// </summary>
        public string SHFLAG
        {
            get { return shFlag; }
            set { shFlag = value; }
        }
    }
}
