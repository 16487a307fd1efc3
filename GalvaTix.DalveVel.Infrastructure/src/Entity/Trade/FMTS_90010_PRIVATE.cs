/*
 * Carries the request fields for setting the trading time period: the business and trade codes, an
 * effect flag, and the authorising user's code and password. All five are strings stored unchanged
 * by their setters.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.Trade
{
    /// <summary>
    /// 反交易时间段设置（90010）
    /// </summary>
    [Serializable]
    public class FMTS_90010_PRIVATE
    {
        private string prod;
        /// <summary>
        /// 交易管理系统业务代码
        /// </summary>
        public string PROD
        {
            get { return prod; }
            set { prod = value; }
        }

        /// <summary>
        /// The fixed trade code named in the summary is not assigned here; TRADEID starts as null
        /// and must be set by the caller.
        /// </summary>
        private string tradeId;
        /// <summary>
        /// 交易管理系统交易代码
        /// 「系统定义： '90010'」
        /// </summary>
        public string TRADEID
        {
            get { return tradeId; }
            set { tradeId = value; }
        }


        /// <summary>
        /// The setter does not restrict FLAG to the two listed values; a value such as "3" is
        /// stored as given.
        /// </summary>
        private string flag;
        /// <summary>
        /// 设置生效标志:
        /// 1；注销
        /// 2；生效
        /// </summary>
        public string FLAG
        {
            get { return flag; }
            set { flag = value; }
        }


        private string authPassword;
        /// <summary>
        /// 授权用户密码
        /// </summary>
        public string AUTHPASSWORD
        {
            get { return authPassword; }
            set { authPassword = value; }
        }

        private string authUser;
        /// <summary>
        /// 授权用户代码
        /// </summary>
        public string AUTHUSER
        {
            get { return authUser; }
            set { authUser = value; }
        }
    }
}
