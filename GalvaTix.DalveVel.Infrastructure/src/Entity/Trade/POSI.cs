using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 实时持仓查询应答明细域 POSI
    /// </summary>
    [Serializable]
    public class POSI
    {
        /// <summary>
        /// 产品标识
        /// </summary>
        private string m_TARGET;
        /// <summary>
        /// 产品标识
        /// </summary>
        public string TARGET
        {

            // Here TARGET is a product code, unlike the order mode it holds in PENDINGORDERITEM.
            get { return m_TARGET; }
            set { m_TARGET = value; }
        }
       
        /// <summary>
        ///交易日期
        /// </summary>
        private string m_EXCHDATE;
        /// <summary>
        ///交易日期
        /// </summary>
        public string EXCHDATE
        {

            get { return m_EXCHDATE; }
            set { m_EXCHDATE = value; }
        }

        /// <summary>
        ///席位号
        /// </summary>
        private string m_MEMBERID;
        /// <summary>
        ///席位号
        /// </summary>
        public string MEMBERID
        {

            get { return m_MEMBERID; }
            set { m_MEMBERID = value; }
        }
        /// <summary>
        ///客户号
        /// </summary>
        private string m_CLIENT;
        /// <summary>
        ///客户号
        /// </summary>
        public string CLIENT
        {

            // This is named CLIENT, where PENDINGORDERITEM uses CLIENTID, so mapping between the
            // two types must pair the fields by hand.
            get { return m_CLIENT; }
            set { m_CLIENT = value; }
        }
        /// <summary>
        ///合约ID
        /// </summary>
        private string m_CONTRACTID;
        /// <summary>
        ///合约ID
        /// </summary>
        public string CONTRACTID
        {

            get { return m_CONTRACTID; }
            set { m_CONTRACTID = value; }
        }
        /// <summary>
        ///组合合约ID
        /// </summary>
        private string m_ARBICONTRACTID;
        /// <summary>
        ///组合合约ID
        /// </summary>
        public string ARBICONTRACTID
        {

            get { return m_ARBICONTRACTID; }
            set { m_ARBICONTRACTID = value; }
        }
        /// <summary>
        ///交易标志
        /// </summary>
        private string m_SHFLAG;
        /// <summary>
        ///交易标志
        /// </summary>
        public string SHFLAG
        {

            get { return m_SHFLAG; }
            set { m_SHFLAG = value; }
        }
        /// <summary>
        ///上一交易日买持仓数量
        /// </summary>
        private string m_LASTBUYQTY;
        /// <summary>
        ///上一交易日买持仓数量
        /// </summary>
        public string LASTBUYQTY
        {

            // Prior-day quantities are separate from today's open and offset counts, so a net
            // position has to combine all of them after parsing each string.
            get { return m_LASTBUYQTY; }
            set { m_LASTBUYQTY = value; }
        }
        /// <summary>
        ///上一交易日卖持仓数量
        /// </summary>
        private string m_LASTSELLQTY;
        /// <summary>
        ///上一交易日卖持仓数量
        /// </summary>
        public string LASTSELLQTY
        {

            get { return m_LASTSELLQTY; }
            set { m_LASTSELLQTY = value; }
        }
        /// <summary>
        ///今日买开数量
        /// </summary>
        private string m_BUYOPENQTY;
        /// <summary>
        ///今日买开数量
        /// </summary>
        public string BUYOPENQTY
        {

            get { return m_BUYOPENQTY; }
            set { m_BUYOPENQTY = value; }
        }
        /// <summary>
        ///今日卖开数量
        /// </summary>
        private string m_SELLOPENQTY;
        /// <summary>
        ///今日卖开数量
        /// </summary>
        public string SELLOPENQTY
        {

            get { return m_SELLOPENQTY; }
            set { m_SELLOPENQTY = value; }
        }
        /// <summary>
        ///今日买平数量
        /// </summary>
        private string m_BUYOFFSETQTY;
        /// <summary>
        ///今日买平数量
        /// </summary>
        public string BUYOFFSETQTY
        {

            get { return m_BUYOFFSETQTY; }
            set { m_BUYOFFSETQTY = value; }
        }
        /// <summary>
        ///今日卖平数量
        /// </summary>
        private string m_SELLOFFSETQTY;
        /// <summary>
        ///今日卖平数量
        /// </summary>
        public string SELLOFFSETQTY
        {

            get { return m_SELLOFFSETQTY; }
            set { m_SELLOFFSETQTY = value; }
        }
        /// <summary>
        ///买开冻结数量
        /// </summary>
        private string m_BUYOPENFROZENQTY;
        /// <summary>
        ///买开冻结数量
        /// </summary>
        public string BUYOPENFROZENQTY
        {

            // Frozen quantities are held by working orders and are recorded apart from the filled
            // open and offset quantities.
            get { return m_BUYOPENFROZENQTY; }
            set { m_BUYOPENFROZENQTY = value; }
        }
        /// <summary>
        ///卖开冻结数量
        /// </summary>
        private string m_SELLOPENFROZENQTY;
        /// <summary>
        ///卖开冻结数量
        /// </summary>
        public string SELLOPENFROZENQTY
        {

            get { return m_SELLOPENFROZENQTY; }
            set { m_SELLOPENFROZENQTY = value; }
        }
        /// <summary>
        ///上一交易日买平冻结数量
        /// </summary>
        private string m_LASTBUYOFFSETFROZENQTY;
        /// <summary>
        ///上一交易日买平冻结数量
        /// </summary>
        public string LASTBUYOFFSETFROZENQTY
        {

            // The prior-day offset freeze is separate from today's offset freeze, for both buy and
            // sell.
            get { return m_LASTBUYOFFSETFROZENQTY; }
            set { m_LASTBUYOFFSETFROZENQTY = value; }
        }
        /// <summary>
        ///买平冻结数量
        /// </summary>
        private string m_BUYOFFSETFROZENQTY;
        /// <summary>
        ///买平冻结数量
        /// </summary>
        public string BUYOFFSETFROZENQTY
        {

            get { return m_BUYOFFSETFROZENQTY; }
            set { m_BUYOFFSETFROZENQTY = value; }
        }
        /// <summary>
        ///上一交易日卖平冻结数量
        /// </summary>
        private string m_LASTSELLOFFSETFROZENQTY;
        /// <summary>
        ///上一交易日卖平冻结数量
        /// </summary>
        public string LASTSELLOFFSETFROZENQTY
        {

            get { return m_LASTSELLOFFSETFROZENQTY; }
            set { m_LASTSELLOFFSETFROZENQTY = value; }
        }
        /// <summary>
        ///卖平冻结数量
        /// </summary>
        private string m_SELLOFFSETFROZENQTY;
        /// <summary>
        ///卖平冻结数量
        /// </summary>
        public string SELLOFFSETFROZENQTY
        {

            get { return m_SELLOFFSETFROZENQTY; }
            set { m_SELLOFFSETFROZENQTY = value; }
        }
    }
}
