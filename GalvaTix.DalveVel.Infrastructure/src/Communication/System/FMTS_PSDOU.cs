/*
 * Serializable reply of five string properties: the four it shares with FMTS_DISOU plus a receive
 * time, each backed by a private field. Because these are properties, binary serialization stores
 * the underscore-prefixed backing fields, while XmlSerializer writes the property names. Every
 * value starts null.
 */
using System;
using System.Xml.Serialization;
namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 修改密码返回
    /// </summary>
    [Serializable]
    public class FMTS_PSDOU
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        private string _TS;
        public string TS
        {
            get { return _TS; }
            set { _TS = value; }
        }

        private string _ERRCODE;
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }

        private string _ERRMSG;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }

        /// <summary>
        /// RECTIME is the only member not found in FMTS_DISOU.
        /// </summary>
        private string _RECTIME;
        /// <summary>
        /// 接收时间
        /// </summary>
        public string RECTIME
        {
            get { return _RECTIME; }
            set { _RECTIME = value; }
        }
    }
}
