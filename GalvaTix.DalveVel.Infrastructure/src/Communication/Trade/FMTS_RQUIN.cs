using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// Class FMTS_RQUIN.
    /// </summary>
    [Serializable()]
    public class FMTS_RQUIN
    {
        /// <summary>
        /// The public
        /// </summary>
        public FMTS_RQUIN_PUBLIC PUBLIC;

        /// <summary>
        /// The private
        /// </summary>
        public FMTS_RQUIN_PRIVATE PRIVATE;
    }
}
