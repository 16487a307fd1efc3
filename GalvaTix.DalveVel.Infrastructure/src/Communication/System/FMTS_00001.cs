/*
 * Carries only a request identifier in REQID, a plain string with no checks, null until set.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 返回连接请求回应消息
    /// </summary>
    [Serializable]
    public class FMTS_00001
    {
        private string reqId;

        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }
    }
}
