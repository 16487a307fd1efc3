/*
 * Declares a SwapTradeViewModel subtype that adds no members; its constructor just calls the base
 * constructor.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMOSRMBTrade
{
    public class OffShoreRMBSwapTradeViewModel : GFMMSwapTrade.SwapTradeViewModel
    {
        public OffShoreRMBSwapTradeViewModel()
            : base()
        {
        }
    }
}
