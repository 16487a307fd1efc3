/*
 * Defines the data shapes for querying trades. FMTS_COROU_PUBLIC carries each trade's identifying
 * and status fields, and FMTS_COROU_PRIVATE carries its price, quantity, account and origin
 * details. FMTS_CTQIN and FMTS_CTQOU add no members to the paged request and response bases they
 * extend, so their paging behavior comes entirely from those bases. FMTS_CTQIN_PRIVATE adds
 * trade-specific filters to the inherited paging fields. Almost every value is a string, so any
 * parsing or range checking falls to the code that produces or reads these objects.
 */
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    //成交单关键信息列表
    public class FMTS_COROU_PUBLIC
    {
        public String REQID { get; set; }

        public String RISKID { get; set; }

        public String PROD { get; set; }

        public String TARGET { get; set; }

        public String CLORDERID { get; set; }

        public String ORDERID { get; set; }
        //成交编号
        public String EXECID { get; set; }

        public String QUOTEID { get; set; }

        public String TRADETYPE { get; set; }

        public String ORDERTYPE { get; set; }

        public String TIMEINFORCE { get; set; }

        public String HANDLINST { get; set; }

        public String EXECTYPE { get; set; }

        public String ORDSTATUS { get; set; }

        public String FutSettDate { get; set; }
        //买卖方向
        public String SIDE { get; set; }

        /// <summary>
        /// RECTIME is the only DateTime in this class; every other field, including TRANSACTTIME
        /// and FutSettDate, is text that callers must parse themselves.
        /// </summary>
        public DateTime RECTIME { get; set; }

        public String TRANSACTTIME { get; set; }
    }

    //成交单详细信息列表
    public class FMTS_COROU_PRIVATE
    {
        /// <summary>
        /// Price and quantity fields are strings, and nothing here keeps CUMQTY plus LEAVESQTY
        /// equal to ORDERQTY or LASTQTY within CUMQTY.
        /// </summary>
        public String LASTPX { get; set; }

        public String CUMQTY { get; set; }

        public String CURRENCY { get; set; }

        public String ACCOUNT { get; set; }

        public String PRODUCTNAME { get; set; }

        public String ORDERQTY { get; set; }

        public String LEAVESQTY { get; set; }

        public String LASTQTY { get; set; }

        public String ISPARTIALFILL { get; set; }

        public String SPOTRATE { get; set; }

        public String AMOUNT { get; set; }

        public String EXCHDATE { get; set; }
        /// <summary>
        /// //客户代码
        /// </summary>
        public String MEMBERID { get; set; }       

        public String CLIENTID { get; set; }

        public String EOFLAG { get; set; }

        public String SHFLAG { get; set; }

        public String LOCALNO { get; set; }

        public String ARBICONTRACTID { get; set; }

        public String ORDERSORT { get; set; }

        public String ORDERSRC { get; set; }

        public String ORIGCLORDID { get; set; }
    }

    //成交单查询请求
    [Serializable]
    public class FMTS_CTQIN : GalvaTix.DalveVel.Infrastructure.Communication.Inquiry.PagedQueryRequest
    {
        /// <summary>
        /// The explicit parameterless constructor gives serializers a public way to create the
        /// object, and it adds no state beyond the paged base.
        /// </summary>
        public FMTS_CTQIN()
        {
        }
    }

    //成交单查询响应
    [Serializable]
    public class FMTS_CTQOU : GalvaTix.DalveVel.Infrastructure.Communication.Inquiry.PagedQueryResponse
    {
        /// <summary>
        /// Like the request type, this only inherits the paged response shape and adds no fields of
        /// its own.
        /// </summary>
        public FMTS_CTQOU()
        {
        }
    }

    /// <summary>
    /// Adds three date ranges (price, settlement and a general start and end) plus TRDMODE to the
    /// inherited paging fields, all as unvalidated strings.
    /// </summary>
    [Serializable]
    public class FMTS_CTQIN_PRIVATE : GalvaTix.DalveVel.Infrastructure.Communication.Inquiry.PagedQueryRequestPrivate
    {
        public string PRICESTARTDATE { get; set; }

        public string PRICEENDDATE { get; set; }

        public string SETSTARTDATE { get; set; }

        public string SETENDDATE { get; set; }

        public string STARTDATE { get; set; }

        public string ENDDATE { get; set; }

        public string TRDMODE { get; set; }
    }
}
