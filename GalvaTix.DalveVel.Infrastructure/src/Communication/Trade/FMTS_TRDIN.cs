using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 交易撮合请求报文（交易前置端到STP端）
    /// </summary>
    [Serializable]
    public class FMTS_TRDIN
    {
        /// <summary>
        /// 交易执行请求公共域
        ///</summary>
        public FMTS_TRDIN_PUBLIC PUBLIC;

        /// <summary>
        /// 交易执行请求私有域
        ///</summary>
        public FMTS_TRDIN_PRIVATE PRIVATE;

    }
}
