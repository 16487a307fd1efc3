/*
 * Carries the six string values of a query response header (request number, receive time, product,
 * response time, error code and error message), each behind a get/set property that stores and
 * returns its private field unchanged. The class does no checking or conversion. Null, empty or
 * repeated values pass straight through, and a null value is left out when XmlSerializer writes
 * the object.
 */
namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 户口list查询ou包中PUBLIC域
    /// </summary>
    public class FMTS_CDQOU_PUBLIC
    {
        /// <summary>
        /// 请求编号
        /// </summary>
        private string REQIDValue;

        /// <summary>
        /// REQID is stored as given. Any matching against a request's REQID happens outside this
        /// class.
        /// </summary>
        public string REQID
        {
            get { return REQIDValue; }
            set { REQIDValue = value; }
        }
        /// <summary>
        /// 接收时间
        /// </summary>
        private string RECTIMEValue;

        public string RECTIME
        {
            get { return RECTIMEValue; }
            set { RECTIMEValue = value; }
        }
        /// <summary>
        /// 响应交易名
        /// </summary>
        private string PRODValue;

        public string PROD
        {
            get { return PRODValue; }
            set { PRODValue = value; }
        }
        /// <summary>
        /// 响应时间
        /// </summary>
        private string TSValue;

        public string TS
        {
            get { return TSValue; }
            set { TSValue = value; }
        }
        /// <summary>
        /// 错误代码
        /// </summary>
        private string ERRCODEValue;

        /// <summary>
        /// ERRCODE and ERRMSG are set separately, so one may be null while the other holds text.
        /// </summary>
        public string ERRCODE
        {
            get { return ERRCODEValue; }
            set { ERRCODEValue = value; }
        }
        /// <summary>
        /// 错误描述
        /// </summary>
        private string ERRMSGValue;

        public string ERRMSG
        {
            get { return ERRMSGValue; }
            set { ERRMSGValue = value; }
        }
    }
}
