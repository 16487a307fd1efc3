/*
 * Serializable result that pairs a text success flag and a reason with a list of Deal entries from
 * Entity.Quote. Deallist is null until it is assigned.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.Quote;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30019
    {
        /// <summary>
        /// Kept as a string, so any success test is a text comparison.
        /// </summary>
        private string _Issuccess;
        private string _Reason;
        private List<Deal> _Deallist;
        public string Issuccess
        {
            get { return _Issuccess; }
            set { _Issuccess = value; }
        }
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }
        public List<Deal> Deallist
        {
            get { return _Deallist; }
            set { _Deallist = value; }
        }
    }
}
