/*
 * A grid row for both termination queries: ComRfqItemBase carries the shared trade fields, and
 * this class adds the termination-specific values those queries copy from the server reply.
 */
using System.Collections.ObjectModel;

using GalvaTix.DalveVel.DataManagers.Trade.Base;

namespace GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade
{
    public class ComForwardRfqTerminationItem : ComRfqItemBase
    {
        public ComForwardTerminationViewModel ComTerminationViewModel;       
        private string terminateID;
        /// <summary>
        /// These plain setters raise no change notification, so a binding shows only what was set
        /// before it read the value. Both query classes therefore fill them in an object
        /// initializer before adding the item to a list.
        /// </summary>
        public string TerminateID
        {
            get { return terminateID; }
            set
            {
                terminateID = value;
            }
        }

        private string fee;
        public string PREMATFEE
        {
            get { return fee; }
            set
            {
                fee = value;
            }
        }

        private string profit;
        public string PROFIT
        {
            get { return profit; }
            set
            {
                profit = value;
            }
        }

        private string premateDate;
        public string PREMATDATE
        {
            get { return premateDate; }
            set
            {
                premateDate = value;
            }
        }

        private string effectDate;
        public string PREMAATEFFECTDATE
        {
            get { return effectDate; }
            set
            {
                effectDate = value;
            }
        }

        private string feeCCYCode;
        public string PREMATFEECCYCODE
        {
            get { return feeCCYCode; }
            set
            {
                feeCCYCode = value;
            }
        }
        /// <summary>
        /// The only property here that notifies. Its backing list starts empty, so it is non-null
        /// unless null is assigned, and setting the same instance raises nothing.
        /// </summary>
        public ObservableCollection<ComDealItem> ComDealList
        {
            get { return comDealList; }
            set
            {
                if (value != comDealList)
                {
                    comDealList = value;
                    OnPropertyChanged("ComDealList");
                }
            }
        }
        private ObservableCollection<ComDealItem> comDealList = new ObservableCollection<ComDealItem>();


        private string applySeq;
        public string APPLYSEQ
        {
            get { return applySeq; }
            set
            {
                applySeq = value;
            }
        }


        private string terminationTradeTime;
        public string TERMINATIONTRADETIME
        {
            get { return terminationTradeTime; }
            set
            {
                terminationTradeTime = value;
            }
        }
    }
}
