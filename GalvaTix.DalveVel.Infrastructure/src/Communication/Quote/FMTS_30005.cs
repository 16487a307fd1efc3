/*
 * Holds one message's fields as plain get/set properties over private fields, with no validation
 * or conversion, so whatever a caller stores is read back unchanged. Being marked Serializable, it
 * can be written by field-based formatters, which include the Batchquote list.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 行情系统报价
    /// </summary>
    [Serializable]
    public class FMTS_30005
    {
        private string reqid;

        public string Reqid
        {
            get { return reqid; }
            set { reqid = value; }
        }
        /// <summary>
        /// The request time is kept as an unparsed string here, unlike the DateTime request times
        /// in the System messages.
        /// </summary>
        private string reqtime;

        public string Reqtime
        {
            get { return reqtime; }
            set { reqtime = value; }
        }
        private string packageid;

        public string Packageid
        {
            get { return packageid; }
            set { packageid = value; }
        }
        private string batchtype;

        public string Batchtype
        {
            get { return batchtype; }
            set { batchtype = value; }
        }
        private string operationtype;

        public string Operationtype
        {
            get { return operationtype; }
            set { operationtype = value; }
        }
        private string username;

        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        private string branch;

        public string Branch
        {
            get { return branch; }
            set { branch = value; }
        }
        /// <summary>
        /// Nothing initialises this list, so Batchquotelist reads null until a caller assigns one,
        /// and the setter keeps that same list instance rather than a copy.
        /// </summary>
        private List<Batchquote> batchquotelist;

        public List<Batchquote> Batchquotelist
        {
            get { return batchquotelist; }
            set { batchquotelist = value; }
        }
    }
}
