/*
 * Single-field serializable entry that FMTS_CQTIN and FMTS_SQTIN list.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 币种
    /// </summary>
    [Serializable]
    public class CURRPAIR
    {
        public string SHORTNAME;
    }
}
