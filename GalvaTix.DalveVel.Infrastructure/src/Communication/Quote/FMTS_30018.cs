/*
 * Serializable message shape made of a header with ReqId and ReturnTime plus a list of Quotecancel
 * rows, each row six independent string properties. Both classes are plain property bags, so
 * nothing parses, validates or defaults any value. On a new instance QuoteCancelList is null, so a
 * reader must check for null before iterating, and a sender must assign a list even when it has no
 * rows.
 */
using System;
using System.Collections.Generic;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
   public class FMTS_30018
   {
       private string  _ReqId;
        private string _ReturnTime;
        /// <summary>
        /// The setter stores the caller's list reference itself, so later changes to that list show
        /// through QuoteCancelList.
        /// </summary>
        private List<Quotecancel> _QuoteCancelList;
        public string ReqId
        {
            get { return _ReqId; }
            set { _ReqId = value; }
        }
        public string ReturnTime
        {
            get { return _ReturnTime; }
            set { _ReturnTime = value; }
        }
        public List<Quotecancel> QuoteCancelList
        {
            get { return _QuoteCancelList; }
            set { _QuoteCancelList = value; }
        }
   }
    [Serializable]
    public class Quotecancel
    {
        /// <summary>
        /// Success is held as text; no conversion to bool happens here.
        /// </summary>
        private string _Issuccess;
        private string _Reason;
        private string _Id;
        private string _Clicid;
        private string _Quotationnumber;
        private string _Quotestate;
        public string Issuccess
        {
            get { return _Issuccess; }
            set { _Issuccess = value; }
        }
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Clicid
        {
            get { return _Clicid; }
            set { _Clicid = value; }
        }
        public string Quotationnumber
        {
            get { return _Quotationnumber; }
            set { _Quotationnumber = value; }
        }
        public string Quotestate
        {
            get { return _Quotestate; }
            set { _Quotestate = value; }
        }
    }
}
