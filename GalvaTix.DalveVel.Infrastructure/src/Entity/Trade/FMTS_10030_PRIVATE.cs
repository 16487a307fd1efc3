/*
 * Carries the business code, trade code and operation type for the inquiry trade as three string
 * properties that store whatever they are given, including null or empty text.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 询价交易（10030）
    /// </summary>
    [Serializable]
    public class FMTS_10030_PRIVATE
    {
        private string prod;
        private string tradeId;
        /// <summary>
        /// The operation type is not checked against any set of values; any string is kept as it
        /// is.
        /// </summary>
        private string operType;

        /// <summary>
        /// 交易管理系统业务代码
        /// </summary>
        public string PROD
        {
            get { return prod; }
            set { prod = value; }
        }

        /// <summary>
        /// 交易管理系统交易代码
        /// </summary>
        public string TRADEID
        {
            get { return tradeId; }
            set { tradeId = value; }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string OPERTYPE
        {
            get { return operType; }
            set { operType = value; }
        }
    }
}
