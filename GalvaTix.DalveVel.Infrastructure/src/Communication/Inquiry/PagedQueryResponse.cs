using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using GalvaTix.DalveVel.Infrastructure.Entity.Quote;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
    /// <summary>
    /// 分页查询报文
    /// </summary>
    [Serializable]
    public class PagedQueryResponse
    {
        /// <summary>
        /// 公共部分
        /// </summary>
        [XmlElement("PUBLIC")]
        public PagedQueryResponsePublic PUBLIC;

        /// <summary>
        /// 私有部分
        /// </summary>
        [XmlElement("PRIVATE")]
        public PagedQueryResponsePrivate PRIVATE;
    }

    /// <summary>
    /// 分页查询报文公共部分
    /// </summary>
    public class PagedQueryResponsePublic
    {
        /// <summary>
        /// 报文唯一标识
        /// </summary>
        public string REQID;

        /// <summary>
        /// 请求人账号
        /// </summary>
        public string QURUSER;

        /// <summary>
        /// 请求人机构
        /// </summary>
        public string QURUSERBRANCH;
    }

    /// <summary>
    /// 分页查询报文私有部分
    /// </summary>
    public class PagedQueryResponsePrivate
    {
        /// <summary>
        /// 交易列表
        /// </summary>
        public List<TRANSACTION> TRANSACTIONS;

        /// <summary>
        /// 总记录数
        /// </summary>
        public string TOTALNUM;
    }
}
