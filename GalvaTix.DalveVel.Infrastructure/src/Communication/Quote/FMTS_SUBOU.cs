/*
 * Serializable reply with header fields (request id, subscribe id, time, error code and message),
 * dates and tenors, four direction strings and two lists. TENORLIST holds TENORCOLL groups, each a
 * JYFLAG plus its own list of QUOTECOLL rows, so that data nests two lists deep. POINTLIST is a
 * flat list of POINTCOLL rows with per-tenor bid and ask values. Every list starts null, at both
 * levels.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    [Serializable]
    public class FMTS_SUBOU
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        public string REQID;
        /// <summary>
        ///订阅ID 
        /// </summary>
        public string SUBSCRIBEID;
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TS;
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ERRCODE;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ERRMSG;
        /// <summary>
        /// 交易日期
        /// </summary>
        public string DEALDATE;
        /// <summary>
        /// 交割日
        /// </summary>
        public string VALUEDATE;
        public string TENOR;
        public string TENORFLAG;
        public string TENOR2;
        public string VALUEDATE2;
        public string TENORFLAG2;
        public string QUOTETIME;
        /// <summary>
        /// 远端远掉上下限择优的汇率方向
        /// </summary>
        public string RATEDEC;
        /// <summary>
        /// 远端远掉上下限择优的点的方向
        /// </summary>
        public string POINTDEC;
        /// <summary>
        /// 近端远掉上下限择优的汇率方向
        /// </summary>
        public string SPOTRATEDEC;
        /// <summary>
        /// 近端远掉上下限择优的点的方向
        /// </summary>
        public string SPOTPOINTDEC;
        public List<TENORCOLL> TENORLIST;
        public List<POINTCOLL> POINTLIST;
    }
    /// <summary>
    /// The TENOR string is the only link from a point row to a tenor, and nothing checks that it
    /// matches any QUOTECOLL TENOR.
    /// </summary>
    public class POINTCOLL
    {
        public string TENOR;
        public string BIDPOINT;
        public string ASKPOINT;
        public string BIDFEEPT;
        public string ASKFEEPT;
    }
    /// <summary>
    /// FMTS_SUBOU reaches QUOTECOLL only through TENORCOLL.QUOTELIST.
    /// </summary>
    public class QUOTECOLL
    {
        public string TENOR;
        public string VALUEDATE;
        public string LRFLAG;
    }
    public class TENORCOLL
    {
        public string JYFLAG;
        public List<QUOTECOLL> QUOTELIST;
    }

}
