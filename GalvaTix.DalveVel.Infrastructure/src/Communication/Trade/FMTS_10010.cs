/*
 * Groups an FMTS_COMMONIN object under PUBLIC and an FMTS_10010_PRIVATE object under PRIVATE.
 * Neither has an initializer, so both stay null until assigned.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10010
    {
        public Communication.Inquiry.FMTS_COMMONIN PUBLIC { get; set; }

        public Entity.Trade.FMTS_10010_PRIVATE PRIVATE { get; set; }
    }
}
