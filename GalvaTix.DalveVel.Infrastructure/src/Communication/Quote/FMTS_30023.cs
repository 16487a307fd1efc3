/*
 * Serializable bag with a request id and type plus a list of Bondcalinfo entries from
 * Entity.Quote. The list is null until it is assigned.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.Quote;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30023
    {
        private string _Reqid;
        private string _Reqtype;
        /// <summary>
        /// The setter keeps the given list reference, so later edits to that list are visible
        /// through Bondcallist.
        /// </summary>
        private List<Bondcalinfo> _Bondcallist;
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
        public List<Bondcalinfo> Bondcallist
        {
            get { return _Bondcallist; }
            set { _Bondcallist = value; }
        }
    }
}
