using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// Unlike the other messages there is no XmlElement attribute here, so the public field name
    /// PUBLIC is itself the element name and renaming it changes the XML.
    /// </summary>
    [Serializable()]
    public class FMTS_QUOOU
    {
        /// <summary>
        /// There is no private part, so every quote value comes in this single element.
        /// </summary>
        public FMTS_QUOOU_PUBLIC PUBLIC;
    }
    public class FMTS_QUOOU_PUBLIC
    {
        /// <summary>
        /// Gets or sets the id of the trade.
        /// </summary>
        /// <value>
        /// The id of the trade.
        /// </value>
        public string TRADEID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public string STATUS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the order flag.
        /// </summary>
        /// <value>
        /// The order flag.
        /// </value>
        public string ORDERFLAG
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>
        /// The price.
        /// </value>
        public string PRICE
        {
            // Price, timeout and swap point are kept as text, so a rate's precision is exactly as
            // the message gives it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the price timeout.
        /// </summary>
        /// <value>
        /// The price timeout.
        /// </value>
        public string PRICETIMEOUT
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the swap point.
        /// </summary>
        /// <value>
        /// The swap point.
        /// </value>
        public string SWAPPOINT
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the product.
        /// </summary>
        /// <value>
        /// The type of the product.
        /// </value>
        public string PRODUCTTYPE
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the busi.
        /// </summary>
        /// <value>
        /// The type of the busi.
        /// </value>
        public string BUSITYPE
        {
            get;
            set;
        }

        /// <summary>
        /// The 对手价
        /// </summary>
        public string PRICE2
        {
            // PRICE2, SWAPPOINT2 and PRODUCTTYPE2 mirror PRICE, SWAPPOINT and PRODUCTTYPE for the
            // counterparty side; the order of set and get has no effect.
            set;
            get;
        }

        /// <summary>
        /// 对手点
        /// </summary>
        public string SWAPPOINT2
        {
            set;
            get;
        }

        /// <summary>
        /// 对手的产品类型
        /// </summary>
        public string PRODUCTTYPE2
        {
            set;
            get;
        }
    }
}
