/*
 * Models a message split into a PUBLIC header of string fields naming the request, user, branch,
 * product and trade type, and a PRIVATE body with no members. The outer properties are named
 * PARIN_PUBLIC and PARIN_PRIVATE, but the XmlElement attributes make XmlSerializer use PUBLIC and
 * PRIVATE as element names. Renaming the properties therefore leaves the XML unchanged, while
 * changing the attribute strings changes the wire format.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_PARIN
    {

        private FMTS_PARIN_PUBLIC publicPart;

        private FMTS_PARIN_PRIVATE privatePart;

        [XmlElement("PUBLIC")]
        public FMTS_PARIN_PUBLIC PARIN_PUBLIC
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
        public FMTS_PARIN_PRIVATE PARIN_PRIVATE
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

    public class FMTS_PARIN_PUBLIC
    {

        /// <summary>
        /// Every header value is a string with no parsing, so REQTIME's format is whatever the
        /// caller sets.
        /// </summary>
        private string reqTime;

        private string branch;

        private string reqId;

        private string prod;

        private string tradeType;

        private string userId;


        public string REQTIME
        {
            get
            {
                return this.reqTime;
            }
            set
            {
                this.reqTime = value;
            }
        }

        public string BRANCH
        {
            get
            {
                return this.branch;
            }
            set
            {
                this.branch = value;
            }
        }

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

        public string USERID
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }
    }

    /// <summary>
    /// Has no members, so a non-null instance serializes as an empty PRIVATE element, and a null
    /// one is left out of the XML.
    /// </summary>
    public class FMTS_PARIN_PRIVATE
    {
    }
}
