/*
 * Carries a request id, a user id, a branch id and a request time as plain properties with no
 * validation. The strings are null and REQTIME is DateTime.MinValue until assigned, so a receiver
 * cannot tell an omitted time from that value.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// SSP通知SSIC域变更(退出)
    /// </summary>
    [Serializable]
    public class FMTS_10003
    {
        private string reqId;
        private string userId;
        private string branchId;
        private DateTime reqTime;

        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }
        public string USERID
        {
            get { return userId; }
            set { userId = value; }
        }
        public string BRANCHID
        {
            get { return branchId; }
            set { branchId = value; }
        }
        public DateTime REQTIME
        {
            get { return reqTime; }
            set { reqTime = value; }
        }
    }
}
