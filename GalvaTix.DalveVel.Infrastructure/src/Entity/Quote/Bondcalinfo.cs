/*
 * Serializable request record for a bond calculation, with every input held as unparsed text
 * behind plain properties that accept null.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    [Serializable]
    public class Bondcalinfo
    {
        private string _Reqid;
        public string Reqid
        {
            get { return _Reqid; }
            set { _Reqid = value; }
        }
        private string _Bondcode;
        public string Bondcode
        {
            get { return _Bondcode; }
            set { _Bondcode = value; }
        }
        /// <summary>
        /// Not parsed here; a caller computing from it must convert the text and handle null or
        /// malformed values itself.
        /// </summary>
        private string _Rate;
        public string Rate
        {
            get { return _Rate; }
            set { _Rate = value; }
        }
        private string _Settledate;
        public string Settledate
        {
            get { return _Settledate; }
            set { _Settledate = value; }
        }
        private string _Direction;
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
    }
}
