/*
 * Defines the reply to the credit information query. It repeats the request's header fields, adds
 * TS, ERRCODE and ERRMSG so a reply can report failure, and returns a list of MARGININFO entries
 * in the PRIVATE body.
 */
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_MGQOU
    {
        //8.10 查询产品的授信信息应答
        [XmlElement("PUBLIC")]
        public FMTS_MGQOU_PUBLIC MGQOU_PUBLIC { get; set; }

        [XmlElement("PRIVATE")]
        public FMTS_MGQOU_PRIVATE MGQOU_PRIVATE { get; set; }
    }

    public class FMTS_MGQOU_PUBLIC
    {
        /// <summary>
        /// The header repeats the request header's field names, so a reply can be paired with its
        /// request through REQID.
        /// </summary>
        public string REQID;
        public string USERID;
        public string BRANCH;
        public string PROD;
        public string TRADETYPE;
        public string REQTIME;
        public string TS;
        public string ERRCODE;
        public string ERRMSG;
    }

    //授信信息查询响应
    public  class FMTS_MGQOU_PRIVATE
    {
        /// <summary>
        /// The list has no initializer, so it stays null until a deserializer or caller assigns it.
        /// </summary>
        public List<MARGININFO> MARGININFOLIST { get; set; }
    }
}
