/*
 * Holds the header of an order-cancel response as nine string properties. Each property is a plain
 * pass-through to a private backing field, with no default, check or conversion. The cancel
 * request header FMTS_COCIN_PUBLIC shares REQID, ORIGCLORDID, PROD and TRADETYPE by name, while
 * CLORDID, TS, ERRCODE, ERRMSG and RECTIME appear only in this response.
 */
namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 订单取消响应PUBLIC域
    /// </summary>
    public class FMTS_COCOU_PUBLIC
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
            // REQID is stored exactly as assigned. Comparing it with FMTS_COCIN_PUBLIC.REQID is
            // left to the caller.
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
        /// FMTS交易编号
        /// </summary>
        private string CLORDIDValue;

        
         /// <summary>
        /// FMTS交易编号
        /// </summary>
        public string CLORDID
        {
            // CLORDID and ORIGCLORDID are independent strings, so setting one never changes the
            // other.
            get
            {
                return CLORDIDValue;
            }
            set
            {
                CLORDIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 原始订单ID
        /// </summary>
        private string ORIGCLORDIDValue;

        
         /// <summary>
        /// 原始订单ID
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
        /// 产品或交易类型
        /// </summary>
        private string PRODValue;

        
         /// <summary>
        /// 产品或交易类型
        /// </summary>
        public string PROD
        {
            // PROD and TRADETYPE carry no XmlElement attribute, so they serialize under their own
            // names, the same names used in the cancel request header.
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
        /// 交易类型
        /// </summary>
        private string TRADETYPEValue;

        
         /// <summary>
        /// 交易类型
        /// </summary>
        public string TRADETYPE
        {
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
        /// 响应时间
        /// </summary>
        private string TSValue;

        
         /// <summary>
        /// 响应时间
        /// </summary>
        public string TS
        {
            // TS and RECTIME are plain strings, so their time format is whatever the sender wrote.
            // Parsing or comparing them is up to the reader.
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
            // ERRCODE is set independently of ERRMSG. This class does not treat a null or empty
            // code as success or failure, and XmlSerializer drops whichever of the two is null.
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
        /// 接收时间
        /// </summary>
        private string RECTIMEValue;

        
         /// <summary>
        /// 接收时间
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
    }
}
