/*
 * Declares a ForwardTradeViewModel subtype that adds no members and only chains the base
 * constructor.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMOSRMBTrade
{
    public class OffShoreRMBForwardTradeViewModel :GFMMForwardTrade.ForwardTradeViewModel
    {
        public OffShoreRMBForwardTradeViewModel()
            : base()
        { 
        }
    }
}
