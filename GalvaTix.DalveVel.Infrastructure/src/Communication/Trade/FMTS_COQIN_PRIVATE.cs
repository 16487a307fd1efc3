/*
 * Holds the body of the FX order request: 31 string properties and two lists of Entity.Trade
 * objects, each a get/set pair over a private backing field with no default, check or conversion.
 * Every value starts null, so the caller must set each field the receiving side expects, and
 * XmlSerializer leaves unset members out of the output. Prices, amounts, flags and times all
 * travel as text, so their format is fixed by whoever fills the object, not by this class. Both
 * lists are handed out by reference.
 */
using System.Collections.Generic;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// FX交易报单请求FMTS→交易系统FMTS请求PRIVATE域
    /// </summary>
    public class FMTS_COQIN_PRIVATE
    {
        /// <summary>
        /// 证券类型
        /// </summary>
        private string SECURITYTYPEValue;

        
         /// <summary>
        /// 证券类型
        /// </summary>
        public string SECURITYTYPE
        {
            // SECURITYTYPE, SECURITYDESC and PRODUCTNAME are independent strings. Nothing here
            // derives one from another, so each must be assigned on its own.
            get
            {
                return SECURITYTYPEValue;
            }
            set
            {
                SECURITYTYPEValue = value;
            }
        }
        
        
         /// <summary>
        /// 投资种类+风险敞口
        /// </summary>
        private string SECURITYDESCValue;

        
         /// <summary>
        /// 投资种类+风险敞口
        /// </summary>
        public string SECURITYDESC
        {
            get
            {
                return SECURITYDESCValue;
            }
            set
            {
                SECURITYDESCValue = value;
            }
        }
        
        
         /// <summary>
        /// 产品名称
        /// </summary>
        private string PRODUCTNAMEValue;

        
         /// <summary>
        /// 产品名称
        /// </summary>
        public string PRODUCTNAME
        {
            get
            {
                return PRODUCTNAMEValue;
            }
            set
            {
                PRODUCTNAMEValue = value;
            }
        }
        
        
         /// <summary>
        /// 币种标识列表
        /// </summary>
        private string SYMBOLValue;

        
         /// <summary>
        /// 币种标识列表
        /// </summary>
        public string SYMBOL
        {
            // SYMBOL holds one string. If several codes are packed into it, the caller chooses the
            // separator and it is kept verbatim.
            get
            {
                return SYMBOLValue;
            }
            set
            {
                SYMBOLValue = value;
            }
        }
        
        
         /// <summary>
        /// 交易期限
        /// </summary>
        private string TENORValue;

        
         /// <summary>
        /// 交易期限
        /// </summary>
        public string TENOR
        {
            get
            {
                return TENORValue;
            }
            set
            {
                TENORValue = value;
            }
        }
        
        
         /// <summary>
        /// 订单类型
        /// </summary>
        private string ORDERTYPEValue;

        
         /// <summary>
        /// 订单类型
        /// </summary>
        public string ORDERTYPE
        {
            get
            {
                return ORDERTYPEValue;
            }
            set
            {
                ORDERTYPEValue = value;
            }
        }
        
        
         /// <summary>
        /// 订单用户：ICBC固定填写07
        /// </summary>
        private string ACCOUNTValue;

        
         /// <summary>
        /// 订单用户：ICBC固定填写07
        /// </summary>
        public string ACCOUNT
        {
            // The setter does not enforce the fixed value named in the summary. Whatever the
            // caller assigns, including null, is what gets serialized.
            get
            {
                return ACCOUNTValue;
            }
            set
            {
                ACCOUNTValue = value;
            }
        }
        
        
         /// <summary>
        /// trader + booker 无需使用
        /// </summary>
        private string TRADER_BOOKERValue;

        
         /// <summary>
        /// trader + booker 无需使用
        /// </summary>
        public string TRADER_BOOKER
        {
            // Although the summary marks it unused, this property is still public and read/write.
            // A non-null value is serialized with the rest of the body, while leaving it null
            // keeps it out of the XmlSerializer output.
            get
            {
                return TRADER_BOOKERValue;
            }
            set
            {
                TRADER_BOOKERValue = value;
            }
        }
        
        
         /// <summary>
        /// 订单有效期
        /// </summary>
        private string EXPIRETIMEValue;

        
         /// <summary>
        /// 订单有效期
        /// </summary>
        public string EXPIRETIME
        {
            // EXPIRETIME gets no parsing or time-zone handling here. Relating it to TIMEINFORCE or
            // to the clock is left to other code.
            get
            {
                return EXPIRETIMEValue;
            }
            set
            {
                EXPIRETIMEValue = value;
            }
        }
        
        
         /// <summary>
        /// 计量单位
        /// </summary>
        private string METRICValue;

        
         /// <summary>
        /// 计量单位
        /// </summary>
        public string METRIC
        {
            get
            {
                return METRICValue;
            }
            set
            {
                METRICValue = value;
            }
        }
        
        
         /// <summary>
        /// 交割月年,币对代码  ex USDHKD
        /// </summary>
        private string MATURITYMONTHYEARValue;

        
         /// <summary>
        /// 交割月年,币对代码  ex USDHKD
        /// </summary>
        public string MATURITYMONTHYEAR
        {
            // The value is stored without any length or format check, so a currency-pair code like
            // the summary's example or any other text passes through unchanged.
            get
            {
                return MATURITYMONTHYEARValue;
            }
            set
            {
                MATURITYMONTHYEARValue = value;
            }
        }
        
        
         /// <summary>
        /// CFI代码
        /// </summary>
        private string CFICODEValue;

        
         /// <summary>
        /// CFI代码
        /// </summary>
        public string CFICODE
        {
            // FMTS_COCIN_PRIVATE also has a CFICODE whose summary names a default. This class sets
            // none, so CFICODE stays null until assigned.
            get
            {
                return CFICODEValue;
            }
            set
            {
                CFICODEValue = value;
            }
        }
        
        
         /// <summary>
        /// 是否接收部分成交:Y
        /// </summary>
        private string ISPARTIALFILLValue;

        
         /// <summary>
        /// 是否接收部分成交:Y
        /// </summary>
        public string ISPARTIALFILL
        {
            // ISPARTIALFILL is a string, not a bool, and the setter accepts any text. Code that
            // tests it with ordinary string equality compares case-sensitively, so "y" and "Y" are
            // different values.
            get
            {
                return ISPARTIALFILLValue;
            }
            set
            {
                ISPARTIALFILLValue = value;
            }
        }
        
        
         /// <summary>
        /// 订单时效
        /// </summary>
        private string TIMEINFORCEValue;

        
         /// <summary>
        /// 订单时效
        /// </summary>
        public string TIMEINFORCE
        {
            get
            {
                return TIMEINFORCEValue;
            }
            set
            {
                TIMEINFORCEValue = value;
            }
        }
        
        
         /// <summary>
        /// 公示金额
        /// </summary>
        private string SHOWVOLUMNValue;

        
         /// <summary>
        /// 公示金额
        /// </summary>
        public string SHOWVOLUMN
        {
            // SHOWVOLUMN and MINVOLUMN are amounts held as strings. Nothing checks that either is
            // numeric or that MINVOLUMN is at most SHOWVOLUMN.
            get
            {
                return SHOWVOLUMNValue;
            }
            set
            {
                SHOWVOLUMNValue = value;
            }
        }
        
        
         /// <summary>
        /// 部分成交金额
        /// </summary>
        private string MINVOLUMNValue;

        
         /// <summary>
        /// 部分成交金额
        /// </summary>
        public string MINVOLUMN
        {
            get
            {
                return MINVOLUMNValue;
            }
            set
            {
                MINVOLUMNValue = value;
            }
        }
        
        
         /// <summary>
        /// 目的市场
        /// </summary>
        private string EXCHANGEValue;

        
         /// <summary>
        /// 目的市场
        /// </summary>
        public string EXCHANGE
        {
            get
            {
                return EXCHANGEValue;
            }
            set
            {
                EXCHANGEValue = value;
            }
        }
        
        
         /// <summary>
        /// 带参时间订单标识
        /// </summary>
        private string TASValue;

        
         /// <summary>
        /// 带参时间订单标识
        /// </summary>
        public string TAS
        {
            // TAS, like ISPARTIALFILL, EOFLAG and SHFLAG, is a free-text flag. An unset flag is
            // null, which XmlSerializer omits rather than writing as an empty element.
            get
            {
                return TASValue;
            }
            set
            {
                TASValue = value;
            }
        }
        
        
         /// <summary>
        /// 币种1
        /// </summary>
        private string DEALCCYValue;

        
         /// <summary>
        /// 币种1
        /// </summary>
        public string DEALCCY
        {
            // DEALCCY is one currency string. It is not checked against SYMBOL or
            // MATURITYMONTHYEAR.
            get
            {
                return DEALCCYValue;
            }
            set
            {
                DEALCCYValue = value;
            }
        }
        
        
         /// <summary>
        /// 经纪商申报标识
        /// </summary>
        private string MEMBERIDValue;

        
         /// <summary>
        /// 经纪商申报标识
        /// </summary>
        public string MEMBERID
        {
            get
            {
                return MEMBERIDValue;
            }
            set
            {
                MEMBERIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 客户ID  PTP订单客户ID正为客户+机构
        /// </summary>
        private string CLIENTIDValue;

        
         /// <summary>
        /// 客户ID  PTP订单客户ID正为客户+机构
        /// </summary>
        public string CLIENTID
        {
            // The property does no concatenation. If the value must combine customer and branch as
            // the summary describes, the caller builds that string before assigning it.
            get
            {
                return CLIENTIDValue;
            }
            set
            {
                CLIENTIDValue = value;
            }
        }
        
        
         /// <summary>
        /// 做市合约ID
        /// </summary>
        private string ARBICONTRACTIDValue;

        
         /// <summary>
        /// 做市合约ID
        /// </summary>
        public string ARBICONTRACTID
        {
            get
            {
                return ARBICONTRACTIDValue;
            }
            set
            {
                ARBICONTRACTIDValue = value;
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
            // A field named ORIGCLORDID also exists in FMTS_COCIN_PUBLIC and FMTS_COQOU_PUBLIC.
            // The objects share no storage, so each copy must be set separately.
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
        /// EOBI生成标志
        /// </summary>
        private string EOFLAGValue;

        
         /// <summary>
        /// EOBI生成标志
        /// </summary>
        public string EOFLAG
        {
            get
            {
                return EOFLAGValue;
            }
            set
            {
                EOFLAGValue = value;
            }
        }
        
        
         /// <summary>
        /// SH标志
        /// </summary>
        private string SHFLAGValue;

        
         /// <summary>
        /// SH标志
        /// </summary>
        public string SHFLAG
        {
            get
            {
                return SHFLAGValue;
            }
            set
            {
                SHFLAGValue = value;
            }
        }
        
        
         /// <summary>
        /// 报单类型
        /// </summary>
        private string ORDERSORTValue;

        
         /// <summary>
        /// 报单类型
        /// </summary>
        public string ORDERSORT
        {
            // ORDERSORT and ORDERSRC are separate values. ORDERSRC also appears in
            // FMTS_COCIN_PRIVATE, and nothing here keeps the two in step.
            get
            {
                return ORDERSORTValue;
            }
            set
            {
                ORDERSORTValue = value;
            }
        }
        
        
         /// <summary>
        /// 经纪人申报标识
        /// </summary>
        private string ORDERSRCValue;

        
         /// <summary>
        /// 经纪人申报标识
        /// </summary>
        public string ORDERSRC
        {
            get
            {
                return ORDERSRCValue;
            }
            set
            {
                ORDERSRCValue = value;
            }
        }
        
        
         /// <summary>
        /// 触发条件
        /// </summary>
        private string TRIGMETHODValue;

        
         /// <summary>
        /// 触发条件
        /// </summary>
        public string TRIGMETHOD
        {
            // TRIGMETHOD, TRIGCONDITION and TRIGPRICE are stored independently. No rule here ties
            // them together, so setting one leaves the others null.
            get
            {
                return TRIGMETHODValue;
            }
            set
            {
                TRIGMETHODValue = value;
            }
        }
        
        
         /// <summary>
        /// 触发方法
        /// </summary>
        private string TRIGCONDITIONValue;

        
         /// <summary>
        /// 触发方法
        /// </summary>
        public string TRIGCONDITION
        {
            get
            {
                return TRIGCONDITIONValue;
            }
            set
            {
                TRIGCONDITIONValue = value;
            }
        }
        
        
         /// <summary>
        /// 触发门限价
        /// </summary>
        private string TRIGPRICEValue;

        
         /// <summary>
        /// 触发门限价
        /// </summary>
        public string TRIGPRICE
        {
            // The price is text, so its decimal separator and number of digits come from the
            // caller. A value set as "7.8123" is sent exactly as "7.8123".
            get
            {
                return TRIGPRICEValue;
            }
            set
            {
                TRIGPRICEValue = value;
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
            // FMTS_COQOU_PUBLIC has its own PRESTATUS field. Nothing here copies a value from one
            // to the other.
            get
            {
                return PRESTATUSValue;
            }
            set
            {
                PRESTATUSValue = value;
            }
        }
        
        
         /// <summary>
        /// 报价响应列表
        /// </summary>
        private List<MDQUOTEUPDATE> MDQUOTEUPDATELISTValue;

        
         /// <summary>
        /// 报价响应列表
        /// </summary>
        public List<MDQUOTEUPDATE> MDQUOTEUPDATELIST
        {
            // The getter returns the stored list itself, so adding items through it changes this
            // object. The list starts null and must be created before items are added.
            // XmlSerializer writes it as an MDQUOTEUPDATELIST element wrapping one element per
            // item, named after the item type.
            get
            {
                return MDQUOTEUPDATELISTValue;
            }
            // Assigning replaces the stored reference. The previous list is neither merged nor
            // cleared.
            set
            {
                MDQUOTEUPDATELISTValue = value;
            }
        }
        
        
         /// <summary>
        /// 原始交易信息列表
        /// </summary>
        private List<FTRORDER> FTRORDERLISTValue;

        
         /// <summary>
        /// 原始交易信息列表
        /// </summary>
        public List<FTRORDER> FTRORDERLIST
        {
            // The same rules apply as for MDQUOTEUPDATELIST: the list is null until assigned and
            // returned by reference. An empty list serializes as an empty FTRORDERLIST wrapper,
            // and a null list produces no element at all.
            get
            {
                return FTRORDERLISTValue;
            }
            set
            {
                FTRORDERLISTValue = value;
            }
        }
    }
}
