/*
 * Reuses every member of FMTS_30014 unchanged under the Deal name, marked serializable.
 */
using System;
using System.Xml.Serialization;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    [Serializable]
    public class Deal : FMTS_30014
    {
        
    }
}
