/*
 * Serializable carrier that holds a list of MDQUOTEUNSUBSCRIBE entries alongside identifying
 * strings and a time. The list has no initializer, so it is null until a caller assigns one.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10012
    {
        public List<Entity.Trade.MDQUOTEUNSUBSCRIBE> MDQUOTEUNSUBSCRIBELIST { get; set; }
        public DateTime REQTIME { get; set; }
        public string USERBRANCH { get; set; }
        public string REQID { get; set; }
        public string SUBID { get; set; }
        public string TRADE_MODE { get; set; }
    }
}
