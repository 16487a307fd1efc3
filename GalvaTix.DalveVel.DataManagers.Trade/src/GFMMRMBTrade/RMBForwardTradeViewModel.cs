/*
 * Declares a ForwardTradeViewModel subtype that adds no members and only chains the base
 * constructor.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMRMBTrade
{
    public class RMBForwardTradeViewModel : GFMMForwardTrade.ForwardTradeViewModel
    {
        public RMBForwardTradeViewModel()
            : base()
        { 
        }
       
    }
}
