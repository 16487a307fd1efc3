/*
 * Holds a reply's REQID, RESULT, REASON and RECTIME as plain properties with no validation.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 订阅货币对回应
    /// </summary>
    [Serializable]
    public class FMTS_10006
    {
        /// <summary>
        /// Nothing in the class ties this REQID to the REQID of any request object, so matching a
        /// reply to its request is left to callers.
        /// </summary>
        private string reqId;
        private string result;
        private string reason;
        private DateTime recTime;

        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }
        public string RESULT
        {
            get { return result; }
            set { result = value; }
        }
        public string REASON
        {
            get { return reason; }
            set { reason = value; }
        }
        public DateTime RECTIME
        {
            get { return recTime; }
            set { recTime = value; }
        }
    }
}
