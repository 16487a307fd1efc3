/*
 * Serializable request holding an id and a list of CURRPAIR entries; the list starts null.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 汇率报价订阅
    /// </summary>
    [Serializable]
    public class FMTS_CQTIN
    {
        ////请求ID
        public string REQID;
        public List<CURRPAIR> CURRPAIRLIST;
    }
}
