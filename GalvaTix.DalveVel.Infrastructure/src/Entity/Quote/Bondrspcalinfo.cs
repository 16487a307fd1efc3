/*
 * Serializable reply record for a bond calculation, with its results held as unparsed strings
 * behind plain properties.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    [Serializable]
    public class Bondrspcalinfo
    {
        /// <summary>
        /// 报文ID
        /// </summary>
        private string _Reqid;
        /// <summary>
        /// Reqid and Direction are the only names shared with Bondcalinfo; nothing here links a
        /// reply to a request, so matching by ID is left to callers.
        /// </summary>
        public string Reqid
        {
            get { return _Reqid; }
            set { _Reqid = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        private string _Price;
        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        /// <summary>
        /// 收益率
        /// </summary>
        private string _Yield;
        /// <summary>
        /// Not recomputed from Price; both are filled independently, so one can be stale if only
        /// the other is set.
        /// </summary>
        public string Yield
        {
            get { return _Yield; }
            set { _Yield = value; }
        }
        /// <summary>
        /// 应计利息额
        /// </summary>
        private string _Interestamt;
        public string Interestamt
        {
            get { return _Interestamt; }
            set { _Interestamt = value; }
        }
        /// <summary>
        /// 方向
        /// </summary>
        private string _Direction;
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
    }
}
