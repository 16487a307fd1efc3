/*
 * Wraps the list of returned order records for the inquiry reply; the list is not created here, so
 * it is null until it is set.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    [Serializable]
    /// <summary>
    /// 询价交易(10051)应答私有域
    /// </summary>
    public class FMTS_10051_PRIVATE
    {

        private List<INQUIRYORDER> orderRecords;
        /// <summary>
        /// 查询记录组：必输，
        /// </summary>
        public List<INQUIRYORDER> ORDERRECORDS
        {
            get { return orderRecords; }
            set { orderRecords = value; }
        }


    }
}
