/*
 * Serializable set of eight string properties with no logic. TS, RATEDECIMAL and AUTODEALWAITTIME
 * are kept as text, so callers convert them before using them as numbers or times.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10011
    {
        public string REQID { get; set; }
        public string TS { get; set; }
        public string ERRCODE { get; set; }
        public string ERRMSG { get; set; }
        public string CURRPAIR { get; set; }
        public string RATEDECIMAL { get; set; }
        public string AUTODEALFLAG { get; set; }
        public string AUTODEALWAITTIME { get; set; }
    }
}
