/*
 * Declares a SwapTradeViewModel subtype with no added members; its constructor only calls the base
 * one.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMRMBTrade
{
    public class RMBSwapTradeViewModel : GFMMSwapTrade.SwapTradeViewModel
    {
        public RMBSwapTradeViewModel()
            : base()
        {
        }
    }
}
