/*
 * Declares a subtype of RMBForwardTradeViewModel that adds no members and only chains the base
 * constructor.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMMetalTrade
{
    public class NobelMetalForwardTradeViewModel : GFMMRMBTrade.RMBForwardTradeViewModel
    {
        public NobelMetalForwardTradeViewModel()
            :base()
        { 
        }
       
    }
}
