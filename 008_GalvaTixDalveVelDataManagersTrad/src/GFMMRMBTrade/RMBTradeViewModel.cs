using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataManagers.Trade.Service;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.ApplicationException;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Infrastructure.Utility;
using GalvaTix.DalveVel.Utility.Logging;
using GalvaTix.DalveVel.Utility.ObjectSerializer;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Collections.Generic;
using System.Windows;
using GalvaTix.TerminalFramework.Toolkit.MissionWindow;

namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMRMBTrade
{
    /// <summary>
    /// Onshore yuan spot screen; starts with an empty decimal-precision table.
    /// </summary>
    public class RMBTradeViewModel : TradeViewModel
    {
        public RMBTradeViewModel()
        {
            this.DecimalConfigDic = new Dictionary<string, Base.DecimalConfigItemBase>();
        }
    }
}
