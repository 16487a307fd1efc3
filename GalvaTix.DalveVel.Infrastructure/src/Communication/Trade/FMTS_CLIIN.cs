/*
 * Groups one FMTS_CLIIN_PUBLIC header and one FMTS_CLIIN_PRIVATE body as public fields.
 */
namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [global::System.Serializable()]
    public class FMTS_CLIIN
    {
        public FMTS_CLIIN_PUBLIC PUBLIC;

        public FMTS_CLIIN_PRIVATE PRIVATE;
    }
}
