using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 黄金交易行情推送实体
    /// </summary>
    [Serializable]
    public class QUOTEENTITY_FT:QUOTEENTITY
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        private string m_PRODUCTNAME;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PRODUCTNAME
        {
            // This extends QUOTEENTITY, so a QUOTEENTITY_FT can pass wherever a base quote is
            // expected; callers need a type check to read these extra fields.
            get { return m_PRODUCTNAME; }
            set { m_PRODUCTNAME = value; }
        }

        /// <summary>
        /// 证券类型
        /// </summary>
        private string m_SECURITYTYPE;
        /// <summary>
        /// 证券类型
        /// </summary>
        public string SECURITYTYPE
        {
            get { return m_SECURITYTYPE; }
            set { m_SECURITYTYPE = value; }
        }

        /// <summary>
        /// 证券说明
        /// </summary>
        private string m_SECURITYDESC;
        /// <summary>
        /// 证券说明
        /// </summary>
        public string SECURITYDESC
        {
            get { return m_SECURITYDESC; }
            set { m_SECURITYDESC = value; }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        private string m_SYMBOL;
        /// <summary>
        /// 证券代码
        /// </summary>
        public string SYMBOL
        {
            get { return m_SYMBOL; }
            set { m_SYMBOL = value; }
        }


        /// <summary>
        /// 期限/到期间隔
        /// </summary>
        private string m_TENOR;
        /// <summary>
        /// 期限/到期间隔
        /// </summary>
        public string TENOR
        {
            get { return m_TENOR; }
            set { m_TENOR = value; }
        }

        /// <summary>
        /// 报价ID
        /// </summary>
        private string m_QUOTEID;
        /// <summary>
        /// 报价ID
        /// </summary>
        public string QUOTEID
        {
            // QUOTEID identifies the quote itself, separate from the subscription IDs REQID and
            // MDREQID in the base class.
            get { return m_QUOTEID; }
            set { m_QUOTEID = value; }
        }
    }
}
