/*
 * Holds one spot foreign exchange response as a flat set of properties. Each property is a plain
 * get and set over its own private field, with no validation, parsing or defaults. Every value
 * except RECTIME is kept as a string, so quantities, rates, dates and codes come in and go out
 * exactly as text. Near-leg fields sit beside far-leg fields (ORDERQTY2, the FAR_ volumes,
 * FUTSETTDATE2, LASTPX2, LASTFORWARDPOINTS2), and nothing here links or checks the two legs. The
 * Serializable attribute lets field-based .NET serializers copy the private fields, so renaming a
 * field changes that serialized form.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 现货外汇市场前端外币应答-BCCSpot
    /// </summary>
    [Serializable]
    public class FMTS_10018
    {
        /// <summary>
        /// 报价请求消息返回MD编号
        /// </summary>		
        private string _mdreqid;
        /// <summary>
        /// The value is returned exactly as set. A new instance returns null here, as it does for
        /// every string property in this class.
        /// </summary>
        public string MDREQID
        {
            get { return _mdreqid; }
            set { _mdreqid = value; }
        }
        /// <summary>
        /// 自定义单笔报价号ERP
        /// </summary>		
        private string _clordid;
        /// <summary>
        /// The property is named CLORDERID but its backing field is _clordid. Field-based
        /// serializers record the field name and property-based serializers record the property
        /// name, so renaming either one changes a different serialized form.
        /// </summary>
        public string CLORDERID
        {
            get { return _clordid; }
            set { _clordid = value; }
        }
        /// <summary>
        /// 报价号
        /// </summary>		
        private string _orderid;
        public string ORDERID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// 成交号
        /// FMTS23
        /// </summary>		
        private string _execid;
        public string EXECID
        {
            get { return _execid; }
            set { _execid = value; }
        }
        /// <summary>
        /// 报价请求ID
        /// </summary>		
        private string _quoteid;
        public string QUOTEID
        {
            get { return _quoteid; }
            set { _quoteid = value; }
        }
        /// <summary>
        /// 交易类型
        /// NR：正常交易
        /// TS : 减仓交易
        /// </summary>		
        private string _tradetype;
        /// <summary>
        /// The setter rejects nothing. Only the NR and TS codes are described, but any string is
        /// stored.
        /// </summary>
        public string TRADETYPE
        {
            get { return _tradetype; }
            set { _tradetype = value; }
        }
        /// <summary>
        /// 定单类型
        /// 1：	Market (现汇)
        /// 7：	Stop (择期)
        /// </summary>		
        private string _ordertype;
        /// <summary>
        /// Order type codes are text, so a caller comparing against the described values must
        /// compare the strings "1" or "7", not the numbers 1 or 7.
        /// </summary>
        public string ORDERTYPE
        {
            get { return _ordertype; }
            set { _ordertype = value; }
        }
        /// <summary>
        /// 时间有效标志
        /// 默认为 “0”
        /// </summary>		
        private string _timeinforce;
        /// <summary>
        /// The class assigns nothing on construction, so this property returns null until a caller
        /// sets it.
        /// </summary>
        public string TIMEINFORCE
        {
            get { return _timeinforce; }
            set { _timeinforce = value; }
        }
        /// <summary>
        /// 处理指示
        /// 自动询价模式：1
        /// 竞价模式:	2
        /// </summary>		
        private string _handlinst;
        public string HANDLINST
        {
            get { return _handlinst; }
            set { _handlinst = value; }
        }
        /// <summary>
        /// 执行类型
        /// Tag 取C++编码值
        /// 见附表<<执行类型标志>>
        /// </summary>		
        private string _exectype;
        /// <summary>
        /// EXECTYPE and ORDSTATUS hold code values as raw strings. Their meanings come from the
        /// referenced tables, and no mapping to an enum or constant happens here.
        /// </summary>
        public string EXECTYPE
        {
            get { return _exectype; }
            set { _exectype = value; }
        }
        /// <summary>
        /// 定单状态
        /// Tag 取C++编码值
        /// 见附表<<定单状态标志>>
        /// </summary>		
        private string _ordstatus;
        public string ORDSTATUS
        {
            get { return _ordstatus; }
            set { _ordstatus = value; }
        }
        /// <summary>
        /// 对手方代码
        /// </summary>		
        private string _cpty;
        public string CPTY
        {
            get { return _cpty; }
            set { _cpty = value; }
        }
        /// <summary>
        /// 货币对
        /// </summary>		
        private string _ccypair;
        public string CCYPAIR
        {
            get { return _ccypair; }
            set { _ccypair = value; }
        }
        /// <summary>
        /// 交易币种交易量
        /// </summary>		
        private string _orderqty;
        /// <summary>
        /// Quantities are strings, so comparing or sorting them as text is lexical: "900" orders
        /// after "1000". Parse them before doing arithmetic or ordering.
        /// </summary>
        public string ORDERQTY
        {
            get { return _orderqty; }
            set { _orderqty = value; }
        }
        /// <summary>
        /// 近端交易币种交易量
        /// </summary>		
        private string _dealvolumecurrency1;
        /// <summary>
        /// The near-leg amounts in the trade currency and the quote currency are stored separately.
        /// No code here checks that one matches the other through LASTPX.
        /// </summary>
        public string DEALVOLUMECURRENCY1
        {
            get { return _dealvolumecurrency1; }
            set { _dealvolumecurrency1 = value; }
        }
        /// <summary>
        /// 近端报价币种交易量
        /// </summary>		
        private string _dealvolumecurrency2;
        public string DEALVOLUMECURRENCY2
        {
            get { return _dealvolumecurrency2; }
            set { _dealvolumecurrency2 = value; }
        }
        /// <summary>
        /// 交割日期
        /// </summary>		
        private string _futsettdate;
        public string FUTSETTDATE
        {
            get { return _futsettdate; }
            set { _futsettdate = value; }
        }
        /// <summary>
        /// 交易币种
        /// </summary>		
        private string _dealccy;
        public string DEALCCY
        {
            get { return _dealccy; }
            set { _dealccy = value; }
        }
        /// <summary>
        /// 质押率
        /// </summary>		
        private string _lastspotrate;
        /// <summary>
        /// The rate is kept as text, so a value such as "6.8500" keeps its trailing zeros because
        /// nothing here parses or normalizes it.
        /// </summary>
        public string LASTSPOTRATE
        {
            get { return _lastspotrate; }
            set { _lastspotrate = value; }
        }
        /// <summary>
        /// 买卖方向
        /// 1	Buy
        /// 2	Sell
        /// </summary>		
        private string _side;
        public string SIDE
        {
            get { return _side; }
            set { _side = value; }
        }
        /// <summary>
        /// 时间戳
        /// Tag 格式: YYYYMMDD-HH:MM:SS[.sss]
        /// </summary>		
        private DateTime _rectime;
        /// <summary>
        /// RECTIME is the only DateTime property, so text in the documented YYYYMMDD-HH:MM:SS[.sss]
        /// layout must be parsed before it can be assigned. An unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime RECTIME
        {
            get { return _rectime; }
            set { _rectime = value; }
        }
        /// <summary>
        /// 错误码
        /// </summary>		
        private string _errorcode;
        public string ERRORCODE
        {
            get { return _errorcode; }
            set { _errorcode = value; }
        }
        /// <summary>
        /// riskid
        /// </summary>		
        private string _riskid;
        public string RISKID
        {
            get { return _riskid; }
            set { _riskid = value; }
        }
        /// <summary>
        /// 产品类型
        /// </summary>		
        private string _prod;
        public string PROD
        {
            get { return _prod; }
            set { _prod = value; }
        }
        /// <summary>
        /// 远端交易币种交易量
        /// </summary>		
        private string _orderqty2;
        /// <summary>
        /// The far-leg fields do not depend on their near-leg counterparts and may stay null. No
        /// property here requires the two legs to be set together.
        /// </summary>
        public string ORDERQTY2
        {
            get { return _orderqty2; }
            set { _orderqty2 = value; }
        }
        /// <summary>
        /// 远端交易币种交易量
        /// </summary>		
        private string _far_dealvolumecurrency1;
        public string FAR_DEALVOLUMECURRENCY1
        {
            get { return _far_dealvolumecurrency1; }
            set { _far_dealvolumecurrency1 = value; }
        }
        /// <summary>
        /// 远端报价币种交易量
        /// </summary>		
        private string _far_dealvolumecurrency2;
        public string FAR_DEALVOLUMECURRENCY2
        {
            get { return _far_dealvolumecurrency2; }
            set { _far_dealvolumecurrency2 = value; }
        }
        /// <summary>
        /// 远端交割日期
        /// </summary>		
        private string _futsettdate2;
        public string FUTSETTDATE2
        {
            get { return _futsettdate2; }
            set { _futsettdate2 = value; }
        }
        /// <summary>
        /// 近端（交易价格）价格
        /// </summary>		
        private string _lastpx;
        public string LASTPX
        {
            get { return _lastpx; }
            set { _lastpx = value; }
        }
        /// <summary>
        /// 远端（交易价格）价格
        /// </summary>		
        private string _lastpx2;
        public string LASTPX2
        {
            get { return _lastpx2; }
            set { _lastpx2 = value; }
        }
        /// <summary>
        /// 近端即期点
        /// </summary>		
        private string _lastforwardpoints;
        public string LASTFORWARDPOINTS
        {
            get { return _lastforwardpoints; }
            set { _lastforwardpoints = value; }
        }
        /// <summary>
        /// 远端即期点
        /// </summary>		
        private string _lastforwardpoints2;
        public string LASTFORWARDPOINTS2
        {
            get { return _lastforwardpoints2; }
            set { _lastforwardpoints2 = value; }
        }
        /// <summary>
        /// 掉期点（远端报价-近端报价）
        /// </summary>		
        private string _swappoints;
        /// <summary>
        /// SWAPPOINTS is stored as given, not computed from LASTPX2 and LASTPX. Under its
        /// description, a far price of 6.8620 and a near price of 6.8500 would give 0.0120, but no
        /// code here checks that.
        /// </summary>
        public string SWAPPOINTS
        {
            get { return _swappoints; }
            set { _swappoints = value; }
        }
        /// <summary>
        /// 尚未成交量
        /// </summary>		
        private string _leavesqty;
        /// <summary>
        /// LEAVESQTY is text like the other quantities, so any arithmetic against ORDERQTY needs
        /// both strings parsed first.
        /// </summary>
        public string LEAVESQTY
        {
            get { return _leavesqty; }
            set { _leavesqty = value; }
        }
    }
}
