using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 补单失效记录
    /// </summary>
    [Serializable]
    public class INVALIDRECORD
    {
        /// <summary>
        /// 第三方成交单编号
        /// </summary>
        private string m_TRADEID;
        /// <summary>
        /// 第三方成交单编号
        /// </summary>
        public string TRADEID
        {
            // TRADEID is the third-party trade number, not a CLORDID.
            get { return m_TRADEID; }
            set { m_TRADEID = value; }
        }

        /// <summary>
        ///补单状态
        /// 0：补单完成
        /// 1：补单不足
        /// 2：补单冲正
        /// </summary>
        private string m_STATUS;
        /// <summary>
        /// 补单状态
        /// </summary>
        public string STATUS
        {
            // "0" means completed, "1" means insufficient and "2" means reversed.
            get { return m_STATUS; }
            set { m_STATUS = value; }
        }
    
        /// <summary>
        /// 产品名称
        /// </summary>
        private string m_PRODID;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PRODID
        {
            // Named PRODID, but described as holding the product name.
            get { return m_PRODID; }
            set { m_PRODID = value; }
        }      
    }
}
