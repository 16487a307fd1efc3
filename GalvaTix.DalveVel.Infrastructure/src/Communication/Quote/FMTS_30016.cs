using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 快速成交请求报文
    /// </summary>
    [Serializable]
    public class FMTS_30016
    {
        /// <summary>
        /// Request ID for this query. Like every field here it is a plain string, so no format is
        /// enforced.
        /// </summary>
        public string ReqId { get; set; }

        /// <summary>
        /// 查询日期 
        /// </summary>
        public string ReqDate { get; set; }

        /// <summary>
        /// 报价编号
        /// </summary>
        public string QuotationNumber { get; set; }

        /// <summary>
        /// 处理结果: 处理成功Y 失败N
        /// </summary>
        public string Result { get; set; }

    }
}
