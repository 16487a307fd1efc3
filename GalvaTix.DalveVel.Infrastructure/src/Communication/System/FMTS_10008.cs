/*
 * Wraps a list of SERVERINFO entries together with a receive time, as plain pass-through
 * properties.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 服务连接状态通知
    /// </summary>
    [Serializable]
    public class FMTS_10008
    {
        /// <summary>
        /// The list starts as null, and assigning stores the given list instance rather than a
        /// copy.
        /// </summary>
        private List<SERVERINFO> serverList;
        private DateTime recTime;

        public List<SERVERINFO> SERVERLIST
        {
            get { return serverList; }
            set { serverList = value; }
        }
        public DateTime RECTIME
        {
            get { return recTime; }
            set { recTime = value; }
        }
    }
}
