/*
 * Holds a margin account snapshot: target venue, exchange date, margin excess, close profit,
 * available fund, account, balance and frozen margin. Each is a string with a pass-through getter
 * and setter. All amounts therefore arrive and leave as text, and arithmetic on them, such as
 * balance minus frozen margin, needs parsing first.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    [Serializable]
    public class MARGININFO
    {
        private string target;
        public string TARGET
        {
            get { return target; }
            set { target = value; }
        }


        /// <summary>
        /// No date format is enforced on EXCHDATE; any string, including an empty one, is stored.
        /// </summary>
        private string exchDate;
        public string EXCHDATE
        {
            get { return exchDate; }
            set { exchDate = value; }
        }


        private string marginExcess;
        public string MARGINEXCESS
        {
            get { return marginExcess; }
            set { marginExcess = value; }
        }


        private string closeProfit;
        public string CLOSEPROFIT
        {
            get { return closeProfit; }
            set { closeProfit = value; }
        }


        private string availableFund;
        public string AVAILABLEFUND
        {
            get { return availableFund; }
            set { availableFund = value; }
        }


        private string account;
        public string ACCOUNT
        {
            get { return account; }
            set { account = value; }
        }


        private string balance;
        public string BALANCE
        {
            get { return balance; }
            set { balance = value; }
        }


        private string frozenMargin;
        public string FROZENMARGIN
        {
            get { return frozenMargin; }
            set { frozenMargin = value; }
        }
    }
}
