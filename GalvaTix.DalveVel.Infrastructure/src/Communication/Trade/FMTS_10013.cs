/*
 * Carries a list of MDQUOTEUNSUBSCRIBEACK entries and a RECTIME. The list is null unless assigned,
 * and RECTIME defaults to DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10013
    {
        public List<Entity.Trade.MDQUOTEUNSUBSCRIBEACK> MDQUOTEUNSUBSCRIBEACKLIST { get; set; }
        public DateTime RECTIME { get; set; }
    }
}
