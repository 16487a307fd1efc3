/*
 * Holds a request identifier and a request time as pass-through properties with no validation.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 连接请求消息
    /// </summary>
    [Serializable]
    public class FMTS_10000
    {
        private string reqId;
        /// <summary>
        /// If REQTIME is never assigned, it reads DateTime.MinValue, so an unset time cannot be
        /// told apart from that value.
        /// </summary>
        private DateTime reqTime;
        /// <summary>
        /// 请求ID
        /// </summary>
        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }
        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime REQTIME
        {
            get { return reqTime; }
            set { reqTime = value; }
        }
    }
}
