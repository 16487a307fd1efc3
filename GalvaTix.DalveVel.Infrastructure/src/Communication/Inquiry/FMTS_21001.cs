/*
 * Defines the request and reply message shapes for inquiry trading. Most requests wrap a shared
 * FMTS_COMMONIN header as PUBLIC and a per-message body as PRIVATE. Replies carry REQID, TS and
 * error fields, either by inheriting FMTS_COMMONOU or by declaring them again. Paged queries share
 * PagedQueryRequest, whose properties are written as PUBLIC and PRIVATE elements, and their bodies
 * subclass PagedQueryRequestPrivate to add filters. Dates, amounts, rates and paging numbers are
 * all strings, so formatting and parsing are left to the code that fills and reads these objects.
 */
using System;
using System.Collections.Generic;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry {
    /// <summary>
    /// This is the calendar reference held by FMTS_PDQOU.CAL. Under XmlSerializer only the public
    /// CALID and CALNAME properties become elements, not the private backing fields.
    /// </summary>
    [Serializable]
    public class CAL {
        private string calId;
        private string calName;
        public string CALID { get => calId; set => calId = value; }
        public string CALNAME { get => calName; set => calName = value; }
    }

    /// <summary>
    /// One entry of FMTS_PDQOU.DAYRULES; inside that list it is written as a DAYRULE element under
    /// the DAYRULES wrapper.
    /// </summary>
    [Serializable]
    public class DAYRULE {
        private string ruleCode;
        private string selectFlag;
        public string RULECODE { get => ruleCode; set => ruleCode = value; }
        public string SELECTFLAG { get => selectFlag; set => selectFlag = value; }
    }

    /// <summary>
    /// An item of CRFIN_PRIVATE.DELVTIMECOLL that uses public fields rather than properties. Both
    /// serialize the same way, and its dates are strings that nothing here validates.
    /// </summary>
    [Serializable]
    public class DELVTIME {
        public string MATID;
        public string PRICEDATEBGN;
        public string PRICEDATEEND;
        public string SETDATE;
    }

    /// <summary>
    /// This request pairs the shared header in PUBLIC with the order body in PRIVATE. Under
    /// XmlSerializer, a member left null is omitted from the XML rather than written as an empty
    /// element.
    /// </summary>
    [Serializable]
    public class FMTS_21001 {
        public FMTS_COMMONIN PUBLIC;
        public CRFOIN_PRIVATE PRIVATE;
    }
    /// <summary>
    /// This is the order body for FMTS_21001. Price, amount, ratio and auto-deal wait time are all
    /// strings, so their text must already be in the form the receiver expects.
    /// </summary>
    public class CRFOIN_PRIVATE {
        public string PRODUCTID;
        public string PRODCODE;
        public string SETCCY;
        public string TRADEDIRT;
        public string ORDERLIMITDT;
        public string SETDATE;
        public string SETDATEFLAG;
        public string PRICEDATE;
        public string PRICEFLAG;
        public string TRADENUM;
        public string DEALTAMT;
        public string PRICE;
        public string DEALSUM; 
        public string COMCODE;
        public string QUOTECCY;
        public string TRADERATIO;
        public string TENOR;
        public string AUTODEALFLAG;
        public string AUTODEALWAITTIME;
        public string ORDERSTATUS;
        public string TRDTYPE;
    }
    /// <summary>
    /// This is the shared reply header. Subclasses such as FMTS_21002 inherit REQID, TS, ERRCODE,
    /// ERRMSG and RECTIME, and XmlSerializer writes these inherited members before the subclass's
    /// own fields.
    /// </summary>
    public class FMTS_COMMONOU {
        public string REQID;
        public string TS;
        public string ERRCODE;
        public string ERRMSG;
        public string RECTIME;
    }
    [Serializable]
    public class FMTS_21002 : FMTS_COMMONOU {
        public string ORDERSTATUS;
        public string TRADEID;
        public string APPLYDATE;
        public string OPERATIONFLAG;
        public string CONFIRMUSERNAME;
    }
    /// <summary>
    /// It shares ORDERSTATUS and TRADEID with FMTS_21002 and adds deal date, amount and auto-deal
    /// limit time. As a separate type it has its own root element name, FMTS_21003.
    /// </summary>
    [Serializable]
    public class FMTS_21003 : FMTS_COMMONOU {
        public string ORDERSTATUS;
        public string TRADEDEALDATE;
        public string TRANSACTIONAMT;
        public string AUTODEALLIMITTIME;
        public string TRADEID;
        public string ACTTYPE;
    }
    /// <summary>
    /// Base for paged queries. The XmlElement attributes rename the C# properties to PUBLIC and
    /// PRIVATE, so the XML matches the field-based envelopes even though the property names differ.
    /// </summary>
    [Serializable]
    public class PagedQueryRequest {
        private PagedQueryRequestPublic pagedQueryPublic;
        private PagedQueryRequestPrivate pagedQueryPrivate;
        [global::System.Xml.Serialization.XmlElement("PUBLIC")]
        public PagedQueryRequestPublic PagedQueryPublic { get => pagedQueryPublic; set => pagedQueryPublic = value; }
        /// <summary>
        /// The property is declared as the base PagedQueryRequestPrivate. Assigning a subclass such
        /// as FMTS_21004_PRIVATE only serializes if XmlSerializer knows that subclass, through
        /// extra types or XmlInclude; otherwise it throws InvalidOperationException. When it does
        /// succeed, the element carries an xsi:type attribute naming the subclass.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("PRIVATE")]
        public PagedQueryRequestPrivate PagedQueryPrivate { get => pagedQueryPrivate; set => pagedQueryPrivate = value; }
    }

    /// <summary>
    /// It adds no members, so under XmlSerializer its only effect is the root element name
    /// FMTS_21004. The query filters travel in the inherited PRIVATE body.
    /// </summary>
    [Serializable]
    public class FMTS_21004 : PagedQueryRequest {
    }

    /// <summary>
    /// BEGINNUM and FETCHNUM are strings, while Constant.QRYBEGINNUM (1) and QRYFETCHNUM (1000) are
    /// ints. Those defaults therefore have to be converted, becoming "1" and "1000", before they
    /// are assigned here.
    /// </summary>
    [Serializable]
    public class PagedQueryRequestPrivate {
        public string PRODUCTID;
        public string PRODCODE;

        private string beginNum;
        private string fetchNum;

        public string BEGINNUM { get => beginNum; set => beginNum = value; }
        public string FETCHNUM { get => fetchNum; set => fetchNum = value; }


    }


    /// <summary>
    /// Adds price, settlement and apply date ranges, each a start/end pair of strings, plus STATUS
    /// and QRYFLAG. Any bound left null is omitted from the XML.
    /// </summary>
    [Serializable]
    public class FMTS_21004_PRIVATE : PagedQueryRequestPrivate {
        private string priceStartDate;
        private string priceEndDate;
        private string setStartDate;
        private string setEndDate;
        private string applyStartDate;
        private string applyEndDate;
        private string status;
        private string qryFlag;

        public string PRICESTARTDATE { get => priceStartDate; set => priceStartDate = value; }
        public string PRICEENDDATE { get => priceEndDate; set => priceEndDate = value; }
        public string SETSTARTDATE { get => setStartDate; set => setStartDate = value; }
        public string SETENDDATE { get => setEndDate; set => setEndDate = value; }
        public string APPLYSTARTDATE { get => applyStartDate; set => applyStartDate = value; }
        public string APPLYENDDATE { get => applyEndDate; set => applyEndDate = value; }
        public string STATUS { get => status; set => status = value; }
        public string QRYFLAG { get => qryFlag; set => qryFlag = value; }
    }

    /// <summary>
    /// This is a paged transaction reply. Under XmlSerializer, TRANSACTIONS becomes a wrapper
    /// element with one TRANSACTION child per row, and a null list is omitted entirely; TOTALNUM is
    /// text and needs parsing before any arithmetic.
    /// </summary>
    [Serializable]
    public class FMTS_21005 {
        private string reqId;
        private string ts;
        private string errCode;
        private string errMsg;
        private List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TRANSACTION> transactions;
        private string totalNum;
        private string qryFlag;

        public string REQID { get => reqId; set => reqId = value; }
        public string TS { get => ts; set => ts = value; }
        public string ERRCODE { get => errCode; set => errCode = value; }
        public string ERRMSG { get => errMsg; set => errMsg = value; }
        public List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TRANSACTION> TRANSACTIONS { get => transactions; set => transactions = value; }
        public string TOTALNUM { get => totalNum; set => totalNum = value; }
        public string QRYFLAG { get => qryFlag; set => qryFlag = value; }
    }



    /// <summary>
    /// This request names one trade by PRODUCTID and TRADEID plus an OPERTYPE code, and unlike
    /// FMTS_21001 it carries no order details.
    /// </summary>
    [Serializable]
    public class FMTS_21006 {
        public FMTS_COMMONIN PUBLIC;
        public FMTS_21006_PRIVATE PRIVATE;
    }
    public class FMTS_21006_PRIVATE {
        public string PRODUCTID;
        public string TRADEID;
        public string OPERTYPE;
    }
    /// <summary>
    /// Another paged request with no members of its own, which differs from FMTS_21004 only by its
    /// root element name.
    /// </summary>
    [Serializable]
    public class FMTS_CAQIN : PagedQueryRequest {
    }

    /// <summary>
    /// It has the same date-range and STATUS filters as FMTS_21004_PRIVATE but no QRYFLAG. The two
    /// are siblings rather than parent and child, so neither can be assigned where the other is
    /// typed.
    /// </summary>
    [Serializable]
    public class FMTS_CAQIN_PRIVATE : PagedQueryRequestPrivate {
        private string priceStartDate;
        private string priceEndDate;
        private string setStartDate;
        private string setEndDate;
        private string applyStartDate;
        private string applyEndDate;
        private string status;

        public string PRICESTARTDATE { get => priceStartDate; set => priceStartDate = value; }
        public string PRICEENDDATE { get => priceEndDate; set => priceEndDate = value; }
        public string SETSTARTDATE { get => setStartDate; set => setStartDate = value; }
        public string SETENDDATE { get => setEndDate; set => setEndDate = value; }
        public string APPLYSTARTDATE { get => applyStartDate; set => applyStartDate = value; }
        public string APPLYENDDATE { get => applyEndDate; set => applyEndDate = value; }
        public string STATUS { get => status; set => status = value; }
    }
    
    /// <summary>
    /// It has the same shape as FMTS_21005 except for QRYFLAG. It also declares the header fields
    /// itself instead of inheriting FMTS_COMMONOU, so it has no RECTIME.
    /// </summary>
    [Serializable]
    public class FMTS_CAQOU {
        private string reqId;
        private string ts;
        private string errCode;
        private string errMsg;
        private List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TRANSACTION> transactions;
        private string totalNum;

        public string REQID { get => reqId; set => reqId = value; }
        public string TS { get => ts; set => ts = value; }
        public string ERRCODE { get => errCode; set => errCode = value; }
        public string ERRMSG { get => errMsg; set => errMsg = value; }
        public List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TRANSACTION> TRANSACTIONS { get => transactions; set => transactions = value; }
        public string TOTALNUM { get => totalNum; set => totalNum = value; }

    }
    /// <summary>
    /// This reply holds only REQID and the transaction list, with no TS or error fields, so this
    /// type cannot carry an error code.
    /// </summary>
    [Serializable]
    public class FMTS_EDQOU {
        private string reqId;
        private List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TRANSACTION> transactions;

        public string REQID { get => reqId; set => reqId = value; }
        public List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TRANSACTION> TRANSACTIONS { get => transactions; set => transactions = value; }

    }



    /// <summary>
    /// This request body holds only PRODUCTID and OPERTYPE under the shared header.
    /// </summary>
    [Serializable]
    public class FMTS_CODIN {
        public FMTS_COMMONIN PUBLIC;
        public FMTS_CODIN_PRIVATE PRIVATE;
    }
    public class FMTS_CODIN_PRIVATE {
        public string PRODUCTID;
        public string OPERTYPE;
    }
    /// <summary>
    /// CONTRACTID and FLAG are public fields, while FLAGMSG is a property over a private field.
    /// XmlSerializer treats them alike, so all three appear after the inherited header elements.
    /// </summary>
    [Serializable]
    public class FMTS_CODOU : FMTS_COMMONOU {
        public string CONTRACTID;
        public string FLAG;
        private string flagMsg;
        public string FLAGMSG { get => flagMsg; set => flagMsg = value; }
    }
    /// <summary>
    /// It declares the same header fields as FMTS_COMMONOU directly. The profit element is named
    /// CLR_PROFIT, after the property name, not after the clrProfit field.
    /// </summary>
    [Serializable]
    public class FMTS_ENDDT {
        private string reqId;
        private string ts;
        private string errCode;
        private string errMsg;
        private string proAmt;

        private string setCcy;
        private string termDate;
        private string termEffDate;
        private string clrProfit;
        private string recTime;

        public string REQID { get => reqId; set => reqId = value; }
        public string TS { get => ts; set => ts = value; }
        public string ERRCODE { get => errCode; set => errCode = value; }
        public string ERRMSG { get => errMsg; set => errMsg = value; }
        public string PROAMT { get => proAmt; set => proAmt = value; }
        public string SETCCY { get => setCcy; set => setCcy = value; }
        public string TERMDATE { get => termDate; set => termDate = value; }
        public string TERMEFFDATE { get => termEffDate; set => termEffDate = value; }
        public string CLR_PROFIT { get => clrProfit; set => clrProfit = value; }
        public string RECTIME { get => recTime; set => recTime = value; }
    }
    /// <summary>
    /// Here PUBLIC and PRIVATE are properties rather than public fields, which gives the same XML
    /// shape as envelopes such as FMTS_21001.
    /// </summary>
    [Serializable]
    public class FMTS_ENDIN {
        private FMTS_COMMONIN publicPart;
        public FMTS_COMMONIN PUBLIC { get => publicPart; set => publicPart = value; }
        private FMTS_ENDIN_PRIVATE privatePart;
        public FMTS_ENDIN_PRIVATE PRIVATE { get => privatePart; set => privatePart = value; }
    }
    /// <summary>
    /// Under XmlSerializer, TRADEIDLIST becomes a TRADEIDLIST element with one TERMINATIONTRADE
    /// child per entry. TERMDATE and TERMEFFDATE are plain strings.
    /// </summary>
    public class FMTS_ENDIN_PRIVATE {
        private string productId;
        private string prodCode;
        private string termDate;
        private string termEffDate;
        private List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TERMINATIONTRADE> tradeIdList;

        public string PRODUCTID { get => productId; set => productId = value; }
        public string PRODCODE { get => prodCode; set => prodCode = value; }
        public string TERMDATE { get => termDate; set => termDate = value; }
        public string TERMEFFDATE { get => termEffDate; set => termEffDate = value; }
        public List<GalvaTix.DalveVel.Infrastructure.Entity.Trade.TERMINATIONTRADE> TRADEIDLIST { get => tradeIdList; set => tradeIdList = value; }
    }
    /// <summary>
    /// The header fields are declared directly here, plus a single TRADEID.
    /// </summary>
    [Serializable]
    public class FMTS_ENDOU {
        private string reqId;
        private string ts;
        private string errCode;
        private string errMsg;
        private string recTime;
        private string tradeId;

        public string REQID { get => reqId; set => reqId = value; }
        public string TS { get => ts; set => ts = value; }
        public string ERRCODE { get => errCode; set => errCode = value; }
        public string ERRMSG { get => errMsg; set => errMsg = value; }
        public string RECTIME { get => recTime; set => recTime = value; }
        public string TRADEID { get => tradeId; set => tradeId = value; }
    }
    /// <summary>
    /// The body filters by PRODUCTID, PRODCODE and TRDMODE.
    /// </summary>
    [Serializable]
    public class FMTS_PDQIN {
        public FMTS_COMMONIN PUBLIC;
        public PDQIN_PRIVATE PRIVATE;
    }
    public class PDQIN_PRIVATE {
        public string PRODUCTID;
        public string PRODCODE;
        public string TRDMODE;
    }
    /// <summary>
    /// This reply mixes scalars with a nested CAL object and a DAYRULES list. If the CAL element is
    /// absent, CAL stays null after deserialization, so readers must check it before using
    /// CAL.CALID.
    /// </summary>
    [Serializable]
    public class FMTS_PDQOU {
        public string REQID;
        public string TS;
        public string ERRCODE;
        public string ERRMSG;
        public string PRODCODE;
        public string SETCCY;
        public string TRADEDATE;
        public string PRICEDATE;
        public string PRICEDATEEND;
        public string SETDATE;
        public string TENOR;
        public string QUOTEUNIT;
        public CAL CAL;
        public string TRADERATIO;
        public List<DAYRULE> DAYRULES;
        public string COMCODE;
        public string COMTYPE;
        public string QUOTECCY;
        public string CCYUNIT;
        public string CYCLE;
        public string RECTIME;
        public string AUTODEALFLAG;
        public string AUTODEALWAITTIME;
    }
    /// <summary>
    /// This is the shared header used as PUBLIC by seven requests: FMTS_21001, FMTS_21006,
    /// FMTS_CODIN, FMTS_ENDIN, FMTS_PDQIN, FMTS_CRFIN and FMTS_DTCIN. REQTIME is a string, so
    /// whoever fills it sets its format.
    /// </summary>
    [Serializable]
    public class FMTS_COMMONIN {
        public string REQID;
        public string USERID;
        public string BRANCH;
        public string REQTIME;
    }
    /// <summary>
    /// MARKETTIME and RATE come back as strings alongside TRADEID, and the header fields are
    /// declared directly rather than inherited.
    /// </summary>
    [Serializable]
    public class FMTS_CRFDT {
        public string REQID;
        public string TS;
        public string ERRCODE;
        public string ERRMSG;
        public string MARKETTIME;
        public string RATE;
        public string TRADEID;
        public string RECTIME;
    }
    [Serializable]
    public class FMTS_CRFIN {
        public FMTS_COMMONIN PUBLIC;
        public CRFIN_PRIVATE PRIVATE;
    }
    /// <summary>
    /// Beyond the order fields it adds cycle, calendar, quote-unit and day-rule codes. Its
    /// DELVTIMECOLL list is written as a DELVTIMECOLL element with one DELVTIME child per entry.
    /// </summary>
    public class CRFIN_PRIVATE {
        public string PRODUCTID;
        public string PRODCODE;
        public string SETCCY;
        public string TRADEDIRT;
        public string TRADEDATE;
        public string TRADEDATEFLAG;
        public string SETDATEFLAG;
        public string PRICEDATE;
        public string PRICEFLAG;
        public string PRICEDATEEND;
        public string PRICEDATEENDFLAG;
        public string SETDATE;
        public string CYCLENUM;
        public string CYCLE;
        public string TRADENUM;
        public string DEALTAMT;
        public string QUOTEUNIT;
        public string CALID;
        public string COMCODE;
        public string QUOTECCY;
        public string CCYUNIT;
        public string TRADERATIO;
        public string DAYRULE;
        public List<DELVTIME> DELVTIMECOLL;
        public string NOTES;
        public string TENOR;
    }

    /// <summary>
    /// It adds nothing to FMTS_COMMONOU, so only the root element name differs.
    /// </summary>
    [Serializable]
    public class FMTS_CRFOU : FMTS_COMMONOU {
    }
    [Serializable]
    public class FMTS_DTCIN {
        public FMTS_COMMONIN PUBLIC;
        public FMTS_DCTIN_PRIVATE PRIVATE;
    }
    /// <summary>
    /// The product code field is spelt PROCODE here, so its element name differs from the PRODCODE
    /// used by the other bodies.
    /// </summary>
    public class FMTS_DCTIN_PRIVATE {
        public string PRODUCTID;
        public string PROCODE;
        public string CALID;
        public string TRDDATE;
        public string PRICEDATE;
        public string PRICEDATEEND;
        public string SETDATE;
    }
    /// <summary>
    /// A paged request with no extra members; its filters depend on which PagedQueryRequestPrivate
    /// subclass is placed in PRIVATE.
    /// </summary>
    [Serializable]
    public class FMTS_TDQIN : PagedQueryRequest {
    }
}
