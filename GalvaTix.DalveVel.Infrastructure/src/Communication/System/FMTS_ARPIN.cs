/*
 * Models a two-part XML message: a PUBLIC header of string fields identifying the request, user,
 * branch and request time, and a PRIVATE body carrying a roles string. The outer class only holds
 * references to the two parts. Its XmlElement attributes make XmlSerializer write and read them as
 * PUBLIC and PRIVATE elements instead of using the property names. All values are plain strings
 * with no validation or defaults, and every reference starts null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_ARPIN
    {

        private FMTS_ARPIN_PUBLIC publicPart;

        private FMTS_ARPIN_PRIVATE privatePart;

        [XmlElement("PUBLIC")]
        public FMTS_ARPIN_PUBLIC FMTS_ARPIN_PUBLIC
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
        public FMTS_ARPIN_PRIVATE FMTS_ARPIN_PRIVATE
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

    public class FMTS_ARPIN_PUBLIC
    {

        private string reqId;

        private string userId;

        private string branch;

        private string reqTime;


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

        /// <summary>
        /// Kept as text, so whatever format the sender used reaches callers unparsed, unlike the
        /// DateTime? REQTIME in FMTS_PUBLIC_LOGIN.
        /// </summary>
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
    }

    public class FMTS_ARPIN_PRIVATE
    {
        /// <summary>
        /// This is a public field rather than a property, but XmlSerializer still writes it as a
        /// ROLES element.
        /// </summary>
        public string ROLES;

    }
}
