using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 估值请求报文（交易前置端到STP端）
    /// </summary>
    [Serializable]
    public class FMTS_VALIN
    {
        /// <summary>
        /// 估值公共请求域
        ///</summary>
        public FMTS_VALIN_PUBLIC PUBLIC;
        
        /// <summary>
        /// 估值私有请求域
        ///</summary>
        public FMTS_VALIN_PRIVATE PRIVATE;       
    }
}
