using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// Class FMTS_POSOU.
    /// </summary>
    [Serializable()]
    public class FMTS_POSOU
    {
        /// <summary>
        /// The public part of the reply has the same fields as the request, so REQID can be used to
        /// pair a reply with its request.
        /// </summary>
        private FMTS_POSOU_PUBLIC _publicst;
        private FMTS_POSOU_PRIVATE _private;

        /// <summary>
        /// Gets or sets the public.
        /// </summary>
        /// <value>The public.</value>
        [XmlElement("PUBLIC")]
        public FMTS_POSOU_PUBLIC POSOU_PUBLIC
        {
            get { return _publicst; }
            set { _publicst = value; }
        }

        /// <summary>
        /// Gets or sets the private content.
        /// </summary>
        /// <value>The private content.</value>
        [XmlElement("PRIVATE")]
        public FMTS_POSOU_PRIVATE POSOU_PRIVATE
        {
            get { return _private; }
            set { _private = value; }
        }
    }

    /// <summary>
    /// Class FMTS_POSOU_PUBLIC.
    /// </summary>
    public class FMTS_POSOU_PUBLIC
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
    /// Class FMTS_POSOU_PRIVATE.
    /// </summary>
    public class FMTS_POSOU_PRIVATE
    {
        /// <summary>
        /// Gets or sets the posilist.
        /// </summary>
        /// <value>The posilist.</value>
        public List<POSI> POSILIST
        {
            // This list is written as the element POSILIST with one child per POSI; an empty
            // position set deserializes as an empty list or as null, depending on whether the
            // element is present.
            get;
            set;
        }
    }
}
