/*
 * Holds one commodity deal row for display and early termination, filled field by field from a
 * TRANSACTION record by Init on top of the shared DealItem columns. IsSelected is the only
 * property that raises change notification, so a bound checkbox reflects it.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    /// <summary>
    /// 大宗商品成交明细
    /// </summary>
    public class ComDealItem : DealItem
    {
        /// <summary>
        /// Every commodity-specific property stays null until Init is called.
        /// </summary>
        public ComDealItem() : base() { }

        /// <summary>
        /// 交易对手
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 商品代码
        /// </summary>
        public string ComCode { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public string ComType { get; set; }

        /// <summary>
        /// 定价日
        /// </summary>
        public string PriceDate { get; set; }

        /// <summary>
        /// 结算币种
        /// </summary>
        public string SetCCY { get; set; }

        /// <summary>
        /// 交易数量（手）
        /// </summary>
        public string TradeNum { get; set; }

        /// <summary>
        /// Backing field for IsSelected. Assign it only through the property so bindings are
        /// notified.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// 是否选中(提前终止时勾选要终止的成交)
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Notification is raised only on a real change, so setting the same value again
                // does nothing.
                if (value != isSelected)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// 由成交记录生成明细，成交编号为合约编号
        /// </summary>
        public void Init(TRANSACTION msg)
        {
            // The row is keyed by contract id, not by a transaction sequence.
            this.TradeId = msg.CONTRACTID;
            // Target is filled from MARKET.
            this.Target = msg.MARKET;
            this.ProdCode = msg.PRODCODE;
            // CcyPair reuses PRODCODE, so inherited columns keyed on the currency pair show the
            // product code for commodity deals.
            this.CcyPair = msg.PRODCODE;
            this.ComCode = msg.COMCODE;
            this.ComType = msg.COMTYPE;
            this.Tenor = msg.TENOR;
            this.TradeDate = msg.TRADEDATE;
            this.PriceDate = msg.PRICEDATE;
            // The settlement date becomes the base ValueDate.
            this.ValueDate = msg.SETDATE;
            this.SetCCY = msg.SETCCY;
            this.DealCurrency = msg.QUOTECCY;
            this.TradeNum = msg.TRADENUM;
            // Volumn takes the dealt amount, while TradeNum keeps the lot count separately.
            this.Volumn = msg.DEALTAMT;
            this.Price = msg.PRICE;
            // Only the exact string "0" means 买, as for the FX deals.
            if ("0".Equals(msg.DIRECTION))
            {
                this.TradeDirection = "买";
            }
            else
            {
                // Any other value, including null or empty, becomes 卖.
                this.TradeDirection = "卖";
            }
            this.UserId = msg.TRADER;
            this.Branch = msg.QUOTEBRANCH;
            this.DealTime = msg.TRADETIME;
            this.TrdMode = msg.TRDMODE;
            this.AutoDealFlag = msg.AUTODEALFLAG;
            this.RecordStatus = msg.RECORDSTATUS;
        }
    }
}
