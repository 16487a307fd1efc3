/*
 * Holds the request-specific filters of the inter-institution trade query: price, settlement and
 * application date ranges plus a status value, on top of what PagedQueryRequestPrivate supplies.
 * Compared with the summary query's request, it has no trade-date range but adds the application
 * range and status. Each property only stores or returns its private field.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using System;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
    /// <summary>
    /// 机构间交易查询：请求数据
    /// </summary>
    [Serializable]
    public class FMTS_TEQIN_PRIVATE : PagedQueryRequestPrivate
    {
        /// <summary>
        /// The start and end of each range are separate strings with no format or ordering check,
        /// and a null bound means that value was never set.
        /// </summary>
        private string price_start_date;
        private string price_end_date;
        private string set_start_date;
        private string set_end_date;
        private string apply_start_date;
        private string apply_end_date;
        /// <summary>
        /// Status is free text here, and this class enforces no set of allowed values.
        /// </summary>
        private string status;


        public string PRICESTARTDATE
        {
            set
            {
                price_start_date = value;
            }
            get
            {
                return price_start_date;
            }
        }

        public string PRICEENDDATE
        {
            set
            {
                price_end_date = value;
            }
            get
            {
                return price_end_date;
            }
        }

        public string SETSTARTDATE
        {
            set
            {
                set_start_date = value;
            }
            get
            {
                return set_start_date;
            }
        }

        public string SETENDDATE
        {
            set
            {
                set_end_date = value;
            }
            get
            {
                return set_end_date;
            }
        }

        public string APPLYSTARTDATE
        {
            set
            {
                apply_start_date = value;
            }
            get
            {
                return apply_start_date;
            }
        }

        public string APPLYENDDATE
        {
            set
            {
                apply_end_date = value;
            }
            get
            {
                return apply_end_date;
            }
        }

        public string  STATUS
        {
            set
            {
                status = value;
            }
            get
            {
                return status;
            }
        }

    }
}
