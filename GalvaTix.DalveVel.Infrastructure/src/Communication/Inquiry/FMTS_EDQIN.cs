/*
 * Defines an XML-serialized inquiry request whose PUBLIC element holds a shared common header and
 * whose PRIVATE element holds product and date-range filters.
 */
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
    [Serializable]
    public class FMTS_EDQIN
    {
        [XmlElement("PUBLIC")]
        public FMTS_COMMONIN EDQIN_PUBLIC { get; set; }

        [XmlElement("PRIVATE")]
        public FMTS_EDQIN_PRIVATE EDQIN_PRIVATE { get; set; }
    }

    public class FMTS_EDQIN_PRIVATE
    {
        public string PRODUCTID { get; set; }

        public string PRODCODE { get; set; }

        /// <summary>
        /// Deal, price and settlement dates come as start and end string pairs, and nothing here
        /// parses them or checks that a start precedes its end.
        /// </summary>
        public string DEALSTARTDATE { get; set; }

        public string DEALENDDATE { get; set; }

        public string PRICESTARTDATE { get; set; }

        public string PRICEENDDATE { get; set; }

        public string SETSTARTDATE { get; set; }

        public string SETENDDATE { get; set; }

        public string CYCLE { get; set; }
    }
}
