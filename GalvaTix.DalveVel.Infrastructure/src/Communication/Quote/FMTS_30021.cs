/*
 * Serializable bag of six strings: request id and type, a bond code, a rate, a settle date and a
 * direction. Rate and Settledate stay text, so their number and date formats are set only by the
 * code that fills them.
 */
using System;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30021
    {
        private string _Reqid;
        private string _Reqtype;
        private string _Bondcode;
        /// <summary>
        /// No numeric parsing is done: a value such as 3.250 keeps its trailing zero exactly as
        /// given.
        /// </summary>
        private string _Rate;
        private string _Settledate;
        private string _Direction;
        public string Reqid
        {
            get { return _Reqid; }
            set { _Reqid = value; }
        }
        public string Reqtype
        {
            get { return _Reqtype; }
            set { _Reqtype = value; }
        }
        public string Bondcode
        {
            get { return _Bondcode; }
            set { _Bondcode = value; }
        }
        public string Rate
        {
            get { return _Rate; }
            set { _Rate = value; }
        }
        public string Settledate
        {
            get { return _Settledate; }
            set { _Settledate = value; }
        }
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
    }
}
