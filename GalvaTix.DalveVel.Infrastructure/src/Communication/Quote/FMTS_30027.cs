/*
 * Serializable bag of nine strings: request id and time, the current user, branch and role, the
 * next branch, role and user, and a free-text Appridea. Unlike FMTS_30025 and FMTS_30026 it has no
 * list, and it shares the Nextbranch, Nextrole and Nextuser names with FMTS_30026. Every field is
 * null on a new instance.
 */
using System;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30027
    {
        private string _Reqid;
        private string _Reqtime;
        private string _Username;
        private string _Branch;
        private string _Role;
        private string _Nextbranch;
        private string _Nextrole;
        private string _Nextuser;
        /// <summary>
        /// Stored as given; no length or content limit is applied here.
        /// </summary>
        private string _Appridea;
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
        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }
        public string Branch
        {
            get { return _Branch; }
            set { _Branch = value; }
        }
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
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
        public string Appridea
        {
            get { return _Appridea; }
            set { _Appridea = value; }
        }
    }
}
