/*
 * Wraps a list of CCYPAIR entries together with a receive time, both as plain pass-through
 * properties.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 广播所有系统内存在货币对消息
    /// </summary>
    [Serializable]
    public class FMTS_10007
    {
        /// <summary>
        /// The list is null until set, and the setter keeps the caller's list itself, so later
        /// changes to that list are visible through CCYPAIRLIST.
        /// </summary>
        private List<CCYPAIR> ccyPairList;
        private DateTime recTime;

        public List<CCYPAIR> CCYPAIRLIST
        {
            get { return ccyPairList; }
            set { ccyPairList = value; }
        }
        public DateTime RECTIME
        {
            get { return recTime; }
            set { recTime = value; }
        }
    }
}
