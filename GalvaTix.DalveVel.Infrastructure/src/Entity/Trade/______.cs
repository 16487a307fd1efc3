/*
 * Splits a message into public and private parts: under XML serialization, the XmlElement
 * attributes map both properties to elements named PUBLIC and PRIVATE.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Xml.Serialization;

    [Serializable]
    public class FMTS_QBFOU
    {
        [XmlElement("PUBLIC")]
        public FMTS_QBFOU_PUBLIC QBFOU_PUBLIC { get; set; }

        [XmlElement("PRIVATE")]
        public FMTS_QBFOU_PRIVATE QBFOU_PRIVATE { get; set; }
    }

    public class FMTS_QBFOU_PUBLIC
    {
        public string RECTIME { get; set; }

        public string PROD { get; set; }

        public string REQID { get; set; }

        public string BRANCH { get; set; }
    }

    public class FMTS_QBFOU_PRIVATE
    {
        /// <summary>
        /// Has no initializer, so it is null until a list is assigned.
        /// </summary>
        public List<QUOTEENTITY_FT> QUOTELIST_FT { get; set; }
    }
}
