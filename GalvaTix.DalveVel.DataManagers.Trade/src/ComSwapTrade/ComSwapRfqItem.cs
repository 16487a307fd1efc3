/*
 * Row type that ComSwapRfqViewModel.NewRfqItem creates for its RFQ list; it adds nothing to
 * ComRfqItemBase beyond an empty constructor.
 */
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComSwapTrade
{
    public class ComSwapRfqItem : ComRfqItemBase
    {
        public ComSwapRfqItem()
        {
                                
        }
    }
}
