/*
 * Holds the request-specific part of the inter-institution trade summary query: three date ranges,
 * for trade date, price date and settlement date, each kept as a start string and an end string.
 * It extends PagedQueryRequestPrivate, so these six values travel alongside whatever that base
 * class carries. Every property is a plain pass-through to its private field, with no parsing or
 * validation.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using System;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
    /// <summary>
    /// 机构间交易汇总查询报文
    /// </summary>
    [Serializable]
    public class FMTS_TDQIN_PRIVATE : PagedQueryRequestPrivate
    {
        /// <summary>
        /// Each range is a pair of independent strings: nothing here checks the date format or that
        /// a start is not after its end, and an unset bound stays null.
        /// </summary>
        private string trade_start_date;
        private string trade_end_date;
        private string price_start_date;
        private string price_end_date;
        private string set_start_date;
        private string set_end_date;

        public string TRADESTARTDATE
        {
            set
            {
                trade_start_date = value;
            }
            get
            {
                return trade_start_date;
            }
        }

        public string TRADEENDDATE
        {
            set
            {
                trade_end_date = value;
            }
            get
            {
                return trade_end_date;
            }
        }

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

    }
}
