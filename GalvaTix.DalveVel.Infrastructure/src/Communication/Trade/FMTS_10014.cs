/*
 * Serializable, behaviour-free carrier with forty-seven string properties, one DateTime and one
 * list of MDQUOTEUPDATE entries. Prices, points, rates, dates and quantities are all text here, so
 * their formats are set by whoever fills and parses the object. Nothing in the class checks that
 * related fields, such as near and far values, agree with each other.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10014
    {
        public string REQID { get; set; }
        public string CLORDERID { get; set; }
        public string MDREQID { get; set; }
        public string QUOTEID { get; set; }
        public string TRADER { get; set; }
        public string TRADERBRANCH { get; set; }
        public string TRADERPARTY { get; set; }
        public string TRADETYPE { get; set; }
        public string SIDE { get; set; }
        public string TIMEINFORCE { get; set; }
        public string HANDLINST { get; set; }
        public string ORDERTYPE { get; set; }
        public string CCYPAIR { get; set; }
        public string VOLUMN { get; set; }
        public string DEALCCY { get; set; }
        /// <summary>
        /// PRICE and PRICE2 are strings, so this class applies no decimal precision or rounding to
        /// them.
        /// </summary>
        public string PRICE { get; set; }
        /// <summary>
        /// Unlike VALUEDATE and the other date-like strings, REQTIME is a DateTime and cannot be
        /// null; an unset instance holds DateTime.MinValue.
        /// </summary>
        public DateTime REQTIME { get; set; }
        public string USERBRANCH { get; set; }
        public string RISKID { get; set; }
        public string PROD { get; set; }
        public string TARGET { get; set; }
        /// <summary>
        /// VALUEDATE, VALUEDATE2, SPOT_DATE, GOOD_FROM_VALUE and GOOD_TILL_VALUE are strings, so
        /// the type does not fix any date format for them.
        /// </summary>
        public string VALUEDATE { get; set; }
        public string VALUEDATE2 { get; set; }
        public string NEARTENOR { get; set; }
        public string FARTENOR { get; set; }
        public string NEARFORWARD_POINTS { get; set; }
        public string FARFORWARD_POINTS { get; set; }
        public string SWAP_POINTS { get; set; }
        public string PRICE2 { get; set; }
        public string SPOT_RATE { get; set; }
        public string SPOT_DATE { get; set; }
        public string TRADE_MODE { get; set; }
        public string MIN_QTY { get; set; }
        public string DISCRETION { get; set; }
        public string AON { get; set; }
        public string ORDER_OFFSET { get; set; }
        public string WATCH_PRICE { get; set; }
        public string WATCH_PRICE_SOURCE { get; set; }
        public string TRAIL { get; set; }
        public string TRAILBY { get; set; }
        public string TOLERANCE { get; set; }
        public string STRATEGYALGO { get; set; }
        public string TRIGGER_CON { get; set; }
        public string ALGONAME { get; set; }
        public string GOOD_FROM { get; set; }
        public string GOOD_TILL { get; set; }
        public string GOOD_FROM_VALUE { get; set; }
        public string GOOD_TILL_VALUE { get; set; }
        /// <summary>
        /// This is the only collection property, and it has no initializer, so it is null until
        /// assigned and readers need to check it before iterating.
        /// </summary>
        public List<Entity.Trade.MDQUOTEUPDATE> MDQUOTEUPDATELIST { get; set; }
    }
}
