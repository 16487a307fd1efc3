/*
 * Pairs a MarketMakerQuote with an outcome flag and a reason string, all plain get/set properties
 * with no checks.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    [Serializable]
    public class MarketMakerQuoteResult
    {
        private MarketMakerQuote quote;

        public MarketMakerQuote Quote
        {
            get { return quote; }
            set { quote = value; }
        }
        /// <summary>
        /// Defaults to false, so a new result reads as failed until IsSuccess is set.
        /// </summary>
        private bool isSuccess;

        public bool IsSuccess
        {
            get { return isSuccess; }
            set { isSuccess = value; }
        }

        private string reason;

        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }
    }
}
