/*
 * Declares a single-method contract that accepts an FMTS_VALOU message.
 */
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;

namespace GalvaTix.DalveVel.DataManagers.Trade.Base
{
    public interface IFIQuoteCardSingleItemViewModel
    {
        void GetValou(FMTS_VALOU subou);
    }
}
