/*
 * Holds a user id, a cause and a reason for one notice, plus a time, all with no checks.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 用户被挤掉原因通知
    /// </summary>
    [Serializable]
    public class FMTS_10004
    {
        private string userId;
        /// <summary>
        /// CAUSE and REASON are separate free-form strings, and nothing here relates them or limits
        /// their values.
        /// </summary>
        private string cause;
        private string reason;
        /// <summary>
        /// If REQTIME is never set, it reads DateTime.MinValue.
        /// </summary>
        private DateTime reqTime;

        public string USERID
        {
            get { return userId; }
            set { userId = value; }
        }
        public string CAUSE
        {
            get { return cause; }
            set { cause = value; }
        }
        public string REASON
        {
            get { return reason; }
            set { reason = value; }
        }
        public DateTime REQTIME
        {
            get { return reqTime; }
            set { reqTime = value; }
        }
    }
}
