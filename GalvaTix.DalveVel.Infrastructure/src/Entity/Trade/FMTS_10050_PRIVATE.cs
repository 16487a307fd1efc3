/*
 * Extends PagedQueryRequestPrivate with five filters for the inquiry query: a date range, a
 * status, a deal mode and a query flag. One object therefore carries the inherited members plus
 * these five strings, and each setter stores its value unchanged.
 */
using System;

using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 询价交易(10050)请求私有域
    /// </summary>
    [Serializable]
    public class FMTS_10050_PRIVATE : PagedQueryRequestPrivate
    {
        /// <summary>
        /// Dates are kept as text with no format check, and nothing stops STARTDATE from being
        /// later than ENDDATE; any ordering rule is left to whoever reads them.
        /// </summary>
        private string startDate;
        private string endDate;
        private string status;
        private string trdMode;
        private string qryFlag;

        /// <summary>
        /// 开始日期
        /// </summary>
        public string STARTDATE
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string ENDDATE
        {
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        /// 状态值
        /// </summary>
        public string STATUS
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 成交方式
        /// </summary>
        public string TRDMODE
        {
            get { return trdMode; }
            set { trdMode = value; }
        }

        /// <summary>
        /// 查询标志
        /// </summary>
        public string QRYFLAG
        {
            get { return qryFlag; }
            set { qryFlag = value; }
        }
    }

}
