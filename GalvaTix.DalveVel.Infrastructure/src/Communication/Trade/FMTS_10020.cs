/*
 * Groups a trade record query response into a shared public part and a message-specific private
 * part, each a plain settable reference. Both start null, so a reader must check each one before
 * dereferencing it.
 */
using System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 现货外汇市场前端外币交易记录查询响应-RTradeRecordRes(S)
    /// </summary>
    [Serializable]
    public class FMTS_10020
    {
        /// <summary>
        /// 公共区域对象
        /// </summary>		
        private FMTS_COMMONIN _public;
        public FMTS_COMMONIN PUBLIC
        {
            get { return _public; }
            set { _public = value; }
        }
        /// <summary>
        /// 私有区域对象
        /// </summary>		
        private FMTS_10020_PRIVATE _private;
        public FMTS_10020_PRIVATE PRIVATE
        {
            get { return _private; }
            set { _private = value; }
        }
    }
}
