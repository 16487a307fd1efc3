/*
 * Carries the fields of a spot foreign exchange trade record query request. These cover who asks
 * (user, branch, channel), what to filter on (currency pair, deal currency, counterparty, trade
 * type and status, product, date range) and which slice of results to return. Every property is a
 * plain get and set over a private field with no validation, and all values except REQTIME are
 * strings. Because the class is Serializable, field-based .NET serializers copy its private
 * fields.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 现货外汇市场前端外币交易记录查询请求-RTradeRecordReq(R)
    /// </summary>
    [Serializable]
    public class FMTS_10019
    {
        /// <summary>
        /// 报文序列编号
        /// </summary>		
        private string _reqid;
        public string REQID
        {
            get { return _reqid; }
            set { _reqid = value; }
        }
        /// <summary>
        /// 操作用户名称
        /// </summary>		
        private string _quruser;
        public string QURUSER
        {
            get { return _quruser; }
            set { _quruser = value; }
        }
        /// <summary>
        /// 操作用户所属分行
        /// </summary>		
        private string _quruserbranch;
        public string QURUSERBRANCH
        {
            get { return _quruserbranch; }
            set { _quruserbranch = value; }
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
        /// 交易币种
        /// </summary>		
        private string _dealccy;
        public string DEALCCY
        {
            get { return _dealccy; }
            set { _dealccy = value; }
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
        /// 渠道ID
        /// </summary>		
        private string _channel;
        public string CHANNEL
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// 交易类型
        /// TS : 平仓,
        /// NR : 交易
        /// </summary>		
        private string _tradetype;
        public string TRADETYPE
        {
            get { return _tradetype; }
            set { _tradetype = value; }
        }
        /// <summary>
        /// 交易状态
        /// LS : 记流水
        /// BO : 背靠背
        /// CD : 已确认 
        /// DJ : 待撤销确认
        /// DJ : 待撤销确认
        /// DX : 对手方撤销待确认       
        /// </summary>		
        private string _tradestatus;
        /// <summary>
        /// The setter accepts any string. Only the listed two-letter codes are described, and this
        /// class does not check the value against them.
        /// </summary>
        public string TRADESTATUS
        {
            get { return _tradestatus; }
            set { _tradestatus = value; }
        }
        /// <summary>
        /// 查询起始位置
        /// </summary>		
        private string _qrybeginpos;
        /// <summary>
        /// The paging values are strings, so a start such as "0" and a count such as "20" must be
        /// parsed before use. This class checks neither range nor sign, and it does not fix whether
        /// the start is zero-based or one-based.
        /// </summary>
        public string QRYBEGINPOS
        {
            get { return _qrybeginpos; }
            set { _qrybeginpos = value; }
        }
        /// <summary>
        /// 查询笔数
        /// </summary>		
        private string _qrynums;
        public string QRYNUMS
        {
            get { return _qrynums; }
            set { _qrynums = value; }
        }
        /// <summary>
        /// 报文发送时间
        /// </summary>		
        private DateTime _reqtime;
        /// <summary>
        /// REQTIME is a DateTime, unlike the string dates further down. When unset, it reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime REQTIME
        {
            get { return _reqtime; }
            set { _reqtime = value; }
        }
        /// <summary>
        /// userbranch
        /// </summary>		
        private string _userbranch;
        /// <summary>
        /// USERBRANCH is separate from QURUSERBRANCH. Nothing here keeps the two equal or derives
        /// one from the other.
        /// </summary>
        public string USERBRANCH
        {
            get { return _userbranch; }
            set { _userbranch = value; }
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
        /// 产品类别
        /// </summary>		
        private string _prod;
        public string PROD
        {
            get { return _prod; }
            set { _prod = value; }
        }
        /// <summary>
        /// 报文发送目的地
        /// </summary>		
        private string _target;
        /// <summary>
        /// TARGET and LOCALE are plain strings set by the caller, and no routing or lookup is done
        /// here.
        /// </summary>
        public string TARGET
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// 所属区域
        /// </summary>		
        private string _locale;
        public string LOCALE
        {
            get { return _locale; }
            set { _locale = value; }
        }
        /// <summary>
        /// 查询起始日期
        /// </summary>		
        private string _startdate;
        /// <summary>
        /// STARTDATE and ENDDATE are free text with no format or order check, so an end date
        /// earlier than the start date is accepted as is.
        /// </summary>
        public string STARTDATE
        {
            get { return _startdate; }
            set { _startdate = value; }
        }
        /// <summary>
        /// 查询终止日期
        /// </summary>		
        private string _enddate;
        public string ENDDATE
        {
            get { return _enddate; }
            set { _enddate = value; }
        }
    }
}
