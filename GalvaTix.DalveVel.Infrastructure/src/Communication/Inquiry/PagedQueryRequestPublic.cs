/*
 * Holds the public header of a paged query request: a unique message identifier, the request time,
 * and the requesting user's account and branch. All four are strings that are stored and returned
 * unchanged, so formats such as the time layout are set by whoever fills them.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using System;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
    /// <summary>
    /// 分页请求公共部分
    /// </summary>
    [Serializable]
    public class PagedQueryRequestPublic
    {
        /// <summary>
        /// Each field stays null until its property is set; nothing here generates REQID or REQTIME
        /// automatically.
        /// </summary>
        private string reqid;
        private string reqtime;
        private string userid;
        private string branch;

        /// <summary>
        /// 报文唯一标识
        /// </summary>
        public string REQID
        {
            set
            {
                reqid = value;
            }
            get
            {
                return reqid;
            }
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        public string REQTIME
        {
            set
            {
                reqtime = value;
            }
            get
            {
                return reqtime;
            }
        }

        /// <summary>
        /// 请求人账号
        /// </summary>
        public string USERID
        {
            set
            {
                userid = value;
            }
            get
            {
                return userid;
            }
        }

        /// <summary>
        /// 请求人机构号
        /// </summary>
        public string BRANCH
        {
            set
            {
                branch = value;
            }
            get
            {
                return branch;
            }
        }
    }
}
