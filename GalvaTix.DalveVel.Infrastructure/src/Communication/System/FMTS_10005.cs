/*
 * Holds a request id, a user id and a request time as pass-through properties. It records only who
 * asked and when, carries no list of items, and checks nothing on assignment.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 订阅货币对请求
    /// </summary>
    [Serializable]
    public class FMTS_10005
    {
        private string reqId;
        private string userId;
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
        public DateTime REQTIME
        {
            get { return reqTime; }
            set { reqTime = value; }
        }
    }
}
