/*
 * Holds one RFQ row for display and fills it either from a request view model or from an order
 * record. Flash raises a change notification only when its value changes, and ViewWindow clears it
 * before bringing the request's panel window forward. Only the view-model overload stores
 * FrqViewModel, which ViewWindow dereferences.
 */
using System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.Framework.Core;
using GalvaTix.DalveVel.Infrastructure.Log;
namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    [System.SerializableAttribute()]
    public class RfqItem : RfqItemBase
    {
        private bool flash = false;

        public bool Flash
        {
            get
            {
                return flash;
            }

            set
            {

                if (!value.Equals(flash))
                {
                    flash = value;
                    OnPropertyChanged("Flash");
                }
            }
        }


        public RfqItem()
        {
        }

        public virtual void init(FxFrqViewModel fxFrqViewModel)
        {
            this.FrqViewModel = fxFrqViewModel;
            CcyPair = fxFrqViewModel.CcyPair;

            // SelectedTenor is dereferenced unconditionally, so it must be set even when a derived
            // init later replaces Tenor according to the tenor type.
            Tenor = fxFrqViewModel.SelectedTenor.showName;
            ValueDate = fxFrqViewModel.ValueDate;

            TradeDate = fxFrqViewModel.TradeDate;
            DealCurrency = fxFrqViewModel.DealCurrency;
            Volumn = fxFrqViewModel.Volumn;
            // Code "0" becomes the buy text, and any other value, null included, becomes the sell
            // text.
            if ("0".Equals(fxFrqViewModel.TradeDirection))
            {
                TradeDirection = "买";
            }
            else
            {
                TradeDirection = "卖";
            }
            Branch = fxFrqViewModel.Branch;
            TradeId = fxFrqViewModel.TradeId;
            UserId = fxFrqViewModel.UserId;
            RfqTime = fxFrqViewModel.RfqTime;
            OrderStatus = fxFrqViewModel.OrderStatus;
            // This overwrites the status just copied, so a row built from a view model always
            // starts with the fixed initiated-RFQ status text.
            OrderStatus = "询价发起";
        }

        public override void ViewWindow(object param)
        {
           Flash = false;
           // An inactive window is shown and then activated, which brings it forward even if it
           // was hidden. An active window is only activated.
           if (!FrqViewModel.panelWindow.IsActive)
           {
               FrqViewModel.panelWindow.Show();
               FrqViewModel.panelWindow.Activate();
           }
           else
           {
               FrqViewModel.panelWindow.Activate();
           }
        }


        public virtual void init(ORDERRECORD msg)
        {
            CcyPair = msg.CURRPAIR;
            Tenor = msg.TENOR;
            ValueDate = msg.VALUEDATE;
            
            DealCurrency = msg.DEALCCY;
            Volumn = msg.DEALAMT;
            if ("0".Equals(msg.BASEDIRECTION))
            {
                TradeDirection = "买";
            }
            else
            {
                TradeDirection = "卖";
            }
            Branch = msg.BRANCH;
            TradeId = msg.TRADEID;
            UserId = msg.TRADER;
            RfqTime = msg.ORDERDATE;
            OrderStatus = msg.STATUS;
            Price = msg.DEALRATE;
            TradeDate = msg.TRADEDATE;
            // Rows built from order records have their view command collapsed, since this overload
            // does not assign FrqViewModel.
            ViewCommandVisibility = System.Windows.Visibility.Collapsed;
        }
    }
}
