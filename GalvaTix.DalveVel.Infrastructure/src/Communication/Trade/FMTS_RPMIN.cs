using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// Class FMTS_RPMIN.
    /// </summary>
    [Serializable()]
    public class FMTS_RPMIN
    {       
        /// <summary>
        /// With no XmlElement attributes, the property names PUBLIC and PRIVATE are the element
        /// names on the wire, so renaming them breaks the message format.
        /// </summary>
        private FMTS_RPMIN_PUBLIC _publicst;
        private FMTS_RPMIN_PRIVATE _private;

        /// <summary>
        /// Gets or sets the public.
        /// </summary>
        /// <value>The public.</value>
        public FMTS_RPMIN_PUBLIC PUBLIC
        {
            // Must be set before sending; a null public part is left out of the XML entirely.
            get { return _publicst; }
            set { _publicst = value; }
        }

        /// <summary>
        /// Gets or sets the private.
        /// </summary>
        /// <value>The private.</value>
        public FMTS_RPMIN_PRIVATE PRIVATE
        {
            // The private part has no members, so it adds at most an empty element.
            get { return _private; }
            set { _private = value; }
        }
    }

    /// <summary>
    /// Class FMTS_RPMIN_PUBLIC.
    /// </summary>
    public class FMTS_RPMIN_PUBLIC
    {
        /// <summary>
        /// Gets or sets the id of the REQ.
        /// </summary>
        /// <value>The id of the REQ.</value>
        public string REQID { get; set; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        public string USERID { get; set; }

        /// <summary>
        /// Gets or sets the branch.
        /// </summary>
        /// <value>The branch.</value>
        public string BRANCH { get; set; }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>The channel.</value>
        public string CHANNEL { get; set; }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>The target.</value>
        public string TARGET { get; set; }

        /// <summary>
        /// Gets or sets the prod.
        /// </summary>
        /// <value>The prod.</value>
        public string PROD { get; set; }

        /// <summary>
        /// Gets or sets the type of the trade.
        /// </summary>
        /// <value>The type of the trade.</value>
        public string TRADETYPE { get; set; }

        /// <summary>
        /// Gets or sets the REQ time.
        /// </summary>
        /// <value>The REQ time.</value>
        public string REQTIME { get; set; }//请求时间
    }

    /// <summary>
    /// Class FMTS_RPMIN_PRIVATE.
    /// </summary>
    public class FMTS_RPMIN_PRIVATE
    {
    }
}
