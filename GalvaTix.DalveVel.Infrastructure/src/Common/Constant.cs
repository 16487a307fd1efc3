/*
 * Holds the shared codes used across the infrastructure. These are quote XML file names with
 * matching tag strings, locale and channel names, and trade-mode and order-type codes. They also
 * include trust/order status codes, tenor and product-type codes, query-type flags, paging
 * defaults, literal order-status texts and a 1970-01-01 reference date. Almost every code is a
 * string, so callers match them by exact text, not by numeric value.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Common
{
    public class Constant
    {
        /// <summary>
        /// Each file name here pairs by prefix with a _Tag constant below; for example,
        /// FX_TradeDetailQuery goes with FX_TradeDetailQuery_Tag "5". Adding a file therefore means
        /// adding its tag as well.
        /// </summary>
        public const string SucceedQuote = "SucceedQuote.xml";
        public const string SubmittedQuote = "SubmittedQuote.xml";
        public const string TradeDetailQuote = "TradeDetailQuote.xml";
        public const string FX_TradeDetailQuote = "FX_TradeDetail.xml";
        public const string FX_TradeDetailQuery = "FX_TradeDetailQuery.xml";
        public const string CrudeOil_TradeDetailQuote = "CrudeOil_TradeDetail.xml";
        public const string CrudeOil_TradeDetailQuery = "CrudeOil_TradeDetailQuery.xml";

        public const string SucceedQuote_Tag = "1";
        public const string SubmittedQuote_Tag = "2";
        public const string TradeDetailQuote_Tag = "3";
        public const string FX_TradeDetailQuote_Tag = "4";
        public const string FX_TradeDetailQuery_Tag = "5";
        public const string CrudeOil_TradeDetailQuote_Tag = "6";
        public const string CrudeOil_TradeDetailQuery_Tag = "7";

        public const string ENGLISH_LOCALE = "EN_US";
        public const string CHINESE_LOCALE = "ZH_CN";

        public const string CrudeOilQuoteChannel = "CrudeOilQuoteChannel";
        public const string CrudeOilTradeChannel = "CrudeOilTradeChannel";
        public const string FXQuoteChannel = "FXQuoteChannel";
        public const string FXTradeChannel = "FXTradeChannel";

        //询价下单交易模式
        public const string InquiryOrderTradeMode = "3";
        //OCO挂单
        public const string OCOOrderTpye = "3";

        /// <summary>
        /// This is kept as the text "-1.0", so a string comparison will not match "-1" or "-1.00".
        /// </summary>
        public const string INVALIDPRICE = "-1.0";

        public const string STANDARDTENOR = "1";
        public const string CUSTOMETENOR = "2";

        /// <summary>
        /// These status codes are compared as strings, and the set is not contiguous: it runs 0 to
        /// 3, then 23 to 30.
        /// </summary>
        public const string TRUSTSTATUS_NEWLY = "0";
        public const string TRUSTSTATUS_FAIL = "1";
        //正在撤销中
        public const string TRUSTSTATUS_CANCELING = "2";
        public const string TRUSTSTATUS_CONFIRMED = "3";
        public const string TRUSTSTATUS_UNCONFIRMED = "23";
        public const string TRUSTSTATUS_CANCELED = "24";
        //撤销待确认
        public const string TRUSTSTATUS_CANCEL_UNCFM = "25";
        public const string TRUSTSTATUS_UNDEAL = "26";
        public const string TRUSTSTATUS_REJECTED = "27";
        public const string TRUSTSTATUS_DEAL_CFM = "28";
        public const string TRUSTSTATUS_DISABLED = "29";
        public const string TRUSTSTATUS_DEALREACHED = "30";

        /// <summary>
        /// Unlike most codes in this class these are ints, so they cannot be compared directly with
        /// the string codes.
        /// </summary>
        public const int SPOT = 1;
        public const int FORWARD = 2;
        public const int SWAP = 3;

        //权益查询
        public const string ENQUITY = "2";
        //挂单查询
        public const string PENDINGORDER = "3";
        //未成交挂单
        public const string NOTFANILLYORDERQRY = "0";
        //挂单查询
        public const string ORDERQRY = "1";

        //起始页码数
        public const int QRYBEGINNUM = 1;
        //每页记录数
        public const int QRYFETCHNUM = 1000;


        /// <summary>
        /// These are literal Chinese status texts, and matching against them needs exactly the same
        /// characters.
        /// </summary>
        public const string ORDERSTATUSAPPLYING = "挂单申请中";
        public const string ORDERSTATUSCOMFING = "挂单待确认";
        public const string ORDERSTATUSNOTDEAL = "挂单未成交";
        public const string ORDERSTATUSDEALCOMING = "挂单成交待确认";
        public const string ORDERSTATUSNEW = "新建";

        /// <summary>
        /// 标杆时间
        /// </summary>
        public static DateTime StanderDateTime = new DateTime(1970, 1, 1, 0, 0, 0);
    }
}
