/*
 * Groups one message's identity, version, language, credential and flag fields as plain string
 * properties plus a DateTime. Each property passes straight through to its private field with no
 * validation, trimming or defaulting, so any string, including null, is accepted.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// SSP通知前置SSIC开始登陆
    /// </summary>
    [Serializable]
    public class FMTS_10001
    {
        private string reqId;
        private string version;
        private string userId;
        private string userName;
        private string language;
        private string password;
        /// <summary>
        /// SSICFLAG and SSICTOKEN are free-form strings, and the class neither gives their values a
        /// meaning nor ties one to the other.
        /// </summary>
        private string ssicFlag;
        private string ssicToken;
        /// <summary>
        /// reqTime stays DateTime.MinValue until REQTIME is assigned.
        /// </summary>
        private DateTime reqTime;

        public string REQID
        {
            get { return reqId; }
            set { reqId = value; }
        }
        public string VERSION
        {
            get { return version; }
            set { version = value; }
        }
        public string USERID
        {
            get { return userId; }
            set { userId = value; }
        }
        public string USERNAME
        {
            get { return userName; }
            set { userName = value; }
        }
        public string LANGUAGE
        {
            get { return language; }
            set { language = value; }
        }
        public string PASSWORD
        {
            get { return password; }
            set { password = value; }
        }
        public string SSICFLAG
        {
            get { return ssicFlag; }
            set { ssicFlag = value; }
        }
        public string SSICTOKEN
        {
            get { return ssicToken; }
            set { ssicToken = value; }
        }
        public DateTime REQTIME
        {
            get { return reqTime; }
            set { reqTime = value; }
        }
    }
}
