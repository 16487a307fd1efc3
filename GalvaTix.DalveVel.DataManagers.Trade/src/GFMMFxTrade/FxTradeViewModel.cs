/*
 * Defines a TradeViewModel subtype whose constructor assigns a new, empty DecimalConfigDic once
 * the base constructor has run.
 */
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMFxTrade
{
    public class FxTradeViewModel : TradeViewModel
    {
        public FxTradeViewModel()
        {
            this.DecimalConfigDic = new Dictionary<string, Base.DecimalConfigItemBase>();
        }
    }
}
