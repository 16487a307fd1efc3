/*
 * Holds one counterparty user's trade counters as a serializable set of string properties. Each
 * property is a plain get/set over its own private field, with no checks or conversion. Because
 * the counts are kept as text, a caller must parse them before comparing USERCURRENTTRADES against
 * USERTRADELIMIT.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{

    [Serializable]
    public class COUNTERUSER
    {

        /// <summary>
        /// Both backing fields start as null, so an unset count reads back as null rather than "0".
        /// </summary>
        private string tradeSubType;
        private string userTotalTrades;
        /// <summary>
        /// 交易种类 
        /// </summary>
        public string TRADESUBTYPE
        {
            get { return tradeSubType; }
            set { tradeSubType = value; }
        }


        /// <summary>
        /// 全账户交易总数 
        /// </summary>
        public string USERTOTALTRADES
        {
            get { return userTotalTrades; }
            set { userTotalTrades = value; }
        }

        private string userTradeLimit;
        /// <summary>
        /// 限制最大交易数 
        /// </summary>
        public string USERTRADELIMIT
        {
            get { return userTradeLimit; }
            set { userTradeLimit = value; }
        }

        private string userPreTrades;
        /// <summary>
        /// 前端时的开户交易数 
        /// </summary>
        public string USERPRETRADES
        {
            get { return userPreTrades; }
            set { userPreTrades = value; }
        }

        private string userCurrentTrades;
        /// <summary>
        /// 用户当前交易数 
        /// </summary>
        public string USERCURRENTTRADES
        {
            get { return userCurrentTrades; }
            set { userCurrentTrades = value; }
        }


    }
}
