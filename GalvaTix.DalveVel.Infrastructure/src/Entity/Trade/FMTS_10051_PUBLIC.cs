/*
 * Holds the common header fields of the inquiry reply: the echoed request and trader identifiers,
 * the timestamp, the error code and message, the total count and the more-data flag. Every field
 * is a string with a plain getter and setter, so values pass through exactly as they are assigned.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 询价交易(10051)应答公有域
    /// </summary>
    [Serializable]
    public class FMTS_10051_PUBLIC
    {

        private string reqId;
        /// <summary>
        /// 请求ID：原文返回
        /// </summary>
        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }


        private string qurUser;
        /// <summary>
        /// 询价交易员ID：原文返回
        /// </summary>
        public string QURUSER
        {
            get { return qurUser; }
            set { qurUser = value; }
        }


        private string qurUserBranch;
        /// <summary>
        /// 询价交易员所属机构：原文返回
        /// </summary>
        public string QURUSERBRANCH
        {
            get { return qurUserBranch; }
            set { qurUserBranch = value; }
        }

        private string timestamp;
        /// <summary>
        /// 时间戳：必输，先转“，”再转“|”
        /// </summary>
        public string TS
        {
            get { return timestamp; }
            set { timestamp = value; }
        }


        private string errCode;
        /// <summary>
        /// 错误代码：必输，先转“，”再转“|”
        /// </summary>
        public string ERRCODE
        {
            get { return errCode; }
            set { errCode = value; }
        }


        private string errMsg;
        /// <summary>
        /// 错误信息：必输，先转“，”再转“|”
        /// </summary>
        public string ERRMSG
        {
            get { return errMsg; }
            set { errMsg = value; }
        }


        /// <summary>
        /// TOTALNUM is text, so a caller that needs a number must parse it, and an unset value
        /// reads as null.
        /// </summary>
        private string totalNum;
        /// <summary>
        /// 本次查询的有效总条数：必输，
        /// </summary>
        public string TOTALNUM
        {
            get { return totalNum; }
            set { totalNum = value; }
        }


        /// <summary>
        /// The setter accepts any string, so the two-value rule in the summary is kept only by
        /// whoever fills this object, and readers compare the flag as text.
        /// </summary>
        private string qryFlag;
        /// <summary>
        /// 未查询完标志：必输，（只存在“0”和“1”两种情况）
        /// </summary>
        public string QRYFLAG
        {
            get { return qryFlag; }
            set { qryFlag = value; }
        }


    }
}
