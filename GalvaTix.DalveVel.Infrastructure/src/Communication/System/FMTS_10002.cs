/*
 * Gathers a reply's result, the user's details, branch details and three lists of entries from
 * Entity.System into one Serializable object. Every property is a direct get and set on a private
 * field, so nothing is computed, validated or kept consistent between fields. For example,
 * USERBRANCHID and the entries in BRANCHIDICOLL are never checked against each other. The three
 * lists start as null. Assigning one stores that same instance, so later changes made through the
 * caller's reference show up here too.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// SSIC返回SSP登陆返回
    /// </summary>
    [Serializable]
    public class FMTS_10002
    {
        private string reqId;
        private string userName;
        private string userState;
        /// <summary>
        /// RESULT and REASON are plain strings, and the class neither limits their values nor
        /// requires REASON when RESULT is set.
        /// </summary>
        private string result;
        private string reason;
        private string userLevel;
        private string defaultRole;
        private string userDes;
        private string userPhone;
        private string userEmail;
        private string userAddress;
        private string userPostCode;
        private string userMobile;
        private string userReserved;
        /// <summary>
        /// The branch id, name, level and level name are independent strings, so a caller that
        /// updates one must update the others itself.
        /// </summary>
        private string userBranchId;
        private string userBranchName;
        private string userBranchLevel;
        private string branchLevelName;
        private List<ROLEIDKCOLL> roleIdIColl;
        private List<BRANCHIDKCOLL> branchIdIColl;
        /// <summary>
        /// recTime reads DateTime.MinValue until RECTIME is assigned.
        /// </summary>
        private DateTime recTime;
        /// <summary>
        /// A field-based formatter writes these private field names, so renaming any field changes
        /// the serialized form and no longer matches data written under the old names.
        /// </summary>
        private List<ROLEREFKCOLL> roleRefIColl;

        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }
        public string USERNAME
        {
            get { return userName; }
            set { userName = value; }
        }
        public string USERSTATE
        {
            get { return userState; }
            set { userState = value; }
        }
        public string RESULT
        {
            get { return result; }
            set { result = value; }
        }
        public string REASON
        {
            get { return reason; }
            set { reason = value; }
        }
        public string USERLEVEL
        {
            get { return userLevel; }
            set { userLevel = value; }
        }
        public string DEFAULTROLE
        {
            get { return defaultRole; }
            set { defaultRole = value; }
        }
        public string USERDES
        {
            get { return userDes; }
            set { userDes = value; }
        }
        public string USERPHONE
        {
            get { return userPhone; }
            set { userPhone = value; }
        }
        public string USEREMAIL
        {
            get { return userEmail; }
            set { userEmail = value; }
        }
        public string USERADDRESS
        {
            get { return userAddress; }
            set { userAddress = value; }
        }
        public string USERPOSTCODE
        {
            get { return userPostCode; }
            set { userPostCode = value; }
        }
        public string USERMOBILE
        {
            get { return userMobile; }
            set { userMobile = value; }
        }
        public string USERRESERVED
        {
            get { return userReserved; }
            set { userReserved = value; }
        }
        public string USERBRANCHID
        {
            get { return userBranchId; }
            set { userBranchId = value; }
        }
        public string USERBRANCHNAME
        {
            get { return userBranchName; }
            set { userBranchName = value; }
        }
        public string USERBRANCHLEVEL
        {
            get { return userBranchLevel; }
            set { userBranchLevel = value; }
        }
        public string BRANCHLEVELNAME
        {
            get { return branchLevelName; }
            set { branchLevelName = value; }
        }
        public List<ROLEIDKCOLL> ROLEIDICOLL
        {
            get { return roleIdIColl; }
            set { roleIdIColl = value; }
        }
        public List<BRANCHIDKCOLL> BRANCHIDICOLL
        {
            get { return branchIdIColl; }
            set { branchIdIColl = value; }
        }
        public DateTime RECTIME
        {
            get { return recTime; }
            set { recTime = value; }
        }
        public List<ROLEREFKCOLL> ROLEREFICOLL
        {
            get { return roleRefIColl; }
            set { roleRefIColl = value; }
        }
    }
}
