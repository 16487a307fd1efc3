/*
 * Holds one product's settings as plain get/set properties: names, type and sub-type, limits, leg
 * names and amounts, market option, variety, quote unit, trade mode, a nullable privilege and a
 * list of TENOR objects. Nothing is parsed or validated, and limits that look numeric stay
 * strings.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    /// <summary>
    /// Serializers that honour [Serializable] work from the private fields, so the field names are
    /// part of the stored form.
    /// </summary>
    [Serializable]
    public class PRODUCTNAME
    {
        private string name;

        public string NAME
        {
            get { return name; }
            set { name = value; }
        }

        private string type;

        public string TYPE
        {
            get { return type; }
            set { type = value; }
        }

        private string trade_sub_type;

        public string TRADESUBTYPE
        {
            get { return trade_sub_type; }
            set { trade_sub_type = value; }
        }

        private string target;

        public string TARGET
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// MAXHAND, MINPRICE and MAXPRICE are strings, so comparing a price with the limits needs
        /// parsing first; a text comparison would put "10" before "9".
        /// </summary>
        private string maxhand;

        public string MAXHAND
        {
            get { return maxhand; }
            set { maxhand = value; }
        }

        private string minprice;

        public string MINPRICE
        {
            get { return minprice; }
            set { minprice = value; }
        }

        private string maxprice;

        public string MAXPRICE
        {
            get { return maxprice; }
            set { maxprice = value; }
        }

        private string firstname;

        public string FIRSTNAME
        {
            get { return firstname; }
            set { firstname = value; }
        }

        private string firstamount;

        public string FIRSTAMOUNT
        {
            get { return firstamount; }
            set { firstamount = value; }
        }

        private string secondname;

        public string SECONDNAME
        {
            get { return secondname; }
            set { secondname = value; }
        }

        private string secondamount;

        public string SECONDAMOUNT
        {
            get { return secondamount; }
            set { secondamount = value; }
        }

        private string marketopt;
        public string MARKETOPT
        {
            get { return marketopt; }
            set { marketopt = value; }
        }

        private string variety;

        public string VARIETY
        {
            get { return variety; }
            set { variety = value; }
        }

        private string quoteunit;

        public string QuoteUnit
        {
            get { return quoteunit; }
            set { quoteunit = value; }
        }

        private string trade_mode;

        public string TRADE_MODE
        {
            get { return trade_mode; }
            set { trade_mode = value; }
        }

        /// <summary>
        /// Null when unset, so it stays distinct from a privilege of 0.
        /// </summary>
        private int? privilege;

        public int? PRIVILEGE
        {
            get { return privilege; }
            set { privilege = value; }
        }

        /// <summary>
        /// Never created by the class, so TENORS is null until assigned. The setter keeps the
        /// caller's list rather than a copy, so adding to that list changes this product.
        /// </summary>
        private List<TENOR> tenors;

        public List<TENOR> TENORS
        {
            get { return tenors; }
            set { tenors = value; }
        }
    }
}
