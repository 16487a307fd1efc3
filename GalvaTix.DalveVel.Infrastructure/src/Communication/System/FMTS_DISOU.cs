/*
 * Serializable reply of four string properties (request id, time, error code and error message),
 * each with its own private backing field. It has the same member names as FMTS_CQTOU and
 * FMTS_SQTOU but uses properties instead of public fields, so binary serialization stores the
 * underscore-prefixed backing fields while XML output uses the property names.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_DISOU
    {
        string _REQID;
        /// <summary>
        /// 请求ID
        /// </summary>
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }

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
    }
}
