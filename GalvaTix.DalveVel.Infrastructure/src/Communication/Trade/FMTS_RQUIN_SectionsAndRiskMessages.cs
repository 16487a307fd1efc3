/*
 * Plain request and response message shapes. Each envelope holds a PUBLIC header section and a
 * PRIVATE body section as separate objects. There is no logic: every member is a public field or a
 * property that only stores and returns its backing field, so nothing is validated, parsed or
 * defaulted. Unset members stay null, except the one DateTime, which stays DateTime.MinValue.
 * Amounts, dates, tenors and flags are carried as strings, so their format is whatever the code
 * that fills and reads them agrees on.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// A001:获取T0持仓余额信息 D003风险预扣费
    /// </summary>
    public class FMTS_RQUIN_PUBLIC
    {
        /// <summary>
        /// Each property below only passes its value through, so a caller may leave any of them
        /// null and nothing here checks that a header is complete before it is sent.
        /// </summary>
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        private string _USERID;
        public string USERID
        {
            get { return _USERID; }
            set { _USERID = value; }
        }

        private string _BRANCH;
        public string BRANCH
        {
            get { return _BRANCH; }
            set { _BRANCH = value; }
        }

        private string _CHANNEL;
        public string CHANNEL
        {
            get { return _CHANNEL; }
            set { _CHANNEL = value; }
        }

        private string _TARGET;
        public string TARGET
        {
            get { return _TARGET; }
            set { _TARGET = value; }
        }

        private string _PROD;
        public string PROD
        {
            get { return _PROD; }
            set { _PROD = value; }
        }

        private string _TRADETYPE;
        public string TRADETYPE
        {
            get { return _TRADETYPE; }
            set { _TRADETYPE = value; }
        }

        /// <summary>
        /// A string here, unlike FMTS_TQRIN_PUBLIC.REQTIME, which is a DateTime, so the text format
        /// of this time is set entirely by whoever fills it.
        /// </summary>
        private string _REQTIME;
        public string REQTIME
        {
            get { return _REQTIME; }
            set { _REQTIME = value; }
        }
    }

    /// <summary>
    /// The body for this request has a single member, WORKDATE, kept as a string with no date
    /// check.
    /// </summary>
    public class FMTS_RQUIN_PRIVATE
    {
        private string _WORKDATE;
        public string WORKDATE
        {
            get { return _WORKDATE; }
            set { _WORKDATE = value; }
        }
    }

    /// <summary>
    /// Response envelope whose two sections are public fields rather than properties; both stay
    /// null until assigned, so readers should check each before use.
    /// </summary>
    [Serializable]
    public class FMTS_RQUOU
    {
        public FMTS_RQUOU_PUBLIC PUBLIC;
        public FMTS_RQUOU_PRIVATE PRIVATE;
    }

    /// <summary>
    /// ERRCODE and ERRMSG are plain strings, so deciding whether a response means success or
    /// failure is left to the code that reads this object.
    /// </summary>
    public class FMTS_RQUOU_PUBLIC
    {
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        private string _TS;
        public string TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        private string _ERRCODE;
        public string ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        private string _ERRMSG;
        public string ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }

        private string _RECTIME;
        public string RECTIME
        {
            get { return _RECTIME; }
            set { _RECTIME = value; }
        }

        /// <summary>
        /// PROD and TRADETYPE have the same names as members of the request header, but nothing
        /// here copies them across or checks that they match.
        /// </summary>
        private string _PROD;
        public string PROD
        {
            get { return _PROD; }
            set { _PROD = value; }
        }

        private string _TRADETYPE;
        public string TRADETYPE
        {
            get { return _TRADETYPE; }
            set { _TRADETYPE = value; }
        }
    }

    /// <summary>
    /// RISKGROUP is never created by the class, so it is null rather than an empty list until set;
    /// check for null before iterating or adding.
    /// </summary>
    public class FMTS_RQUOU_PRIVATE
    {
        private List<RISK> _RISKGROUP;
        public List<RISK> RISKGROUP
        {
            get { return _RISKGROUP; }
            set { _RISKGROUP = value; }
        }
    }

    /// <summary>
    /// One entry of RISKGROUP. It repeats PRODUCTNAME, CCYPAIR, DEALCCY, VOLUMN, NEARTENOR and
    /// FARTENOR from FMTS_RSKIN_PRIVATE, and adds RISKID, TARGET and TRADE_MODE. FMTS_RSKIN keeps
    /// TARGET and TRADE_MODE in its header instead.
    /// </summary>
    [Serializable]
    public class RISK
    {
        private string _RISKID;
        public string RISKID
        {
            get { return _RISKID; }
            set { _RISKID = value; }
        }

        private string _CCYPAIR;
        public string CCYPAIR
        {
            get { return _CCYPAIR; }
            set { _CCYPAIR = value; }
        }

        private string _DEALCCY;
        public string DEALCCY
        {
            get { return _DEALCCY; }
            set { _DEALCCY = value; }
        }

        /// <summary>
        /// Kept as text, with no numeric conversion, so empty values or culture-specific separators
        /// pass through unchanged and must be handled wherever the value is parsed.
        /// </summary>
        private string _VOLUMN;
        public string VOLUMN
        {
            get { return _VOLUMN; }
            set { _VOLUMN = value; }
        }

        private string _TARGET;
        public string TARGET
        {
            get { return _TARGET; }
            set { _TARGET = value; }
        }

        private string _PRODUCTNAME;
        public string PRODUCTNAME
        {
            get { return _PRODUCTNAME; }
            set { _PRODUCTNAME = value; }
        }

        private string _NEARTENOR;
        public string NEARTENOR
        {
            get { return _NEARTENOR; }
            set { _NEARTENOR = value; }
        }

        /// <summary>
        /// Nothing requires FARTENOR to be set alongside NEARTENOR; either may be null
        /// independently.
        /// </summary>
        private string _FARTENOR;
        public string FARTENOR
        {
            get { return _FARTENOR; }
            set { _FARTENOR = value; }
        }

        private string _TRADE_MODE;
        public string TRADE_MODE
        {
            get { return _TRADE_MODE; }
            set { _TRADE_MODE = value; }
        }

    }
    /// <summary>
    /// A002:申请风险额度
    /// D004:风险扣费
    /// A003:申请风险额度_实时
    /// </summary>
    [Serializable]
    public class FMTS_RSKIN
    {
        /// <summary>
        /// One envelope type is reused for all three listed functions, so its shape alone cannot
        /// tell them apart; any distinction rests on the values placed in the header.
        /// </summary>
        public FMTS_RSKIN_PUBLIC PUBLIC;
        public FMTS_RSKIN_PRIVATE PRIVATE;
    }

    public class FMTS_RSKIN_PUBLIC
    {
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        private string _USERID;
        public string USERID
        {
            get { return _USERID; }
            set { _USERID = value; }
        }

        private string _BRANCH;
        public string BRANCH
        {
            get { return _BRANCH; }
            set { _BRANCH = value; }
        }

        private string _CHANNEL;
        public string CHANNEL
        {
            get { return _CHANNEL; }
            set { _CHANNEL = value; }
        }

        private string _TARGET;
        public string TARGET
        {
            get { return _TARGET; }
            set { _TARGET = value; }
        }

        private string _PROD;
        public string PROD
        {
            get { return _PROD; }
            set { _PROD = value; }
        }

        private string _TRADETYPE;
        public string TRADETYPE
        {
            get { return _TRADETYPE; }
            set { _TRADETYPE = value; }
        }

        private string _REQTIME;
        public string REQTIME
        {
            get { return _REQTIME; }
            set { _REQTIME = value; }
        }

        /// <summary>
        /// TRADESUBTYPE and TRADE_MODE are the only additions to a header that otherwise matches
        /// FMTS_RQUIN_PUBLIC member for member.
        /// </summary>
        private string _TRADESUBTYPE;
        public string TRADESUBTYPE
        {
            get { return _TRADESUBTYPE; }
            set { _TRADESUBTYPE = value; }
        }

        private string _TRADE_MODE;
        public string TRADE_MODE
        {
            get { return _TRADE_MODE; }
            set { _TRADE_MODE = value; }
        }
    }

    /// <summary>
    /// Describes a single deal with one set of currency, volume and tenor members, whereas
    /// FMTS_RQUOU_PRIVATE returns a list of RISK entries.
    /// </summary>
    public class FMTS_RSKIN_PRIVATE
    {
        private string _PRODUCTNAME;
        public string PRODUCTNAME
        {
            get { return _PRODUCTNAME; }
            set { _PRODUCTNAME = value; }
        }

        private string _CCYPAIR;
        public string CCYPAIR
        {
            get { return _CCYPAIR; }
            set { _CCYPAIR = value; }
        }

        private string _DEALCCY;
        public string DEALCCY
        {
            get { return _DEALCCY; }
            set { _DEALCCY = value; }
        }

        private string _VOLUMN;
        public string VOLUMN
        {
            get { return _VOLUMN; }
            set { _VOLUMN = value; }
        }

        private string _NEARTENOR;
        public string NEARTENOR
        {
            get { return _NEARTENOR; }
            set { _NEARTENOR = value; }
        }

        private string _FARTENOR;
        public string FARTENOR
        {
            get { return _FARTENOR; }
            set { _FARTENOR = value; }
        }

        /// <summary>
        /// VOLUMN2 has no counterpart in RISK, which carries a single VOLUMN, so this value is not
        /// represented in that list shape.
        /// </summary>
        private string _VOLUMN2;
        public string VOLUMN2
        {
            get { return _VOLUMN2; }
            set { _VOLUMN2 = value; }
        }
    }

    /// <summary>
    /// Response envelope shaped like FMTS_RQUOU, with public PUBLIC and PRIVATE fields that are
    /// null until assigned.
    /// </summary>
    [Serializable]
    public class FMTS_RSKOU
    {
        public FMTS_RSKOU_PUBLIC PUBLIC;
        public FMTS_RSKOU_PRIVATE PRIVATE;
    }

    /// <summary>
    /// Holds the same first five members as FMTS_RQUOU_PUBLIC, but without PROD and TRADETYPE.
    /// </summary>
    public class FMTS_RSKOU_PUBLIC
    {
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        private string _TS;
        public string TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        private string _ERRCODE;
        public string ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        private string _ERRMSG;
        public string ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }

        private string _RECTIME;
        public string RECTIME
        {
            get { return _RECTIME; }
            set { _RECTIME = value; }
        }
    }

    /// <summary>
    /// RISKID has the same name and type as the member in RISK and FMTS_RSKRELEASEIN_PRIVATE, but
    /// the code does not link them, so any matching is done by callers.
    /// </summary>
    public class FMTS_RSKOU_PRIVATE
    {
        private string _RISKID;
        public string RISKID
        {
            get { return _RISKID; }
            set { _RISKID = value; }
        }

        /// <summary>
        /// A single string, so if several targets are carried, their packing into and out of this
        /// one value happens outside these classes.
        /// </summary>
        private string _SUCCESS_TARGETS;
        public string SUCCESS_TARGETS
        {
            get { return _SUCCESS_TARGETS; }
            set { _SUCCESS_TARGETS = value; }
        }
    }
    /// <summary>
    /// S001/S002 敞口释放
    /// </summary>
    public class FMTS_RREIN
    {
        /// <summary>
        /// The section types use the FMTS_RSKRELEASEIN_ names rather than this envelope's own
        /// prefix, so search by those names when tracing this request.
        /// </summary>
        public FMTS_RSKRELEASEIN_PUBLIC PUBLIC;
        public FMTS_RSKRELEASEIN_PRIVATE PRIVATE;
    }

    public class FMTS_RSKRELEASEIN_PUBLIC
    {
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        private string _USERID;
        public string USERID
        {
            get { return _USERID; }
            set { _USERID = value; }
        }

        private string _BRANCH;
        public string BRANCH
        {
            get { return _BRANCH; }
            set { _BRANCH = value; }
        }

        private string _CHANNEL;
        public string CHANNEL
        {
            get { return _CHANNEL; }
            set { _CHANNEL = value; }
        }

        private string _TARGET;
        public string TARGET
        {
            get { return _TARGET; }
            set { _TARGET = value; }
        }

        private string _PROD;
        public string PROD
        {
            get { return _PROD; }
            set { _PROD = value; }
        }

        private string _TRADETYPE;
        public string TRADETYPE
        {
            get { return _TRADETYPE; }
            set { _TRADETYPE = value; }
        }

        private string _REQTIME;
        public string REQTIME
        {
            get { return _REQTIME; }
            set { _REQTIME = value; }
        }

        /// <summary>
        /// Of the request headers here, only this one carries CCYPAIR in the header itself rather
        /// than in the body.
        /// </summary>
        private string _CCYPAIR;
        public string CCYPAIR
        {
            get { return _CCYPAIR; }
            set { _CCYPAIR = value; }
        }
    }

    /// <summary>
    /// RISKID and SUBID are both plain strings with no check that they are set or refer to
    /// anything.
    /// </summary>
    public class FMTS_RSKRELEASEIN_PRIVATE
    {
        private string _RISKID;
        public string RISKID
        {
            get { return _RISKID; }
            set { _RISKID = value; }
        }

        private string _SUBID;
        public string SUBID
        {
            get { return _SUBID; }
            set { _SUBID = value; }
        }
    }

    [Serializable]
    public class FMTS_RREOU
    {
        public FMTS_RSKRELEASEOU_PUBLIC PUBLIC;
        public FMTS_RSKRELEASEOU_PRIVATE PRIVATE;
    }

    /// <summary>
    /// Member for member the same as FMTS_RQUOU_PUBLIC, including PROD and TRADETYPE, even though
    /// the two are separate types.
    /// </summary>
    public class FMTS_RSKRELEASEOU_PUBLIC
    {
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        private string _TS;
        public string TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        private string _ERRCODE;
        public string ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        private string _ERRMSG;
        public string ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }

        private string _RECTIME;
        public string RECTIME
        {
            get { return _RECTIME; }
            set { _RECTIME = value; }
        }

        private string _PROD;
        public string PROD
        {
            get { return _PROD; }
            set { _PROD = value; }
        }

        private string _TRADETYPE;
        public string TRADETYPE
        {
            get { return _TRADETYPE; }
            set { _TRADETYPE = value; }
        }

    }

    /// <summary>
    /// Returns only RISKID, with no list and no target details.
    /// </summary>
    public class FMTS_RSKRELEASEOU_PRIVATE
    {
        private string _RISKID;
        public string RISKID
        {
            get { return _RISKID; }
            set { _RISKID = value; }
        }
    }
    /// <summary>
    /// 成交明细查询
    /// </summary>
    [Serializable]
    public class FMTS_SUFIN
    {
        /// <summary>
        /// Both sections are public fields and stay null until assigned.
        /// </summary>
        public SUFIN_PUBLIC PUBLIC;
        public SUFIN_PRIVATE PRIVATE;
    }

    /// <summary>
    /// Public fields rather than properties. A serializer that reads only properties, such as
    /// System.Text.Json with its default options, would leave these four values out. The header
    /// uses QURUSER and QURUSERBRANCH instead of USERID and BRANCH, and has no CHANNEL, TARGET or
    /// PROD.
    /// </summary>
    public class SUFIN_PUBLIC
    {
        public string REQID;
        public string QURUSER;
        public string QURUSERBRANCH;
        public string REQTIME;
    }

    /// <summary>
    /// TENOR with VALUEDATE and TENOR2 with VALUEDATE2 form two parallel pairs. All are strings,
    /// and nothing checks how a tenor relates to its value date.
    /// </summary>
    public class SUFIN_PRIVATE
    {
        private string _CURRPAIR;
        public string CURRPAIR
        {
            get { return _CURRPAIR; }
            set { _CURRPAIR = value; }
        }

        private string _TRADEDATE;
        public string TRADEDATE
        {
            get { return _TRADEDATE; }
            set { _TRADEDATE = value; }
        }

        private string _TENOR;
        public string TENOR
        {
            get { return _TENOR; }
            set { _TENOR = value; }
        }

        private string _VALUEDATE;
        public string VALUEDATE
        {
            get { return _VALUEDATE; }
            set { _VALUEDATE = value; }
        }

        private string _TENOR2;
        public string TENOR2
        {
            get { return _TENOR2; }
            set { _TENOR2 = value; }
        }

        private string _VALUEDATE2;
        public string VALUEDATE2
        {
            get { return _VALUEDATE2; }
            set { _VALUEDATE2 = value; }
        }

        private string _PRODUCTID;
        public string PRODUCTID
        {
            get { return _PRODUCTID; }
            set { _PRODUCTID = value; }
        }

        private string _DEALCCY;
        public string DEALCCY
        {
            get { return _DEALCCY; }
            set { _DEALCCY = value; }
        }

        /// <summary>
        /// DEALAMT is text like every amount here, so its number format and any empty value are
        /// left to the code that reads it.
        /// </summary>
        private string _DEALAMT;
        public string DEALAMT
        {
            get { return _DEALAMT; }
            set { _DEALAMT = value; }
        }
    }

    /// <summary>
    /// Unlike the other envelopes, this one wraps its single PUBLIC section in a property and has
    /// no PRIVATE section at all.
    /// </summary>
    [Serializable]
    public class FMTS_TIMOU
    {
        private FMTS_TIMOU_PUBLIC _PUBLIC;
        public FMTS_TIMOU_PUBLIC PUBLIC
        {
            get { return _PUBLIC; }
            set { _PUBLIC = value; }
        }
    }

    public class FMTS_TIMOU_PUBLIC
    {
        /// <summary>
        /// Null rather than empty until assigned, so readers must check for null before looking at
        /// the records.
        /// </summary>
        private List<INVALIDRECORD> _INVALIDRECORDS;
        public List<INVALIDRECORD> INVALIDRECORDS
        {
            get { return _INVALIDRECORDS; }
            set { _INVALIDRECORDS = value; }
        }
    }

    /// <summary>
    /// Envelope with public PUBLIC and PRIVATE fields that stay null until assigned.
    /// </summary>
    [Serializable]
    public class FMTS_TQRIN
    {
        public FMTS_TQRIN_PUBLIC PUBLIC;
        public FMTS_TQRIN_PRIVATE PRIVATE;
    }

    /// <summary>
    /// Uses QURUSER and QURUSERBRANCH like SUFIN_PUBLIC, but as properties rather than fields, and
    /// with a typed REQTIME.
    /// </summary>
    public class FMTS_TQRIN_PUBLIC
    {
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        private string _QURUSER;
        public string QURUSER
        {
            get { return _QURUSER; }
            set { _QURUSER = value; }
        }

        private string _QURUSERBRANCH;
        public string QURUSERBRANCH
        {
            get { return _QURUSERBRANCH; }
            set { _QURUSERBRANCH = value; }
        }

        /// <summary>
        /// The only DateTime in these messages. When unset it holds DateTime.MinValue rather than
        /// null, so an unfilled request still carries a date value that a reader cannot tell from a
        /// deliberate one.
        /// </summary>
        private DateTime _REQTIME;
        public DateTime REQTIME
        {
            get { return _REQTIME; }
            set { _REQTIME = value; }
        }
    }

    public class FMTS_TQRIN_PRIVATE
    {
        private string _PRODID;
        public string PRODID
        {
            get { return _PRODID; }
            set { _PRODID = value; }
        }

        /// <summary>
        /// STARTDATE and ENDDATE are strings, and nothing checks that STARTDATE comes first or how
        /// they relate to ISTODAY.
        /// </summary>
        private string _STARTDATE;
        public string STARTDATE
        {
            get { return _STARTDATE; }
            set { _STARTDATE = value; }
        }

        private string _ENDDATE;
        public string ENDDATE
        {
            get { return _ENDDATE; }
            set { _ENDDATE = value; }
        }

        /// <summary>
        /// A string rather than a bool, so which values count as set is decided by the code on each
        /// side.
        /// </summary>
        private string _ISTODAY;
        public string ISTODAY
        {
            get { return _ISTODAY; }
            set { _ISTODAY = value; }
        }

        private string _CURRPAIR;
        public string CURRPAIR
        {
            get { return _CURRPAIR; }
            set { _CURRPAIR = value; }
        }

        /// <summary>
        /// TRDMODE is a separate member from the TRADE_MODE found in RISK and FMTS_RSKIN_PUBLIC; no
        /// code here maps one to the other.
        /// </summary>
        private string _TRDMODE;
        public string TRDMODE
        {
            get { return _TRDMODE; }
            set { _TRDMODE = value; }
        }
    }

    /// <summary>
    /// Envelope with public PUBLIC and PRIVATE fields, like FMTS_TQRIN, and both stay null until
    /// assigned.
    /// </summary>
    [Serializable]
    public class FMTS_TQROU
    {
        public FMTS_TQROU_PUBLIC PUBLIC;
        public FMTS_TQROU_PRIVATE PRIVATE;
    }
}
