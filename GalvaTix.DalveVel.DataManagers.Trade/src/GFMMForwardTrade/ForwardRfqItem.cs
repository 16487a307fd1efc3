/*
 * Fills a forward RFQ row from its request view model. The base init copies the shared fields, and
 * then the tenor is replaced according to the tenor type.
 */
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;

namespace  GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade
{
    public class ForwardRfqItem : RfqItem
    {
        public override void init(FxFrqViewModel fxFrqViewModel)
        {
            base.init(fxFrqViewModel);
            // The cast throws InvalidCastException unless a ForwardFrqViewModel is passed.
            ForwardFrqViewModel forwardFrqViewModel = (ForwardFrqViewModel)fxFrqViewModel;
            if (forwardFrqViewModel.TenorType == "1")
            {
                Tenor = forwardFrqViewModel.SelectedTenor.showName;
            }
            else
            {
                Tenor = forwardFrqViewModel.NearTenor;
            }
        }
    }
}
