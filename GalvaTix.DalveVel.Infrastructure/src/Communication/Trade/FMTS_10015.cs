/*
 * Serializable carrier of fourteen string properties and one DateTime, with no logic. Code and
 * status values such as EXECTYPE, ORDSTATUS and ERRORCODE are free text, so the type does not
 * restrict them to any fixed set.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10015
    {
        public string REQID { get; set; }
        public string MDREQID { get; set; }
        public string CLORDERID { get; set; }
        public string ORDERID { get; set; }
        public string EXECID { get; set; }
        public string EXECTYPE { get; set; }
        public string ORDSTATUS { get; set; }
        public string ORDREJREASON { get; set; }
        public string TEXT { get; set; }
        /// <summary>
        /// RECTIME is non-nullable and reads as DateTime.MinValue when never set.
        /// </summary>
        public DateTime RECTIME { get; set; }
        public string ERRORCODE { get; set; }
        public string TRADETYPE { get; set; }
        public string RISKID { get; set; }
        public string PROD { get; set; }
        public string TARGET { get; set; }
    }
}
