using System;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    ///交易撮合应答报文（交易前置端到STP端）
    /// </summary>
    [Serializable]
    public class FMTS_TRDOU
    {
        /// <summary>
        /// 交易撮合应答公共域
        ///</summary>
        public FMTS_TRDOU_PUBLIC PUBLIC;
    }
}
