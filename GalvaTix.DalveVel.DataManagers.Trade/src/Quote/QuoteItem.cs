/*
 * Holds one row of the quote subscription list, a currency pair name and whether it is ticked;
 * QuoteConfigViewModel subscribes the ticked rows.
 */
using GalvaTix.Framework.Practices.MVVM;


namespace GalvaTix.DalveVel.DataManagers.Trade.Quote
{
    public class QuoteItem:ViewModelBase
    {
        private string currPair;
        /// <summary>
        /// 货币对名称
        /// </summary>
        public string CurrPair
        {
            get { return currPair; }
            set
            {
                // The equality check means assigning the current value again raises no property
                // change notification.
                if (value != currPair)
                {
                    currPair = value;
                    OnPropertyChanged("CurrPair");
                }
            }
        }

        private bool quoteCheck;
        /// <summary>
        /// 订阅标记
        /// </summary>
        public bool QuoteCheck
        {
            get { return quoteCheck; }
            set
            {
                if (value != quoteCheck)
                {
                    quoteCheck = value;
                    OnPropertyChanged("QuoteCheck");
                }
            }
        }
    }
}
