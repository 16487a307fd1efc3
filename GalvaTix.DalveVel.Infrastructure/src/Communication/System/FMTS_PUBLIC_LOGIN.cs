/*
 * Holds a header in a single type that carries both request-side fields and reply-side fields. The
 * request side covers request id, user, branch, channel, target, product, trade type, version and
 * locale. The reply side covers timestamp, error code and error message. It combines what
 * FMTS_ARPIN_PUBLIC and FMTS_ARPOU_PUBLIC keep in separate classes. With no XML attributes, each
 * property serializes under its own name, and all values start null.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_PUBLIC_LOGIN
    {

        private string reqId;

        private string userId;

        private string branch;

        private string channel;

        /// <summary>
        /// A single string, unrelated to the TARGET type used for lists elsewhere; only the name is
        /// shared.
        /// </summary>
        private string target;

        private string prod;

        private string tradeType;

        private string version;

        private string locale;

        /// <summary>
        /// A nullable DateTime, so XmlSerializer writes a set value in xs:dateTime form. Reading a
        /// value in any other text format fails during deserialization, unlike the string REQTIME
        /// in the other headers.
        /// </summary>
        private DateTime? reqTime;

        /// <summary>
        /// TS stays a string while REQTIME and RECTIME are typed, so the timestamp is passed
        /// through without parsing.
        /// </summary>
        private string ts;

        /// <summary>
        /// Nothing here ties ERRCODE to ERRMSG, so either can be set or null without the other.
        /// </summary>
        private string errCode;

        private string errMsg;

        /// <summary>
        /// The default of null tells a time not yet set apart from any real DateTime value, which a
        /// non-nullable field could not do.
        /// </summary>
        private DateTime? recTime;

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

        public string CHANNEL
        {
            get
            {
                return this.channel;
            }
            set
            {
                this.channel = value;
            }
        }

        public string TARGET
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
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

        public string VERSION
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }

        public string LOCALE
        {
            get
            {
                return this.locale;
            }
            set
            {
                this.locale = value;
            }
        }

        public DateTime? REQTIME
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

        public DateTime? RECTIME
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
    }
}
