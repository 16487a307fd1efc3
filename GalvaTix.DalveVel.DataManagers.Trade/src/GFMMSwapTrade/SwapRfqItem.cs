/*
 * Extends an RFQ row with the far leg of a swap: a second tenor, value date, price and trade
 * direction. Each far-leg setter stores a new value and raises a change notification only when the
 * value differs, so setting the same value again raises nothing. Both init overloads run the base
 * init first for the near leg and then fill the far leg. One overload reads the request view model
 * and the other reads an order record.
 */
using System;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using System.Windows;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
namespace GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade
{
    public class SwapRfqItem : RfqItem
    {
        private string valueDate2;

        public string ValueDate2
        {
            get { return valueDate2; }
            set
            {
                if (value != valueDate2)
                {
                    valueDate2 = value;
                    OnPropertyChanged("ValueDate2");
                }
            }
        }
        private string tenor2;

        public string Tenor2
        {
            get { return tenor2; }
            set {
                if (value != tenor2)
                {
                    tenor2 = value;
                    OnPropertyChanged("Tenor2");
                }
            }
        }
        private string price2;

        public string Price2
        {
            get { return price2; }
            set
            {
                if (value != price2)
                {
                    price2 = value;
                    OnPropertyChanged("Price2");
                }
            }
        }
        private string tradeDirection2;

        public string TradeDirection2
        {
            get { return tradeDirection2; }
            set
            {
                if (value!=tradeDirection2)
                {
                    tradeDirection2 = value;
                    OnPropertyChanged("TradeDirection2");
                }
            }
        }

        public override void init(FxFrqViewModel fxFrqViewModel)
        {
            base.init(fxFrqViewModel);
            // Throws InvalidCastException unless the argument is a SwapFrqViewModel. base.init has
            // already read SelectedTenor.showName, so SelectedTenor must be non-null even when the
            // near tenor comes from NearTenor.
            SwapFrqViewModel swapFrqViewModel = (SwapFrqViewModel)fxFrqViewModel;
            // Tenor type "1" takes the selected standard tenor's display name, and any other type
            // takes the NearTenor text. The far leg follows the same rule using TenorType2,
            // SelectedTenor2 and FarTenor.
            if (swapFrqViewModel.TenorType == "1")
            {
                Tenor = swapFrqViewModel.SelectedTenor.showName;
            }
            else
            {
                Tenor = swapFrqViewModel.NearTenor;
            }
            if (swapFrqViewModel.TenorType2 == "1")
            {
                Tenor2 = swapFrqViewModel.SelectedTenor2.showName;
            }
            else
            {
                Tenor2 = swapFrqViewModel.FarTenor;
            }

            // Code "0" becomes the buy text 买 and every other value, null included, becomes the
            // sell text 卖. Price2 is not set by this overload.
            if ("0".Equals(swapFrqViewModel.TradeDirection2))
            {
                TradeDirection2 = "买";
            }
            else
            {
                TradeDirection2 = "卖";
            }
            ValueDate2 = swapFrqViewModel.ValueDate2;
        }

        public override void init(ORDERRECORD msg)
        {
            base.init(msg);

            if ("0".Equals(msg.BASEDIRECTION2))
            {
                TradeDirection2 = "买";
            }
            else
            {
                TradeDirection2 = "卖";
            }
            Tenor2 = msg.TENOR2;
            ValueDate2 = msg.VALUEDATE2;
            Price2 = msg.DEALRATE2;
        }
    }
}
