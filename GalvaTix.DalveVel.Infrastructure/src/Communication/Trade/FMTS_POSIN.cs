using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// Class FMTS_POSIN.
    /// </summary>
    [Serializable()]
    public class FMTS_POSIN
    {
        /// <summary>
        /// The private part of this request has no members, so it serializes as an empty element,
        /// or is left out when null.
        /// </summary>
        private FMTS_POSIN_PUBLIC _publicst;
        private FMTS_POSIN_PRIVATE _private;

        /// <summary>
        /// Gets or sets the public.
        /// </summary>
        /// <value>The public.</value>
        [XmlElement("PUBLIC")]
        public FMTS_POSIN_PUBLIC POSIN_PUBLIC
        {
            get { return _publicst; }
            set { _publicst = value; }
        }

        /// <summary>
        /// Gets or sets the private content.
        /// </summary>
        /// <value>The private content.</value>
        [XmlElement("PRIVATE")]
        public FMTS_POSIN_PRIVATE POSIN_PRIVATE
        {
            get { return _private; }
            set { _private = value; }
        }
    }

    /// <summary>
    /// Class FMTS_POSIN_PUBLIC.
    /// </summary>
    public class FMTS_POSIN_PUBLIC
    {
        /// <summary>
        /// The REQID
        /// </summary>
        public string REQID;
        /// <summary>
        /// The USERID
        /// </summary>
        public string USERID;
        /// <summary>
        /// The BRANCH
        /// </summary>
        public string BRANCH;
        /// <summary>
        /// The PROD
        /// </summary>
        public string PROD;
        /// <summary>
        /// The TRADETYPE
        /// </summary>
        public string TRADETYPE;
        /// <summary>
        /// The REQTIME
        /// </summary>
        public string REQTIME;
    }

    /// <summary>
    /// Class FMTS_POSIN_PRIVATE.
    /// </summary>
    public class FMTS_POSIN_PRIVATE
    {
    }
}
