/*
 * Declares a SwapTradeViewModel subtype with no added members; its constructor only calls the base
 * one.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMMetalTrade
{
    public class NobelMetalSwapTradeViewModel : GFMMSwapTrade.SwapTradeViewModel
    {
        public NobelMetalSwapTradeViewModel()
            : base() { }
    }
}
