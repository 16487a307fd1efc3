/*
 * Serializable request wrapper that exposes one header object under the XML element name PUBLIC,
 * plus two field-backed classes. The header holds time, error code and message, and a server group
 * name, while SERVER holds group name, address and port strings. The System prefix is written as
 * global::System because inside this namespace a bare System would first resolve to the enclosing
 * Communication.System. Nothing in this file links SERVER to FMTS_SVRIN_PUBLIC beyond their
 * similar group-name fields.
 */
using System.Xml.Serialization;
namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 改变交易日报文请求
    /// </summary>
    [global::System.Serializable]
    public class FMTS_SVRIN
    {
        private FMTS_SVRIN_PUBLIC _FMTS_SVRIN_PUBLIC;

        /// <summary>
        /// Without this attribute XmlSerializer would name the element after the property,
        /// FMTS_SVRIN_PUBLIC. With it the element is PUBLIC, like the PUBLIC members of the other
        /// messages.
        /// </summary>
        [XmlElement("PUBLIC")]
        public FMTS_SVRIN_PUBLIC FMTS_SVRIN_PUBLIC
        {
            get { return _FMTS_SVRIN_PUBLIC; }
            set { _FMTS_SVRIN_PUBLIC = value; }
        }
    }
    /// <summary>
    /// FMTS_SVRIN公共数据
    /// </summary>
    public class FMTS_SVRIN_PUBLIC
    {
        string _TS;
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        string _ERRCODE;
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        string _ERRMSG;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }

        string _SERVERGROUP;
        /// <summary>
        /// 服务器组名
        /// </summary>
        public string SERVERGROUP
        {
            get { return _SERVERGROUP; }
            set { _SERVERGROUP = value; }
        }
    }

    public class SERVER
    {
        string _GROUPNAME;
        /// <summary>
        /// 服务器组名
        /// </summary>
        public string GROUPNAME
        {
            get { return _GROUPNAME; }
            set { _GROUPNAME = value; }
        }

        string _IP;
        /// <summary>
        /// 服务器IP地址
        /// </summary>
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        /// <summary>
        /// PORT is text, so a value is not parsed or range-checked here.
        /// </summary>
        string _PORT;
        /// <summary>
        /// 服务器端口
        /// </summary>
        public string PORT
        {
            get { return _PORT; }
            set { _PORT = value; }
        }
    }
}
