/*
 * Defines the order status query request as PUBLIC and PRIVATE fields without XmlElement
 * attributes, so their names serve as element names. The header identifies the requester, and the
 * body filters by product, date range, today flag and status.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_OQRIN
    {
        public FMTS_OQRIN_PUBLIC PUBLIC;
        public FMTS_OQRIN_PRIVATE PRIVATE;
    }

    //订单状态查询请求
    public class FMTS_OQRIN_PUBLIC
    {
        public String REQID { get; set; }

        public String QURUSER { get; set; }

        public String QURUSERBRANCH { get; set; }

        /// <summary>
        /// Unlike the credit query header, this REQTIME is a DateTime rather than a string.
        /// </summary>
        public DateTime REQTIME { get; set; }
    }

    public class FMTS_OQRIN_PRIVATE
    {
        public String PRODID { get; set; }

        public String STARTDATE { get; set; }

        public String ENDDATE { get; set; }

        public String ISTODAY { get; set; }

        public String STATUS { get; set; }
    }
}
