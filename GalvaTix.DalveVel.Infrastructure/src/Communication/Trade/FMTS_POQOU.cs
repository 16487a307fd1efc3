using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// ICBCFX->柜台 POSQOU交易应答.
    /// </summary>
    [Serializable()]
    public class FMTS_POQOU
    {
        /// <summary>
        /// As with the request, PUBLIC and PRIVATE are fixed element names from the attributes,
        /// independent of the property names.
        /// </summary>
        private FMTS_POQOU_PUBLIC _publicst;
        private FMTS_POQOU_PRIVATE _private;

        /// <summary>
        /// Gets or sets the public.
        /// </summary>
        /// <value>The public.</value>
        [XmlElement("PUBLIC")]
        public FMTS_POQOU_PUBLIC POQOU_PUBLIC
        {
            get { return _publicst; }
            set { _publicst = value; }
        }

        /// <summary>
        /// Gets or sets the private content.
        /// </summary>
        /// <value>The private content.</value>
        [XmlElement("PRIVATE")]
        public FMTS_POQOU_PRIVATE POQOU_PRIVATE
        {
            get { return _private; }
            set { _private = value; }
        }
    }

    /// <summary>
    /// Class FMTS_POQOU_PUBLIC.
    /// </summary>
    public class FMTS_POQOU_PUBLIC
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
        /// Gets or sets the time of the rec.
        /// </summary>
        /// <value>The time of the rec.</value>
        public string RECTIME
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Class FMTS_POQOU_PRIVATE.
    /// </summary>
    public class FMTS_POQOU_PRIVATE
    {
        /// <summary>
        /// Gets or sets the total num.
        /// </summary>
        /// <value>The total num.</value>
        public string TOTALNUM
        {
            // TOTALNUM is text, so comparing it with the number of items received requires parsing
            // it first.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the order item collection.
        /// </summary>
        /// <value>The order item collection.</value>
        public List<PENDINGORDERITEM> OrderItemCollection
        {
            // With no XmlArray attributes, XmlSerializer expects this list under an element named
            // OrderItemCollection; a reply that is missing it leaves the property null, not an
            // empty list.
            get;
            set;
        }
    }
}
