/*
 * Defines the request for a product's credit information. Its requester header is serialized under
 * the PUBLIC tag and an empty PRIVATE body under the PRIVATE tag.
 */
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public  class FMTS_MGQIN
    {
        //8.10 查询产品的授信信息请求
        [XmlElement("PUBLIC")]
        public FMTS_MGQIN_PUBLIC MGQIN_PUBLIC { get; set; }

        [XmlElement("PRIVATE")]
        public FMTS_MGQIN_PRIVATE MGQIN_PRIVATE { get; set; }

    }

    public class FMTS_MGQIN_PUBLIC
    {
        /// <summary>
        /// These are public fields rather than properties, which XmlSerializer writes and reads the
        /// same way.
        /// </summary>
        public string REQID;
        public string USERID;
        public string BRANCH;
        public string PROD;
        public string TRADETYPE;
        public string REQTIME;
    }

    //授信信息查询请求
    public  class FMTS_MGQIN_PRIVATE
    {

    }
}
