using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 现货外汇市场前端外币交易记录查询响应-RTradeRecordRes(S)：FMTS_10019的一页交易明细
    /// </summary>
    [Serializable]
    public class FMTS_10019_RES
    {
        /// <summary>
        /// 报文序列编号，与请求的REQID相同
        /// </summary>
        public string REQID { get; set; }

        /// <summary>
        /// 查询总记录数(各页合计，非本页笔数)
        /// </summary>
        public string TOTALNUM { get; set; }

        /// <summary>
        /// 本页交易记录，自请求的QRYBEGINPOS起至多QRYNUMS笔
        /// </summary>
        public List<ORDER> ORDERS { get; set; }
    }
}
