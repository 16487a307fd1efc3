/*
 * Defines a TradeViewModel subtype whose only member is a constructor, and that constructor just
 * gives DecimalConfigDic a new empty dictionary keyed by string.
 */
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Collections.Generic;
using System.Windows;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMOSRMBTrade
{
    public class OffShoreRMBTradeViewModel : TradeViewModel
    {
        public OffShoreRMBTradeViewModel()
        {
            // This runs after the implicit base constructor, so an instance leaves construction
            // with zero DecimalConfigItemBase entries in the dictionary.
            this.DecimalConfigDic = new Dictionary<string, Base.DecimalConfigItemBase>();
        }
    }
}
