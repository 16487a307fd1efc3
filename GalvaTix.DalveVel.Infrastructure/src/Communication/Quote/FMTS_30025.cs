/*
 * Serializable bag of seven identifying strings (request id and time, branch, user, role,
 * application and package ids) plus a list of Approve entries. The list starts null, and a null
 * list and an empty one are different states to any serializer that reads this class.
 */
using System;
using System.Collections.Generic;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30025
    {
        private string _Reqid;
        /// <summary>
        /// Reqtime is text, so its time format is fixed only by the code that fills it.
        /// </summary>
        private string _Reqtime;
        private string _Branch;
        private string _Userid;
        private string _Roleid;
        private string _Applid;
        private string _Packageid;
        /// <summary>
        /// Same element type as FMTS_30026.Approvelist, so entries can move between the two
        /// messages without conversion.
        /// </summary>
        private List<Approve> _Approvelist;
        public string Reqid
        {
            get { return _Reqid; }
            set { _Reqid = value; }
        }
        public string Reqtime
        {
            get { return _Reqtime; }
            set { _Reqtime = value; }
        }
        public string Branch
        {
            get { return _Branch; }
            set { _Branch = value; }
        }
        public string Userid
        {
            get { return _Userid; }
            set { _Userid = value; }
        }
        public string Roleid
        {
            get { return _Roleid; }
            set { _Roleid = value; }
        }
        public string Applid
        {
            get { return _Applid; }
            set { _Applid = value; }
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
