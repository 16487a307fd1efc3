/*
 * Wraps a cancelled-trade record query response in a shared public part and a message-specific
 * private part. Both are plain settable references that start null and must be checked before use.
 */
using System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 智能交易前台撤销交易记录查询响应(S)-BCCTradeQueryRes
    /// </summary>
    [Serializable]
    public class FMTS_10030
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
        private FMTS_10030_PRIVATE _private;
        public FMTS_10030_PRIVATE PRIVATE
        {
            get { return _private; }
            set { _private = value; }
        }
    }
}
