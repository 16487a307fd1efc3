/*
 * Holds the header of the FX order response as nine string properties over private backing fields,
 * with no defaults or checks. It repeats REQID, PROD and TRADETYPE from FMTS_COQIN_PUBLIC, and
 * ORIGCLORDID and PRESTATUS from FMTS_COQIN_PRIVATE, by name only. It adds TS, ERRCODE, ERRMSG and
 * RECTIME. A property left null is omitted by XmlSerializer, while an empty string is written as
 * an empty element.
 */
namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// FX交易报单请求FMTS→交易系统FMTS响应PUBLIC域
    /// </summary>
    public class FMTS_COQOU_PUBLIC
    {
        /// <summary>
        /// 请求编号
        /// </summary>
        private string REQIDValue;

        
         /// <summary>
        /// 请求编号
        /// </summary>
        public string REQID
        {
            // REQID is stored as received. Comparing it with FMTS_COQIN_PUBLIC.REQID is left to
            // the caller.
            get
            {
                return REQIDValue;
            }
            set
            {
                REQIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 产品名称
        /// </summary>
        private string PRODValue;

        
         /// <summary>
        /// 产品名称
        /// </summary>
        public string PROD
        {
            get
            {
                return PRODValue;
            }
            set
            {
                PRODValue = value;
            }
        }
        
        
         /// <summary>
        /// FMTS响应时间
        /// </summary>
        private string TSValue;

        
         /// <summary>
        /// FMTS响应时间
        /// </summary>
        public string TS
        {
            // TS and RECTIME are text timestamps with no parsing here. Computing the delay between
            // receipt and response means parsing both, in a shared format, elsewhere.
            get
            {
                return TSValue;
            }
            set
            {
                TSValue = value;
            }
        }
        
        
         /// <summary>
        /// 错误代码
        /// </summary>
        private string ERRCODEValue;

        
         /// <summary>
        /// 错误代码
        /// </summary>
        public string ERRCODE
        {
            // ERRCODE and ERRMSG are set independently. This class does not treat an empty or null
            // ERRCODE as success or failure.
            get
            {
                return ERRCODEValue;
            }
            set
            {
                ERRCODEValue = value;
            }
        }
        
        
         /// <summary>
        /// 错误描述
        /// </summary>
        private string ERRMSGValue;

        
         /// <summary>
        /// 错误描述
        /// </summary>
        public string ERRMSG
        {
            get
            {
                return ERRMSGValue;
            }
            set
            {
                ERRMSGValue = value;
            }
        }
        
        
         /// <summary>
        /// FMTS请求接收时间
        /// </summary>
        private string RECTIMEValue;

        
         /// <summary>
        /// FMTS请求接收时间
        /// </summary>
        public string RECTIME
        {
            get
            {
                return RECTIMEValue;
            }
            set
            {
                RECTIMEValue = value;
            }
        }
        
        
         /// <summary>
        /// FMTS交易标志
        /// </summary>
        private string TRADETYPEValue;

        
         /// <summary>
        /// FMTS交易标志
        /// </summary>
        public string TRADETYPE
        {
            // TRADETYPE has its own backing field and is not read from the request object, so
            // copying it across is the caller's job.
            get
            {
                return TRADETYPEValue;
            }
            set
            {
                TRADETYPEValue = value;
            }
        }
        
        
         /// <summary>
        /// 原始订单号
        /// </summary>
        private string ORIGCLORDIDValue;

        
         /// <summary>
        /// 原始订单号
        /// </summary>
        public string ORIGCLORDID
        {
            get
            {
                return ORIGCLORDIDValue;
            }
            set
            {
                ORIGCLORDIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 预处理标志
        /// </summary>
        private string PRESTATUSValue;

        
         /// <summary>
        /// 预处理标志
        /// </summary>
        public string PRESTATUS
        {
            // Here PRESTATUS sits in the header, while FMTS_COQIN_PRIVATE carries its PRESTATUS in
            // the body.
            get
            {
                return PRESTATUSValue;
            }
            set
            {
                PRESTATUSValue = value;
            }
        }
    }
}
