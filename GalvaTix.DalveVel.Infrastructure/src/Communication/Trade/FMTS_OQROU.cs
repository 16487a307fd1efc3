/*
 * Defines the order status query reply. Its header echoes the request's REQID and requester fields
 * but not REQTIME, and its body holds the matching ORDERRECORD entries as a public list field.
 */
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_OQROU
    {
        public FMTS_OQROU_PUBLIC PUBLIC;

        public FMTS_OQROU_PRIVATE PRIVATE;
    }

    //订单状态查询响应
    public class FMTS_OQROU_PUBLIC
    {
        public String REQID { get; set; }

        public String QURUSER { get; set; }

        public String QURUSERBRANCH { get; set; }
        
    }

    public class FMTS_OQROU_PRIVATE
    {
        /// <summary>
        /// The field is never initialized here and may be null when no records are set.
        /// </summary>
        public List<ORDERRECORD> ORDERRECORDS;
    }
}
