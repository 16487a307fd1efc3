/*
 * Serializable bag of a request id, user name, product type and receive time, then the next
 * branch, role and user, a status with an error code and error text, a package id and a list of
 * Approve entries. It shares Packageid and the Approve list type with FMTS_30025, so a list read
 * from one can be assigned to the other directly. Every field except the list is a string, and the
 * list stays null until set.
 */
using System;
using System.Collections.Generic;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30026
    {
        private string _Reqid;
        /// <summary>
        /// USERNAME keeps its upper-case name among mixed-case properties, and serializers that use
        /// member names write it exactly that way.
        /// </summary>
        private string _USERNAME;
        private string _Producttype;
        private string _Receivetime;
        private string _Nextbranch;
        private string _Nextrole;
        private string _Nextuser;
        /// <summary>
        /// Status, Errorcode and Errorinfo are independent strings; nothing here keeps them
        /// consistent with each other.
        /// </summary>
        private string _Status;
        private string _Errorcode;
        private string _Errorinfo;
        private string _Packageid;
        private List<Approve> _Approvelist;
        public string Reqid
        {
            get { return _Reqid; }
            set { _Reqid = value; }
        }
        public string USERNAME
        {
            get { return _USERNAME; }
            set { _USERNAME = value; }
        }
        public string Producttype
        {
            get { return _Producttype; }
            set { _Producttype = value; }
        }
        public string Receivetime
        {
            get { return _Receivetime; }
            set { _Receivetime = value; }
        }
        public string Nextbranch
        {
            get { return _Nextbranch; }
            set { _Nextbranch = value; }
        }
        public string Nextrole
        {
            get { return _Nextrole; }
            set { _Nextrole = value; }
        }
        public string Nextuser
        {
            get { return _Nextuser; }
            set { _Nextuser = value; }
        }
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public string Errorcode
        {
            get { return _Errorcode; }
            set { _Errorcode = value; }
        }
        public string Errorinfo
        {
            get { return _Errorinfo; }
            set { _Errorinfo = value; }
        }
        public string Packageid
        {
            get { return _Packageid; }
            set { _Packageid = value; }
        }
        public List<Approve> Approvelist
        {
            get { return _Approvelist; }
            set { _Approvelist = value; }
        }
    }
}
