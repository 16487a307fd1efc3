/*
 * Serializable bag of five strings that pairs a Reqid with price, yield, interest amount and
 * direction values. It shares the Reqid and Direction names with FMTS_30021, but nothing here
 * links the two.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30022
    {
        private string _Reqid;
        /// <summary>
        /// Price, yield and amount stay strings, so no rounding or precision is applied.
        /// </summary>
        private string _Price;
        private string _Yield;
        private string _Interestamt;
        private string _Direction;
        public string Reqid
        {
            get { return _Reqid; }
            set { _Reqid = value; }
        }
        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        public string Yield
        {
            get { return _Yield; }
            set { _Yield = value; }
        }
        public string Interestamt
        {
            get { return _Interestamt; }
            set { _Interestamt = value; }
        }
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
    }
}
