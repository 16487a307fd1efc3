using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 汇率报价订阅返回信息
    /// </summary>
    [Serializable]
    public class FMTS_CQTOU
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        public string REQID;
        /// <summary>
        /// 交易时间
        /// </summary>
        public string TS;
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ERRCODE;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ERRMSG;

      
    }
}
