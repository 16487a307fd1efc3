/*
 * Same shape as FMTS_CQTIN: REQID plus a CURRPAIR list, null until assigned.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 询价查询
    /// </summary>
    [Serializable]
    public class FMTS_SQTIN
    {
        public string REQID;
        public List<CURRPAIR> CURRPAIRLIST;
    }
}
