/*
 * Serializable two-part request whose PUBLIC header has the same field names as the header in
 * FMTS_CANFI. Both PUBLIC and PRIVATE are null until assigned.
 */
using System;
using System.Xml.Serialization;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 订阅报文请求
    /// </summary>
    [Serializable]
    public class FMTS_SUBIN
    {
        public SUBIN_PUBLIC PUBLIC;

        public SUBIN_PRIVATE PRIVATE;
    }
    public class SUBIN_PUBLIC
    {
        public string REQID;
        public string QURUSER;
        public string QURUSERBRANCH;
        public string REQTIME;
    }

    /// <summary>
    /// TENOR2 and VALUEDATE2 are a second tenor and value date next to TENOR and VALUEDATE. DEALAMT
    /// is text, so no amount parsing happens here.
    /// </summary>
    public class SUBIN_PRIVATE
    {
        public string CURRPAIR;
        public string TENOR;
        public string PRODUCTID;
        public string DEALCCY;
        public string DEALAMT;
        public string TRADEDATE;
        public string VALUEDATE;
        public string TENOR2;
        public string VALUEDATE2;
        public string BUSITYPE;
    }
}
