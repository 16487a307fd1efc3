/*
 * Defines a TradeViewModel subtype whose constructor, after the base constructor runs, assigns a
 * new empty DecimalConfigDic dictionary.
 */
using System.Collections.Generic;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMMetalTrade
{
    public class NobelMetalTradeViewModel : TradeViewModel
    {
        public NobelMetalTradeViewModel()
        {
            this.DecimalConfigDic = new Dictionary<string, Base.DecimalConfigItemBase>();
        }
    }
}
