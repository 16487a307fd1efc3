/*
 * Serializable Reqid plus a list of Bondrspcalinfo entries. It uses the same Bondcallist name as
 * FMTS_30023 with a different element type, and the list starts null.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.Quote;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
   public class FMTS_30024
   {
       private string _Reqid;
       private List<Bondrspcalinfo> _Bondcallist;
       public string Reqid
       {
           get { return _Reqid; }
           set { _Reqid = value; }
       }
       public List<Bondrspcalinfo> Bondcallist
       {
           get { return _Bondcallist; }
           set { _Bondcallist = value; }
       }
   }
}
