/*
 * Holds the header of the FX order request as thirteen string properties, each a get/set pair over
 * a private backing field with no default, check or conversion. The identifiers REQID, MDREQID,
 * QUOTEID and RISKID, the values BRANCH, TARGET, PROD, TRADETYPE and TRADESUBTYPE, the trade terms
 * QTY, SIDE and PRICE, and REQTIME all travel as text. FMTS_COQOU_PUBLIC repeats REQID, PROD and
 * TRADETYPE by name, but the two objects share no storage.
 */
namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// FX交易报单请求FMTS→交易系统FMTS请求PUBLIC域
    /// </summary>
    public class FMTS_COQIN_PUBLIC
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
            // REQID is stored as given. Comparing a response's REQID with this one is left to the
            // caller, and a null value is omitted by XmlSerializer.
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
        /// OMS订单ID
        /// </summary>
        private string MDREQIDValue;

        
         /// <summary>
        /// OMS订单ID
        /// </summary>
        public string MDREQID
        {
            // MDREQID, QUOTEID and RISKID are separate identifiers. None is derived from REQID, so
            // each must be filled on its own.
            get
            {
                return MDREQIDValue;
            }
            set
            {
                MDREQIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 客户报价ID
        /// </summary>
        private string QUOTEIDValue;

        
         /// <summary>
        /// 价格ID
        /// </summary>
        public string QUOTEID
        {
            get
            {
                return QUOTEIDValue;
            }
            set
            {
                QUOTEIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 客户机构号
        /// </summary>
        private string BRANCHValue;

        
         /// <summary>
        /// 客户机构号
        /// </summary>
        public string BRANCH
        {
            // BRANCH and TARGET are free text with no lookup or validation in this class.
            get
            {
                return BRANCHValue;
            }
            set
            {
                BRANCHValue = value;
            }
        }
        
        
         /// <summary>
        /// 目的地系统区分
        /// </summary>
        private string TARGETValue;

        
         /// <summary>
        /// 目的地系统区分
        /// </summary>
        public string TARGET
        {
            get
            {
                return TARGETValue;
            }
            set
            {
                TARGETValue = value;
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
        /// 交易量，非净额轧差时，只有USD/CAD，USD/THB,USD/JPY三个币对的DOUBLE值，其它币种对的交易量都为1
        /// </summary>
        private string QTYValue;

        
         /// <summary>
        /// 交易量，非净额轧差时，只有USD/CAD，USD/THB,USD/JPY三个币对的DOUBLE值，其它币种对的交易量都为1
        /// </summary>
        public string QTY
        {
            // QTY is a string, so a quantity is written exactly as its text was formed: a value
            // set as "1" is sent as "1", not "1.0". The summary says most pairs use 1 outside net
            // settlement, but the setter does not enforce it.
            get
            {
                return QTYValue;
            }
            set
            {
                QTYValue = value;
            }
        }
        
        
         /// <summary>
        /// 交易方向
        /// </summary>
        private string SIDEValue;

        
         /// <summary>
        /// 交易方向
        /// </summary>
        public string SIDE
        {
            // SIDE is free text. Nothing restricts it to a fixed set of codes.
            get
            {
                return SIDEValue;
            }
            set
            {
                SIDEValue = value;
            }
        }
        
        
         /// <summary>
        /// 价格
        /// </summary>
        private string PRICEValue;

        
         /// <summary>
        /// 价格
        /// </summary>
        public string PRICE
        {
            // PRICE is kept as given, including its decimal separator and number of digits, so the
            // caller decides its formatting.
            get
            {
                return PRICEValue;
            }
            set
            {
                PRICEValue = value;
            }
        }
        
        
         /// <summary>
        /// 风险传送编号
        /// </summary>
        private string RISKIDValue;

        
         /// <summary>
        /// 风险传送编号
        /// </summary>
        public string RISKID
        {
            // RISKID also appears in FMTS_CLIIN_PRIVATE and FMTS_CLIOU. Each object holds its own
            // copy.
            get
            {
                return RISKIDValue;
            }
            set
            {
                RISKIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 请求时间
        /// </summary>
        private string REQTIMEValue;

        
         /// <summary>
        /// 请求时间
        /// </summary>
        public string REQTIME
        {
            // REQTIME gets no format check. The response header records its own times in TS and
            // RECTIME.
            get
            {
                return REQTIMEValue;
            }
            set
            {
                REQTIMEValue = value;
            }
        }
        
        
         /// <summary>
        /// 交易子类型
        /// </summary>
        private string TRADESUBTYPEValue;

        
         /// <summary>
        /// 交易子类型
        /// </summary>
        public string TRADESUBTYPE
        {
            // TRADESUBTYPE is independent of TRADETYPE. Nothing here checks that the pair is
            // consistent.
            get
            {
                return TRADESUBTYPEValue;
            }
            set
            {
                TRADESUBTYPEValue = value;
            }
        }
    }
}
