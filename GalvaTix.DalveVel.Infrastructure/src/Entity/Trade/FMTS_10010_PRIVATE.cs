/*
 * A serializable record of three string fields with no defaults or checks.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    using global::System;

    [Serializable]
    public class FMTS_10010_PRIVATE
    {
        public string CURRPAIR { get; set; }

        public string PROD { get; set; }

        public string TRDMODE { get; set; }
    }
}
