using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 估值应答报文 （交易前置端到STP端）
    /// </summary>
    [Serializable]
    public class FMTS_VALOU 
    {
        /// <summary>
        /// 估值应答公共域
        ///</summary>
        public FMTS_VALOU_PUBLIC PUBLIC;
    }
}
