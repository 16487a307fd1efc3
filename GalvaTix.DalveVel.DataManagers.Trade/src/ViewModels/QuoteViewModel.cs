/*
 * Holds one tenor's quote as bindable strings: BID, ASK, MID and TENOR. Each setter stores the
 * value and raises PropertyChanged under its own property name only when the value differs, so a
 * repeated price does not refresh the view. Prices stay as the text received and are neither
 * parsed nor validated.
 */
using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class QuoteViewModel : ViewModelBase
    {
        private string bid;
        /// <summary>
        /// Remote 报价单对应 买盘
        /// </summary>
        public string BID
        {
            get
            {
                return bid;
            }
            set
            {
                // Strings compare by value here, so assigning null over null raises nothing.
                if (value != bid)
                {
                    bid = value;
                    OnPropertyChanged("BID");
                }
            }
        }
        private string ask;
        /// <summary>
        /// Remote 报价单对应 卖盘
        /// </summary>
        public string ASK 
        {
            get
            {
                return ask;
            }
            set
            {
                if (value != ask)
                {
                    ask = value;
                    OnPropertyChanged("ASK");
                }
            }
        }
        private string mid;
        /// <summary>
        /// Remote 报价单对应 中间价
        /// </summary>
        public string MID
        {
            get
            {
                return mid;
            }
            set
            {
                if (value != mid)
                {
                    mid = value;
                    OnPropertyChanged("MID");
                }
            }
        }

        private string tenor;
        /// <summary>
        /// Remote 报价单对应 时段
        /// </summary>
        public string TENOR
        {
            get
            {
                return tenor;
            }
            set
            {
                // QuoteCardViewModel.UpdateQuote never writes TENOR; it picks the instance by
                // tenor instead.
                if (value != tenor)
                {
                    tenor = value;
                    OnPropertyChanged("TENOR");
                }
            }
        }
    }
}
