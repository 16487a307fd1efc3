/*
 * Serializable data carrier with one DateTime and fourteen string properties and no behaviour.
 * Values that look numeric, such as VOLUMN and VOLUMN2, are held as text, so whoever fills or
 * reads the object does any parsing.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10009
    {
        /// <summary>
        /// REQTIME is a non-nullable DateTime, so an instance that never has it assigned carries
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime REQTIME { get; set; }
        public string BRANCH { get; set; }
        public string REQID { get; set; }
        public string CPNAME { get; set; }
        public string CCYPAIR { get; set; }
        public string MDREQTYPE { get; set; }
        public string VOLUMN { get; set; }
        public string DEALCCY { get; set; }
        public string TARGET { get; set; }
        public string NEARTENOR { get; set; }
        public string FARTENOR { get; set; }
        public string VOLUMN2 { get; set; }
        public string PROD { get; set; }
        public string TRADETYPE { get; set; }
        public string TRADE_MODE { get; set; }
    }
}
