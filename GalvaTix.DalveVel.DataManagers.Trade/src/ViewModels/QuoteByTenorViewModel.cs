/*
 * Groups the quotes for one currency pair by tenor: twelve QuoteViewModel slots from T0 through
 * Y3, plus the pair name and a QuoteCheck flag. The constructor fills every slot with a
 * placeholder quote that carries only its TENOR code and a MID of "-", so each slot holds a
 * non-null quote from construction onward. Each property raises PropertyChanged under its own name
 * only when the assigned value differs from the current one, so replacing a slot swaps the whole
 * quote object for any bound view.
 */
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Infrastructure;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    /// <summary>
    /// Tenor slots are replaced wholesale through their setters. This class never edits fields
    /// inside a QuoteViewModel after construction.
    /// </summary>
    public class QuoteByTenorViewModel : ViewModelBase
    {
        #region 字段
        /// <summary>
        /// Starts false, and the constructor leaves it alone, so it changes only through the public
        /// setter.
        /// </summary>
        private bool quoteCheck = false;
        /// <summary>
        /// 登录信用check
        /// </summary>
        public bool QuoteCheck
        {
            get { return quoteCheck; }
            set
            {
                // Assigning the value already held raises no notification.
                if (value != quoteCheck)
                {
                    quoteCheck = value;
                    OnPropertyChanged("QuoteCheck");
                }
            }
        }
         /// <summary>
         /// Stays null until set, since the constructor does not touch it. Nothing in this class
         /// ties it to the tenor slots.
         /// </summary>
         private string ccyPair;
         /// <summary>
         /// 货币对名称
         /// </summary>
         public string CcyPair
         {
             get { return ccyPair; }
             set
             {
                 if (value != ccyPair)
                 {
                     ccyPair = value;
                     OnPropertyChanged("CcyPair");
                 }
             }
         }

         /// <summary>
         /// The constructor assigns these backing fields directly and bypasses the setters, so no
         /// PropertyChanged fires during construction.
         /// </summary>
         private QuoteViewModel t0QuoteViewModel;
         /// <summary>
         /// T0期限报价
         /// </summary>
         public QuoteViewModel T0QuoteViewModel
         {
             get { return t0QuoteViewModel; }
             set
             {
                 // The setters compare with !=, so reassigning the instance already held raises
                 // nothing, while a different object is announced even if its content is equal,
                 // unless QuoteViewModel overloads the operator.
                 if (value != t0QuoteViewModel)
                 {
                     t0QuoteViewModel = value;
                     OnPropertyChanged("T0QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel t1QuoteViewModel;
         /// <summary>
         /// T1期限报价
         /// </summary>
         public QuoteViewModel T1QuoteViewModel
         {
             get { return t1QuoteViewModel; }
             set
             {
                 // A null value is accepted and announced like any other, leaving bindings with no
                 // quote for that tenor.
                 if (value != t1QuoteViewModel)
                 {
                     t1QuoteViewModel = value;
                     OnPropertyChanged("T1QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel spotQuoteViewModel;
         /// <summary>
         /// Spot期限报价
         /// </summary>
         public QuoteViewModel SpotQuoteViewModel
         {
             get { return spotQuoteViewModel; }
             set
             {
                 if (value != spotQuoteViewModel)
                 {
                     spotQuoteViewModel = value;
                     OnPropertyChanged("SpotQuoteViewModel");
                 }
             }
         }

         private QuoteViewModel d1QuoteViewModel;
         /// <summary>
         /// D1期限报价
         /// </summary>
         public QuoteViewModel D1QuoteViewModel
         {
             get { return d1QuoteViewModel; }
             set
             {
                 if (value != d1QuoteViewModel)
                 {
                     d1QuoteViewModel = value;
                     OnPropertyChanged("D1QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel w1QuoteViewModel;
         /// <summary>
         /// W1期限报价
         /// </summary>
         public QuoteViewModel W1QuoteViewModel
         {
             get { return w1QuoteViewModel; }
             set
             {
                 if (value != w1QuoteViewModel)
                 {
                     w1QuoteViewModel = value;
                     OnPropertyChanged("W1QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel m1QuoteViewModel;
         /// <summary>
         /// M1期限报价
         /// </summary>
         public QuoteViewModel M1QuoteViewModel
         {
             get { return m1QuoteViewModel; }
             set
             {
                 if (value != m1QuoteViewModel)
                 {
                     m1QuoteViewModel = value;
                     OnPropertyChanged("M1QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel m3QuoteViewModel;
         /// <summary>
         /// M3期限报价
         /// </summary>
         public QuoteViewModel M3QuoteViewModel
         {
             get { return m3QuoteViewModel; }
             set
             {
                 if (value != m3QuoteViewModel)
                 {
                     m3QuoteViewModel = value;
                     OnPropertyChanged("M3QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel m6QuoteViewModel;
         /// <summary>
         /// M6期限报价
         /// </summary>
         public QuoteViewModel M6QuoteViewModel
         {
             get { return m6QuoteViewModel; }
             set
             {
                 if (value != m6QuoteViewModel)
                 {
                     m6QuoteViewModel = value;
                     OnPropertyChanged("M6QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel m9QuoteViewModel;
         /// <summary>
         /// M9期限报价
         /// </summary>
         public QuoteViewModel M9QuoteViewModel
         {
             get { return m9QuoteViewModel; }
             set
             {
                 if (value != m9QuoteViewModel)
                 {
                     m9QuoteViewModel = value;
                     OnPropertyChanged("M9QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel y1QuoteViewModel;
         /// <summary>
         /// Y1期限报价
         /// </summary>
         public QuoteViewModel Y1QuoteViewModel
         {
             get { return y1QuoteViewModel; }
             set
             {
                 if (value != y1QuoteViewModel)
                 {
                     y1QuoteViewModel = value;
                     OnPropertyChanged("Y1QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel y2QuoteViewModel;
         /// <summary>
         /// Y2期限报价
         /// </summary>
         public QuoteViewModel Y2QuoteViewModel
         {
             get { return y2QuoteViewModel; }
             set
             {
                 if (value != y2QuoteViewModel)
                 {
                     y2QuoteViewModel = value;
                     OnPropertyChanged("Y2QuoteViewModel");
                 }
             }
         }

         private QuoteViewModel y3QuoteViewModel;
         /// <summary>
         /// Y3期限报价
         /// </summary>
         public QuoteViewModel Y3QuoteViewModel
         {
             get { return y3QuoteViewModel; }
             set
             {
                 if (value != y3QuoteViewModel)
                 {
                     y3QuoteViewModel = value;
                     OnPropertyChanged("Y3QuoteViewModel");
                 }
             }
         }

        #endregion

         #region 方法
         /// <summary>
         /// 构造函数
         /// </summary>
         public QuoteByTenorViewModel()
         {
             // Each slot gets its own fresh instance, so no two tenors share a quote object. The
             // T0 slot carries TENOR "ON".
             this.t0QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "ON",
                 MID = "-"
             };

             // The T1 slot is labelled "TN".
             this.t1QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "TN",
                 MID = "-"
             };

             // The Spot slot carries the code "SPOT" in full, unlike the shorter day, week and
             // month codes.
             this.spotQuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "SPOT",
                 MID = "-"
             };

             this.d1QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "1D",
                 MID = "-"
             };

             // The W1 slot's TENOR code is "SW", not a code built from its property name.
             this.w1QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "SW",
                 MID = "-"
             };

             // Month slots use the month count followed by M: 1M, 3M, 6M and 9M.
             this.m1QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "1M",
                 MID = "-"
             };

             this.m3QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "3M",
                 MID = "-"
             };

             this.m6QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "6M",
                 MID = "-"
             };

             this.m9QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "9M",
                 MID = "-"
             };

             // Year slots are labelled in months: Y1 is "12M", Y2 "24M" and Y3 "36M".
             this.y1QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "12M",
                 MID = "-"
             };

             this.y2QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "24M",
                 MID = "-"
             };

             // Y3 is the last of the twelve slots. MID starts as "-" in every slot rather than
             // null or empty, so bound text shows a dash until a quote with a real MID replaces
             // the slot.
             this.y3QuoteViewModel = new QuoteViewModel()
             {
                 TENOR = "36M",
                 MID = "-"
             };
         }

         #endregion
    }
}
