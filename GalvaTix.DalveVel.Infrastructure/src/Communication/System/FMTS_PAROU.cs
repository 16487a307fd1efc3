/*
 * Models a two-part message shaped like FMTS_PARIN, sharing its REQID, PROD and TRADETYPE header
 * fields. The PUBLIC header adds a receive time, a timestamp and error fields. The PRIVATE body
 * holds lists of products, targets, margins, clients, purposes, exchanges, time-in-force values
 * and two currency groups, plus a single MARKETOPT string. The outer class just pairs the two
 * parts and, through its XmlElement attributes, names them PUBLIC and PRIVATE for XmlSerializer.
 * No member has an initializer, so any part or list left unset stays null and readers must check
 * before iterating.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_PAROU
    {

        private FMTS_PAROU_PUBLIC publicPart;

        private FMTS_PAROU_PRIVATE privatePart;

        [XmlElement("PUBLIC")]
        public FMTS_PAROU_PUBLIC PAROU_PUBLIC
        {
            get
            {
                return this.publicPart;
            }
            set
            {
                this.publicPart = value;
            }
        }

        [XmlElement("PRIVATE")]
        public FMTS_PAROU_PRIVATE PAROU_PRIVATE
        {
            get
            {
                return this.privatePart;
            }
            set
            {
                this.privatePart = value;
            }
        }
    }

    /// <summary>
    /// No list property carries an XmlArray or XmlArrayItem attribute, so XmlSerializer writes each
    /// as a wrapper element named after the property, with one child element per entry. An empty
    /// list produces an empty wrapper.
    /// </summary>
    public class FMTS_PAROU_PRIVATE
    {

        private List<PRODUCTNAME> productNames;

        /// <summary>
        /// Same element type as currInfoGroup. The two are told apart only by their element names
        /// DCCURRINFOGROUP and CURRINFOGROUP, so renaming either property changes which XML element
        /// fills it.
        /// </summary>
        private List<CURRINFO> dcCurrInfoGroup;

        private List<TARGET> targets;

        private List<MARGIN> margins;

        /// <summary>
        /// The only scalar in the private part, held as raw text with no parsing.
        /// </summary>
        private string marketOpt;

        private List<CLIENT> clients;

        private List<PURPOSE> purposes;

        private List<EXCHANGE> exchanges;

        private List<TIMEINFORCE> timeInForces;

        private List<CURRINFO> currInfoGroup;


        public List<PRODUCTNAME> PRODUCTNAMES
        {
            get
            {
                return this.productNames;
            }
            set
            {
                this.productNames = value;
            }
        }

        /// <summary>
        /// The setter stores the caller's list reference itself, so later changes through either
        /// reference affect the same list.
        /// </summary>
        public List<CURRINFO> DCCURRINFOGROUP
        {
            get
            {
                return this.dcCurrInfoGroup;
            }
            set
            {
                this.dcCurrInfoGroup = value;
            }
        }

        /// <summary>
        /// Entries here share their type with the items of ConterPartySource.
        /// </summary>
        public List<TARGET> TARGETS
        {
            get
            {
                return this.targets;
            }
            set
            {
                this.targets = value;
            }
        }

        public List<MARGIN> MARGINS
        {
            get
            {
                return this.margins;
            }
            set
            {
                this.margins = value;
            }
        }

        public string MARKETOPT
        {
            get
            {
                return this.marketOpt;
            }
            set
            {
                this.marketOpt = value;
            }
        }

        public List<CLIENT> CLIENTS
        {
            get
            {
                return this.clients;
            }
            set
            {
                this.clients = value;
            }
        }

        public List<PURPOSE> PURPOSES
        {
            get
            {
                return this.purposes;
            }
            set
            {
                this.purposes = value;
            }
        }

        public List<EXCHANGE> EXCHANGES
        {
            get
            {
                return this.exchanges;
            }
            set
            {
                this.exchanges = value;
            }
        }

        public List<TIMEINFORCE> TIMEINFORCES
        {
            get
            {
                return this.timeInForces;
            }
            set
            {
                this.timeInForces = value;
            }
        }

        public List<CURRINFO> CURRINFOGROUP
        {
            get
            {
                return this.currInfoGroup;
            }
            set
            {
                this.currInfoGroup = value;
            }
        }
    }

    /// <summary>
    /// All header fields are strings, so TS, RECTIME and ERRCODE reach callers unparsed. This
    /// header adds PROD and TRADETYPE to the reply fields seen in FMTS_ARPOU_PUBLIC.
    /// </summary>
    public class FMTS_PAROU_PUBLIC
    {

        private string reqId;

        private string recTime;

        private string prod;

        private string tradeType;

        private string ts;

        private string errCode;

        private string errMsg;


        public string REQID
        {
            get
            {
                return this.reqId;
            }
            set
            {
                this.reqId = value;
            }
        }

        public string RECTIME
        {
            get
            {
                return this.recTime;
            }
            set
            {
                this.recTime = value;
            }
        }

        public string PROD
        {
            get
            {
                return this.prod;
            }
            set
            {
                this.prod = value;
            }
        }

        public string TRADETYPE
        {
            get
            {
                return this.tradeType;
            }
            set
            {
                this.tradeType = value;
            }
        }

        public string TS
        {
            get
            {
                return this.ts;
            }
            set
            {
                this.ts = value;
            }
        }

        public string ERRCODE
        {
            get
            {
                return this.errCode;
            }
            set
            {
                this.errCode = value;
            }
        }

        public string ERRMSG
        {
            get
            {
                return this.errMsg;
            }
            set
            {
                this.errMsg = value;
            }
        }
    }
}
