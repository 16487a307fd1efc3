using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 柜台->ICBCFX POSQIN交易请求.
    /// </summary>
    [Serializable()]
    public class FMTS_POQIN
    {
        /// <summary>
        /// The XmlElement attributes below rename these properties to PUBLIC and PRIVATE, so the C#
        /// property names never appear in the XML and can change without altering the wire format.
        /// </summary>
        private FMTS_POQIN_PUBLIC _publicst;
        private FMTS_POQIN_PRIVATE _private;

        /// <summary>
        /// Gets or sets the public.
        /// </summary>
        /// <value>The public.</value>
        [XmlElement("PUBLIC")]
        public FMTS_POQIN_PUBLIC POQIN_PUBLIC
        {
            get { return _publicst; }
            set { _publicst = value; }
        }

        /// <summary>
        /// Gets or sets the private content.
        /// </summary>
        /// <value>The private content.</value>
        [XmlElement("PRIVATE")]
        public FMTS_POQIN_PRIVATE POQIN_PRIVATE
        {
            // A null PRIVATE part is left out of the serialized XML rather than written as an
            // empty element.
            get { return _private; }
            set { _private = value; }
        }
    }

    /// <summary>
    /// Class FMTS_POQIN_PUBLIC.
    /// </summary>
    public class FMTS_POQIN_PUBLIC
    {
        /// <summary>
        /// Gets or sets the id of the REQ.
        /// </summary>
        /// <value>The id of the REQ.</value>
        public string REQID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the qur user.
        /// </summary>
        /// <value>The qur user.</value>
        public string QURUSER
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the qur user branch.
        /// </summary>
        /// <value>The qur user branch.</value>
        public string QURUSERBRANCH
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the trade status.
        /// </summary>
        /// <value>The trade status.</value>
        public string TRADESTATUS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the query begin position.
        /// </summary>
        /// <value>The query begin position.</value>
        public string QRYBEGINPOS
        {
            // The begin position and count are strings like the other fields, so a caller paging
            // through results must format the numbers itself; the message carries no numeric type.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the query numbers.
        /// </summary>
        /// <value>The query numbers.</value>
        public string QRYNUMS
        {
            // Together with QRYBEGINPOS this selects a window of results; FMTS_POQOU reports
            // TOTALNUM so the caller can tell whether more pages remain.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the prod.
        /// </summary>
        /// <value>The prod.</value>
        public string PROD
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the trade.
        /// </summary>
        /// <value>The type of the trade.</value>
        public string TRADETYPE
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>The target.</value>
        public string TARGET
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the locale.
        /// </summary>
        /// <value>The locale.</value>
        public string LOCALE
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the REQ time.
        /// </summary>
        /// <value>The REQ time.</value>
        public string REQTIME
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user branch.
        /// </summary>
        /// <value>The user branch.</value>
        public string USERBRANCH
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Class FMTS_POQIN_PRIVATE.
    /// </summary>
    public class FMTS_POQIN_PRIVATE
    {
        /// <summary>
        /// Gets or sets the type of the q.
        /// </summary>
        /// <value>The type of the q.</value>
        public string QTYPE
        {
            // QTYPE is the only field in the private part, so any further query criteria must be
            // added here or in the public part.
            get;
            set;
        }
    }
}
