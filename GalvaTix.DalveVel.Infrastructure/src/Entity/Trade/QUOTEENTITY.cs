using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 行情推送实体
    /// </summary>
    [Serializable]
    public class QUOTEENTITY
    {
        /// <summary>
        /// ICBC请求订阅行情唯一编号
        /// </summary>
        private string m_ReqID;
        /// <summary>
        /// ICBC请求订阅行情唯一编号
        /// </summary>
        public string REQID
        {
            // The backing field is m_ReqID while the property is REQID; serializers that use
            // fields see the first name, and those that use properties see the second.
            get { return m_ReqID; }
            set { m_ReqID = value; }
        }
     
        /// <summary>
        /// 市场数据请求号
        /// </summary>
        private string m_MDREQID;
        /// <summary>
        /// 市场数据请求号
        /// </summary>
        public string MDREQID
        {
            get { return m_MDREQID; }
            set { m_MDREQID = value; }
        }

        /// <summary>
        /// 货币对
        /// </summary>
        private string m_CCYPAIR;
        /// <summary>
        /// 货币对
        /// </summary>
        public string CCYPAIR
        {
            get { return m_CCYPAIR; }
            set { m_CCYPAIR = value; }
        }

        /// <summary>
        /// 产品标识
        /// </summary>
        private string m_PROD;
        /// <summary>
        /// 产品标识
        /// </summary>
        public string PROD
        {
            get { return m_PROD; }
            set { m_PROD = value; }
        }

        /// <summary>
        /// 交易类型
        /// </summary>
        private string m_TRADETYPE;
        /// <summary>       
        /// 交易类型
        /// </summary>
        public string TRADETYPE
        {
            get { return m_TRADETYPE; }
            set { m_TRADETYPE = value; }
        }

        /// <summary>
        /// 交易方式
        /// </summary>
        private string m_RISKID;
        /// <summary>
        /// 交易方式
        /// </summary>
        public string RISKID
        {
            get { return m_RISKID; }
            set { m_RISKID = value; }
        }

        /// <summary>
        /// 所属分支机构
        /// </summary>
        private string m_BRANCH;
        /// <summary>
        /// 所属分支机构
        /// </summary>
        public string BRANCH
        {
            get { return m_BRANCH; }
            set { m_BRANCH = value; }
        }

        /// <summary>
        /// 全片市场数据更新信息
        /// </summary>
        private List<MDQUOTEUPDATE> m_MDQUOTEUPDATELIST;
        /// <summary>
        /// 全片市场数据更新信息
        /// </summary>
        public List<MDQUOTEUPDATE> MDQUOTEUPDATELIST
        {
            // This list is null until it is assigned; it is not created in the constructor, so
            // check for null before iterating it.
            get { return m_MDQUOTEUPDATELIST; }
            set { m_MDQUOTEUPDATELIST = value; }
        }

        /// <summary>
        ///交易模式
        /// </summary>
        private string m_TARGET;
        /// <summary>
        ///交易模式
        /// </summary>
        public string TARGET
        {
            // TARGET holds the trade mode in a quote but other meanings in the other records.
            get { return m_TARGET; }
            set { m_TARGET = value; }
        }
      
        /// <summary>
        ///交割日
        /// </summary>
        private string m_VALUEDATE;
        /// <summary>
        /// 交割日
        /// </summary>
        public string VALUEDATE
        {
            get { return m_VALUEDATE; }
            set { m_VALUEDATE = value; }
        }
        
        /// <summary>
        /// 近端交割日期
        /// </summary>
        private string m_VALUEDATE2;
        /// <summary>
        /// 近端交割日期
        /// </summary>
        public string VALUEDATE2
        {
            // VALUEDATE2 is the near-end date, while VALUEDATE holds the general delivery date.
            get { return m_VALUEDATE2; }
            set { m_VALUEDATE2 = value; }
        }

        /// <summary>
        /// 即期日期
        /// </summary>
        private string m_SPOTDATE;
        /// <summary>
        /// 即期日期
        /// </summary>
        public string SPOTDATE
        {
            get { return m_SPOTDATE; }
            set { m_SPOTDATE = value; }
        }

        /// <summary>
        ///当日开盘价
        /// </summary>
        private string m_OPENPX;
        /// <summary>
        ///当日开盘价
        /// </summary>
        public string OPENPX
        {
            get { return m_OPENPX; }
            set { m_OPENPX = value; }
        }
       
        /// <summary>
        /// 当天最高价
        /// </summary>
        private string m_HighPx;
        /// <summary>
        /// 当天最高价
        /// </summary>
        public string HIGHPX
        {
            get { return m_HighPx; }
            set { m_HighPx = value; }
        }
        

        /// <summary>
        /// 当天最低价
        /// </summary>
        private string m_LowPx;
        /// <summary>
        /// 当天最低价
        /// </summary>
        public string LOWPX
        {
            get { return m_LowPx; }
            set { m_LowPx = value; }
        }
      

        /// <summary>
        /// 最新价格
        /// </summary>
        private string m_LastPx;
        /// <summary>
        /// 最新价格
        /// </summary>
        public string LASTPX
        {
            get { return m_LastPx; }
            set { m_LastPx = value; }
        }
        

        /// <summary>
        ///买方数量
        /// </summary>
        private string m_BIDSIZE;
        /// <summary>
        ///买方数量
        /// </summary>
        public string BIDSIZE
        {
            get { return m_BIDSIZE; }
            set { m_BIDSIZE = value; }
        }
        

        /// <summary>
        ///买方报价
        /// </summary>
        private string m_BIDPRICE1;
        /// <summary>
        ///买方报价
        /// </summary>
        public string BIDPRICE1
        {
            // Only level 1 is carried; BIDPRICE1 pairs with BIDSIZE and ASKPRICE1 pairs with
            // OFFERSIZE.
            get { return m_BIDPRICE1; }
            set { m_BIDPRICE1 = value; }
        }
      

        /// <summary>
        ///卖方报价
        /// </summary>
        private string m_ASKPRICE1;
        /// <summary>
        ///卖方报价
        /// </summary>
        public string ASKPRICE1
        {
            get { return m_ASKPRICE1; }
            set { m_ASKPRICE1 = value; }
        }
       

        /// <summary>
        /// 卖方数量
        /// </summary>
        private string m_OFFERSIZE;
        /// <summary>
        /// 卖方数量
        /// </summary>
        public string OFFERSIZE
        {
            get { return m_OFFERSIZE; }
            set { m_OFFERSIZE = value; }
        }
      

        /// <summary>
        /// 交易量
        /// </summary>
        private string m_QTY;
        /// <summary>
        /// 交易量
        /// </summary>
        public string QTY
        {
            get { return m_QTY; }
            set { m_QTY = value; }
        }
       

        /// <summary>
        ///未平仓合约数
        /// </summary>
        private string m_OPENINTEREST;
        /// <summary>
        ///未平仓合约数
        /// </summary>
        public string OPENINTEREST
        {
            get { return m_OPENINTEREST; }
            set { m_OPENINTEREST = value; }
        }
        

        /// <summary>
        ///昨日收盘价
        /// </summary>
        private string m_PRECLOSEPX;
        /// <summary>
        ///昨日收盘价
        /// </summary>
        public string PRECLOSEPX
        {
            get { return m_PRECLOSEPX; }
            set { m_PRECLOSEPX = value; }
        }
       

        /// <summary>
        ///最终结算价
        /// </summary>
        private string m_SETLPX;
        /// <summary>
        ///最终结算价
        /// </summary>
        public string SETLPX
        {
            // SETLPX is the final settlement price and PRIORSETLPX the previous one; both are
            // strings that may be empty when no settlement exists.
            get { return m_SETLPX; }
            set { m_SETLPX = value; }
        }
        

        /// <summary>
        ///前结算价
        /// </summary>
        private string m_PRIORSETLPX;
        /// <summary>
        ///前结算价
        /// </summary>
        public string PRIORSETLPX
        {
            get { return m_PRIORSETLPX; }
            set { m_PRIORSETLPX = value; }
        }
    }
}
