/*
 * Declares message classes that XmlSerializer maps to and from XML. Each class keeps its data in
 * private string fields behind plain get/set properties. The classes do no parsing, checking or
 * conversion, so every amount, rate, date and code stays as the text it was given. FMTS_CDCIN,
 * FMTS_CDCOU, FMTS_CDQIN and FMTS_CDQOU are envelopes holding two parts, which are written as
 * child elements named PUBLIC and PRIVATE. FMTS_CAGIN_PRIVATE and FMTS_CAGOU are flat field sets.
 * With no XmlRoot attribute, a class serialized on its own gets a root element named after the
 * class, so class names form part of the XML layout.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// Flat set of string fields, each exposed by a public read/write property. It has no
    /// [Serializable] attribute, but XmlSerializer does not need one, so it still maps to XML
    /// through its public properties and the implicit parameterless constructor.
    /// </summary>
    public class FMTS_CAGIN_PRIVATE
    {
        #region 属性
        /// <summary>
        /// Every backing field starts as null and changes only through its property setter. Because
        /// XmlSerializer leaves out null string members, a new instance with nothing set writes no
        /// child elements.
        /// </summary>
        private string _subscribeId;
        private string _riskId;
        private string _currPair;
        private string _direction;
        private string _price;
        private string _tenor;
        private string _productId;
        private string _dealCcy;
        private string _dealAmt;
        private string _tradeDate;
        private string _valueDate;
        private string _salePoint;
        private string _spotRate;
        private string _swapPoint;
        private string _price2;
        private string _swapPoint2;
        private string _dealSwapPoint;
        private string _tenor2;
        private string _valueDate2;
        private string _fSalePoint;
        private string _quoteTime;


        
        /// <summary>
        /// XmlSerializer takes element names from these public property names, not from the private
        /// fields. Renaming SUBSCRIBEID to SubscribeId would change the element from SUBSCRIBEID to
        /// SubscribeId and break any partner that expects the old name.
        /// </summary>
        public string SUBSCRIBEID { get { return _subscribeId; } set { _subscribeId = value; } }
        public string RISKID { get { return _riskId; } set { _riskId = value; } }
        public string CURRPAIR { get { return _currPair; } set { _currPair = value; } }
        public string DIRECTION { get { return _direction; } set { _direction = value; } }
        /// <summary>
        /// PRICE is text, not a number. A value such as "6.4521" is stored and written unchanged,
        /// and no rounding or culture-specific formatting is applied. Whoever fills it decides the
        /// format.
        /// </summary>
        public string PRICE { get { return _price; } set { _price = value; } }
        public string TENOR { get { return _tenor; } set { _tenor = value; } }
        public string PRODUCTID { get { return _productId; } set { _productId = value; } }
        public string DEALCCY { get { return _dealCcy; } set { _dealCcy = value; } }
        public string DEALAMT { get { return _dealAmt; } set { _dealAmt = value; } }
        public string TRADEDATE { get { return _tradeDate; } set { _tradeDate = value; } }
        public string VALUEDATE { get { return _valueDate; } set { _valueDate = value; } }
        public string SALEPOINT { get { return _salePoint; } set { _salePoint = value; } }
        /// <summary>
        /// SPOTRATE, SWAPPOINT and SALEPOINT are separate stored strings. Nothing here computes one
        /// from another, so any arithmetic link between them must be kept by the code that sets
        /// them.
        /// </summary>
        public string SPOTRATE { get { return _spotRate; } set { _spotRate = value; } }
        public string SWAPPOINT { get { return _swapPoint; } set { _swapPoint = value; } }
        /// <summary>
        /// PRICE2 and the properties below it are stored apart from PRICE, SWAPPOINT, TENOR and
        /// VALUEDATE. Setting one never changes its counterpart, and either one can be null on its
        /// own.
        /// </summary>
        public string PRICE2
        {
            get { return _price2; }
            set { _price2 = value; }
        }

        public string SWAPPOINT2
        {
            get { return _swapPoint2; }
            set { _swapPoint2 = value; }
        }

        /// <summary>
        /// DEALSWAPPOINT is its own field, and nothing here derives it from SWAPPOINT or
        /// SWAPPOINT2.
        /// </summary>
        public string DEALSWAPPOINT
        {
            get { return _dealSwapPoint; }
            set { _dealSwapPoint = value; }
        }

        public string TENOR2
        {
            get { return _tenor2; }
            set { _tenor2 = value; }
        }

        public string VALUEDATE2
        {
            get { return _valueDate2; }
            set { _valueDate2 = value; }
        }

        /// <summary>
        /// FSALEPOINT sits beside SALEPOINT with no link between them. The letter case of the
        /// property name is the element name, so FSALEPOINT serializes exactly as spelled.
        /// </summary>
        public string FSALEPOINT
        {
            get { return _fSalePoint; }
            set { _fSalePoint = value; }
        }

        /// <summary>
        /// QUOTETIME is a plain string, so the class does not check or enforce any date or time
        /// format.
        /// </summary>
        public string QUOTETIME
        {
            get { return _quoteTime; }
            set { _quoteTime = value; }
        }
        #endregion 
    }


    /// <summary>
    /// 交易成功响应报文定义
    /// </summary>
    [Serializable]
    public class FMTS_CAGOU
    {
        #region 属性
        /// <summary>
        /// Backing fields for a flat response object, all null until set. Absent values are left
        /// out of serialized XML rather than written as empty elements.
        /// </summary>
        private string _reqId;
        private string _ts;
        private string _errCode;
        private string _errMsg;
        private string _fmtsTradeId;
        private string _tradeId;
        private string _productId;
        private string _trdMode;
        private string _branchId;
        private string _branchCp;
        private string _valueDate;
        private string _valueDate2;
        private string _currPair;
        private string _currType1;
        private string _currSmbl1;
        private string _currType2;
        private string _currSmbl2;
        private string _baseDirection;
        private string _dealCcy;
        private string _dealAmt;
        private string _dealRate;
        private string _dealRate2;
        private string _nAmt1;
        private string _nAmt2;
        private string _fAmt1;
        private string _fAmt2;
        private string _usdAmt;
        private string _cnyAmt;
        private string _dealUser;
        private string _dealDate;
        private string _dealLocalDate;
        private string _dealWorkDate;
        private string _accNo1;
        private string _openBank1;
        private string _accNo2;
        private string _openBank2;
        private string _dealUserCp;
        private string _tenor;
        private string _currPairSplit1;
        private string _currPairSplit2;
        private string _rateSplit1;
        private string _rateSplit2;
        private string _ciNo;
        private string _cusName;
        private string _status;
        private string _orderTime;
        private string _tenor2;


        /// <summary>
        /// REQID, TS, ERRCODE and ERRMSG sit beside the trade fields. The class has no rule linking
        /// them, so an ERRCODE can be set alongside full trade details and the reader of the object
        /// must decide what that means.
        /// </summary>
        public string REQID
        {
            get
            {
                return _reqId;
            }
            set
            {
                _reqId = value;
            }
        }

        public string TS
        {
            get
            {
                return _ts;
            }
            set
            {
                _ts = value;
            }
        }

        public string ERRCODE
        {
            get
            {
                return _errCode;
            }
            set
            {
                _errCode = value;
            }
        }

        public string ERRMSG
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }

        /// <summary>
        /// Property names containing underscores, such as FMTSTRADE_ID and TRADE_ID, become element
        /// names exactly as written. Element names in this class therefore mix forms like REQID and
        /// TRADE_ID, and that spelling must be kept to stay compatible.
        /// </summary>
        public string FMTSTRADE_ID
        {
            get
            {
                return _fmtsTradeId;
            }
            set
            {
                _fmtsTradeId = value;
            }
        }

        public string TRADE_ID
        {
            get
            {
                return _tradeId;
            }
            set
            {
                _tradeId = value;
            }
        }

        public string PRODUCT_ID
        {
            get
            {
                return _productId;
            }
            set
            {
                _productId = value;
            }
        }

        public string TRD_MODE
        {
            get
            {
                return _trdMode;
            }
            set
            {
                _trdMode = value;
            }
        }

        public string BRANCH_ID
        {
            get
            {
                return _branchId;
            }
            set
            {
                _branchId = value;
            }
        }

        public string BRANCH_CP
        {
            get
            {
                return _branchCp;
            }
            set
            {
                _branchCp = value;
            }
        }

        public string VALUEDATE
        {
            get
            {
                return _valueDate;
            }
            set
            {
                _valueDate = value;
            }
        }

        /// <summary>
        /// Uses the compact accessor style but behaves the same as the expanded properties around
        /// it.
        /// </summary>
        public string VALUEDATE2
        {
            get { return _valueDate2; }
            set { _valueDate2 = value; }
        }

        public string CURRPAIR
        {
            get
            {
                return _currPair;
            }
            set
            {
                _currPair = value;
            }
        }

        /// <summary>
        /// CURRTYPE1/CURRSMBL1 and CURRTYPE2/CURRSMBL2 are two independent pairs. Nothing checks
        /// them against CURRPAIR.
        /// </summary>
        public string CURRTYPE1
        {
            get
            {
                return _currType1;
            }
            set
            {
                _currType1 = value;
            }
        }

        public string CURRSMBL1
        {
            get
            {
                return _currSmbl1;
            }
            set
            {
                _currSmbl1 = value;
            }
        }

        public string CURRTYPE2
        {
            get
            {
                return _currType2;
            }
            set
            {
                _currType2 = value;
            }
        }

        public string CURRSMBL2
        {
            get
            {
                return _currSmbl2;
            }
            set
            {
                _currSmbl2 = value;
            }
        }

        public string BASEDIRECTION
        {
            get
            {
                return _baseDirection;
            }
            set
            {
                _baseDirection = value;
            }
        }

        public string DEALCCY
        {
            get
            {
                return _dealCcy;
            }
            set
            {
                _dealCcy = value;
            }
        }

        public string DEALAMT
        {
            get
            {
                return _dealAmt;
            }
            set
            {
                _dealAmt = value;
            }
        }

        /// <summary>
        /// DEAL_RATE and DEAL_RATE2 are strings, so a rate such as "7.1234" keeps its exact digits
        /// and trailing zeros.
        /// </summary>
        public string DEAL_RATE
        {
            get
            {
                return _dealRate;
            }
            set
            {
                _dealRate = value;
            }
        }

        public string DEAL_RATE2
        {
            get
            {
                return _dealRate2;
            }
            set
            {
                _dealRate2 = value;
            }
        }

        /// <summary>
        /// The amount properties N_AMT1 through CNY_AMT are only stored. The class does no
        /// arithmetic, so it cannot keep them consistent with DEALAMT or the rates.
        /// </summary>
        public string N_AMT1
        {
            get
            {
                return _nAmt1;
            }
            set
            {
                _nAmt1 = value;
            }
        }

        public string N_AMT2
        {
            get
            {
                return _nAmt2;
            }
            set
            {
                _nAmt2 = value;
            }
        }

        public string F_AMT1
        {
            get
            {
                return _fAmt1;
            }
            set
            {
                _fAmt1 = value;
            }
        }

        public string F_AMT2
        {
            get
            {
                return _fAmt2;
            }
            set
            {
                _fAmt2 = value;
            }
        }

        public string USD_AMT
        {
            get
            {
                return _usdAmt;
            }
            set
            {
                _usdAmt = value;
            }
        }

        public string CNY_AMT
        {
            get
            {
                return _cnyAmt;
            }
            set
            {
                _cnyAmt = value;
            }
        }

        public string DEAL_USER
        {
            get
            {
                return _dealUser;
            }
            set
            {
                _dealUser = value;
            }
        }

        /// <summary>
        /// DEAL_DATE, DEAL_LOCAL_DATE and DEAL_WORK_DATE are unparsed strings that do not depend on
        /// each other.
        /// </summary>
        public string DEAL_DATE
        {
            get
            {
                return _dealDate;
            }
            set
            {
                _dealDate = value;
            }
        }

        public string DEAL_LOCAL_DATE
        {
            get
            {
                return _dealLocalDate;
            }
            set
            {
                _dealLocalDate = value;
            }
        }

        public string DEAL_WORK_DATE
        {
            get
            {
                return _dealWorkDate;
            }
            set
            {
                _dealWorkDate = value;
            }
        }

        /// <summary>
        /// Account numbers are kept as strings, so leading zeros survive. For example, "000123"
        /// stays "000123", whereas a numeric type would turn it into 123.
        /// </summary>
        public string ACCNO1
        {
            get
            {
                return _accNo1;
            }
            set
            {
                _accNo1 = value;
            }
        }

        public string OPENBANK1
        {
            get
            {
                return _openBank1;
            }
            set
            {
                _openBank1 = value;
            }
        }

        public string ACCNO2
        {
            get
            {
                return _accNo2;
            }
            set
            {
                _accNo2 = value;
            }
        }

        public string OPENBANK2
        {
            get
            {
                return _openBank2;
            }
            set
            {
                _openBank2 = value;
            }
        }

        public string DEAL_USER_CP
        {
            get
            {
                return _dealUserCp;
            }
            set
            {
                _dealUserCp = value;
            }
        }

        public string TENOR
        {
            get
            {
                return _tenor;
            }
            set
            {
                _tenor = value;
            }
        }

        /// <summary>
        /// The two split currency pairs and the two split rates are separate fields, and no code
        /// here joins them back into CURRPAIR or DEAL_RATE.
        /// </summary>
        public string CURRPAIR_SPLIT1
        {
            get
            {
                return _currPairSplit1;
            }
            set
            {
                _currPairSplit1 = value;
            }
        }

        public string CURRPAIR_SPLIT2
        {
            get
            {
                return _currPairSplit2;
            }
            set
            {
                _currPairSplit2 = value;
            }
        }

        public string RATE_SPLIT1
        {
            get
            {
                return _rateSplit1;
            }
            set
            {
                _rateSplit1 = value;
            }
        }

        public string RATE_SPLIT2
        {
            get
            {
                return _rateSplit2;
            }
            set
            {
                _rateSplit2 = value;
            }
        }

        public string CINO
        {
            get
            {
                return _ciNo;
            }
            set
            {
                _ciNo = value;
            }
        }

        public string CUSNAME
        {
            get
            {
                return _cusName;
            }
            set
            {
                _cusName = value;
            }
        }

        /// <summary>
        /// STATUS is free text with no list of allowed values and no transitions enforced here.
        /// </summary>
        public string STATUS
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public string ORDERTIME
        {
            get
            {
                return _orderTime;
            }
            set
            {
                _orderTime = value;
            }
        }

        /// <summary>
        /// TENOR2 is independent of TENOR, and either can be null while the other is set.
        /// </summary>
        public string TENOR2
        {
            get
            {
                return _tenor2;
            }
            set
            {
                _tenor2 = value;
            }
        }
        #endregion 
    }


    /// <summary>
    /// 异常响应报文定义
    /// </summary>
    [Serializable]
    public class FMTS_CDCIN
    {
        #region 属性
        /// <summary>
        /// Holds the two parts of this envelope. Either can be null, and a null part is left out of
        /// the XML.
        /// </summary>
        private FMTS_CDCIN_PUBLIC _fmtsCdcinPublic;
        private FMTS_CDCIN_PRIVATE _fmtsCdcinPrivate;

        /// <summary>
        /// XmlElement("PUBLIC") makes the child element PUBLIC instead of CDCIN_PUBLIC. Every
        /// envelope in this file uses the same PUBLIC and PRIVATE names, so the envelope class
        /// being deserialized decides which part types are read.
        /// </summary>
        [XmlElement("PUBLIC")]
        public FMTS_CDCIN_PUBLIC CDCIN_PUBLIC
        {
            get
            {
                return _fmtsCdcinPublic;
            }
            set
            {
                _fmtsCdcinPublic = value;
            }
        }

        /// <summary>
        /// Mapped to the element PRIVATE. If that element is missing on deserialization,
        /// CDCIN_PRIVATE stays null.
        /// </summary>
        [XmlElement("PRIVATE")]
        public FMTS_CDCIN_PRIVATE CDCIN_PRIVATE
        {
            get
            {
                return _fmtsCdcinPrivate;
            }
            set
            {
                _fmtsCdcinPrivate = value;
            }
        }
        #endregion 
    }


    /// <summary>
    /// 异常响应体域
    /// </summary>
    public class FMTS_CDCIN_PRIVATE
    {
        #region 属性
        /// <summary>
        /// This body part carries only SUBID, serialized as a single SUBID element inside PRIVATE.
        /// </summary>
        private string _subId;

        public string SUBID
        {
            get
            {
                return _subId;
            }
            set
            {
                _subId = value;
            }
        }
        #endregion 
    }

    /// <summary>
    /// Header part of FMTS_CDCIN, serialized as the PUBLIC element. Like the other part classes, it
    /// relies on the implicit parameterless constructor that XmlSerializer needs.
    /// </summary>
    public class FMTS_CDCIN_PUBLIC
    {
        #region 属性
        /// <summary>
        /// REQID, BRANCH, TARGET, PROP and REQTIME are unchecked strings. REQTIME in particular has
        /// no enforced time format.
        /// </summary>
        private string _reqId;
        private string _branch;
        private string _target;
        private string _prop;
        private string _reqTime;

        public string REQID
        {
            get
            {
                return _reqId;
            }
            set
            {
                _reqId = value;
            }
        }

        public string BRANCH
        {
            get
            {
                return _branch;
            }
            set
            {
                _branch = value;
            }
        }

        public string TARGET
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }

        public string PROP
        {
            get
            {
                return _prop;
            }
            set
            {
                _prop = value;
            }
        }

        public string REQTIME
        {
            get
            {
                return _reqTime;
            }
            set
            {
                _reqTime = value;
            }
        }
        #endregion 
    }

    /// <summary>
    /// 异常返回报文定义
    /// </summary>
    [Serializable]
    public class FMTS_CDCOU
    {
        #region 属性
        /// <summary>
        /// Envelope for FMTS_CDCOU, laid out the same way as FMTS_CDCIN but with its own part
        /// types.
        /// </summary>
        private FMTS_CDCOU_PUBLIC _fmtsCdcouPublic;
        private FMTS_CDCOU_PRIVATE _fmtsCdcouPrivate;

        /// <summary>
        /// Written as PUBLIC regardless of the property name CDCOU_PUBLIC.
        /// </summary>
        [XmlElement("PUBLIC")]
        public FMTS_CDCOU_PUBLIC CDCOU_PUBLIC
        {
            get
            {
                return _fmtsCdcouPublic;
            }
            set
            {
                _fmtsCdcouPublic = value;
            }
        }

        /// <summary>
        /// Written as PRIVATE. Since FMTS_CDCOU_PRIVATE has no members, a non-null instance
        /// produces an empty PRIVATE element.
        /// </summary>
        [XmlElement("PRIVATE")]
        public FMTS_CDCOU_PRIVATE CDCOU_PRIVATE
        {
            get
            {
                return _fmtsCdcouPrivate;
            }
            set
            {
                _fmtsCdcouPrivate = value;
            }
        }
        #endregion 
    }
    /// <summary>
    /// Header part of FMTS_CDCOU. It carries ERRCODE and ERRMSG next to REQID, RECTIME, PROD and
    /// TS, all as text with no code list or check.
    /// </summary>
    public class FMTS_CDCOU_PUBLIC
    {
         #region 属性
         /// <summary>
         /// Backing fields for this header part, all null until set.
         /// </summary>
         private string _reqId;
         private string _recTime;
         private string _prod;
         private string _ts;
         private string _errCode;
         private string _errMsg;

        public string REQID
        {
            get
            {
                return _reqId;
            }
            set
            {
                _reqId = value;
            }
        }

        public string RECTIME
        {
            get
            {
                return _recTime;
            }
            set
            {
                _recTime = value;
            }
        }

        public string PROD
        {
            get
            {
                return _prod;
            }
            set
            {
                _prod = value;
            }
        }

        public string TS
        {
            get
            {
                return _ts;
            }
            set
            {
                _ts = value;
            }
        }

        /// <summary>
        /// ERRCODE is a string, so codes with leading zeros or letters pass through unchanged.
        /// </summary>
        public string ERRCODE
        {
            get
            {
                return _errCode;
            }
            set
            {
                _errCode = value;
            }
        }

        public string ERRMSG
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }
        #endregion 
    }
    /// <summary>
    /// Has no members. A set instance serializes as an empty element, and a null one is left out.
    /// </summary>
    public class FMTS_CDCOU_PRIVATE
    {
    }
    /// <summary>
    /// 产品询价请求
    /// </summary>
    [Serializable]
    public class FMTS_PRODUCT
    {
    }
    /// <summary>
    /// 产品询价请求
    /// </summary>
    [Serializable]
    public class FMTS_CDQIN: FMTS_PRODUCT
    {
        #region 属性
        /// <summary>
        /// FMTS_CDQIN derives from the empty FMTS_PRODUCT, so these two parts are its only
        /// serialized content.
        /// </summary>
        private FMTS_CDQIN_PUBLIC _fmtsCdqinPublic;
        private FMTS_CDQIN_PRIVATE _fmtsCdqinPrivate;

        /// <summary>
        /// Mapped to the PUBLIC element. This holds the request header fields defined by
        /// FMTS_CDQIN_PUBLIC.
        /// </summary>
        [XmlElement("PUBLIC")]
        public FMTS_CDQIN_PUBLIC CDQIN_PUBLIC
        {
            get
            {
                return _fmtsCdqinPublic;
            }
            set
            {
                _fmtsCdqinPublic = value;
            }
        }

        /// <summary>
        /// Mapped to the PRIVATE element. This holds PRODUCTNAME and RISKID.
        /// </summary>
        [XmlElement("PRIVATE")]
        public FMTS_CDQIN_PRIVATE CDQIN_PRIVATE
        {
            get
            {
                return _fmtsCdqinPrivate;
            }
            set
            {
                _fmtsCdqinPrivate = value;
            }
        }
        #endregion 
    }

    
    /// <summary>
    /// 产品询价公共报文域
    /// </summary>
    public class FMTS_CDQIN_PUBLIC
    {
        #region 属性
        /// <summary>
        /// Header fields for the product request, all strings and null until set.
        /// </summary>
        private string _reqTime;
        private string _branch;
        private string _reqId;
        private string _prod;
        private string _tradeType;
        private string _qty;
        private string _target;

        public string REQTIME
        {
            get
            {
                return _reqTime;
            }
            set
            {
                _reqTime = value;
            }
        }

        public string BRANCH
        {
            get
            {
                return _branch;
            }
            set
            {
                _branch = value;
            }
        }

        public string REQID
        {
            get
            {
                return _reqId;
            }
            set
            {
                _reqId = value;
            }
        }

        public string PROD
        {
            get
            {
                return _prod;
            }
            set
            {
                _prod = value;
            }
        }

        /// <summary>
        /// TRADETYPE is free text, and no allowed values are checked here.
        /// </summary>
        public string TRADETYPE
        {
            get
            {
                return _tradeType;
            }
            set
            {
                _tradeType = value;
            }
        }

        /// <summary>
        /// QTY is text, so "10", "10.00" and " 10" are all stored and sent as given, with no
        /// numeric check or normalization.
        /// </summary>
        public string QTY
        {
            get
            {
                return _qty;
            }
            set
            {
                _qty = value;
            }
        }

        /// <summary>
        /// TARGET is stored as given, and nothing here checks it against BRANCH or PROD.
        /// </summary>
        public string TARGET
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// 产品询价私有报文域
    /// </summary>
    public class FMTS_CDQIN_PRIVATE
    {
        #region 属性
        /// <summary>
        /// The private part carries PRODUCTNAME and RISKID, both null until set.
        /// </summary>
        private string _productName;
        private string _riskId;

        public string PRODUCTNAME
        {
            get
            {
                return _productName;
            }
            set
            {
                _productName = value;
            }
        }

        /// <summary>
        /// RISKID shares its element name with FMTS_CAGIN_PRIVATE.RISKID. The two are separate
        /// properties on unrelated classes, and nothing here copies one to the other.
        /// </summary>
        public string RISKID
        {
            get
            {
                return _riskId;
            }
            set
            {
                _riskId = value;
            }
        }
        #endregion 
    }



    /// <summary>
    /// 产品询价请求返回
    /// </summary>
    [Serializable]
    public class FMTS_CDQOU
    {
        #region 属性
        /// <summary>
        /// Holds the two parts of FMTS_CDQOU, following the same PUBLIC/PRIVATE layout as
        /// FMTS_CDQIN.
        /// </summary>
        private FMTS_CDQOU_PUBLIC _fmtsCdqouPublic;
        private FMTS_CDQOU_PRIVATE _fmtsCdqouPrivate;

        /// <summary>
        /// Mapped to the PUBLIC element. A null value is left out on serialization and left null on
        /// deserialization when the element is absent.
        /// </summary>
        [XmlElement("PUBLIC")]
        public FMTS_CDQOU_PUBLIC CDQOU_PUBLIC
        {
            get
            {
                return _fmtsCdqouPublic;
            }
            set
            {
                _fmtsCdqouPublic = value;
            }
        }

        /// <summary>
        /// Mapped to the PRIVATE element. Together with CDQOU_PUBLIC above, it lets a request and
        /// its reply use the same element names.
        /// </summary>
        [XmlElement("PRIVATE")]
        public FMTS_CDQOU_PRIVATE CDQOU_PRIVATE
        {
            get
            {
                return _fmtsCdqouPrivate;
            }
            set
            {
                _fmtsCdqouPrivate = value;
            }
        }
        #endregion 
    }
}
