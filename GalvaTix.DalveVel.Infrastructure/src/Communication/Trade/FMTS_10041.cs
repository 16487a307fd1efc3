using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 智能交易前台成交冲正请求-CashCancelFill(reverseFxApprove)
    /// </summary>
    [Serializable]
    public class FMTS_10041
    {
        /// <summary>
        /// 报文序列编号
        /// </summary>		
        private string _reqid;
        /// <summary>
        /// Reversal requests reuse the header fields of the confirmation request.
        /// </summary>
        public string REQID
        {
            get { return _reqid; }
            set { _reqid = value; }
        }
        /// <summary>
        /// 交易流水号
        /// </summary>		
        private string _ts;
        public string TS
        {
            get { return _ts; }
            set { _ts = value; }
        }
        /// <summary>
        /// 错误码
        /// OK 0:处理成功		
        /// System.error 1:系统操作错误	
        /// system.infolost.error 10001:信息不全	
        /// SDATA.NULL.ERROR 1086:数据不存在	
        /// SWITCH.NOTACTIVE.ERROR 7033:metis未开启	
        /// QUOTE.INVALID 7215:报价已失效，交易失败	
        /// FUSION.ERROR 7216:融汇报错
        /// </summary>		
        private string _errcode;
        /// <summary>
        /// "0" means success and any other code means failure. This list is a subset of the
        /// confirmation request's codes.
        /// </summary>
        public string ERRCODE
        {
            get { return _errcode; }
            set { _errcode = value; }
        }
        /// <summary>
        /// 详细出错信息
        /// </summary>		
        private string _errmsg;
        public string ERRMSG
        {
            get { return _errmsg; }
            set { _errmsg = value; }
        }
        /// <summary>
        /// 交易ID编号
        /// </summary>		
        private string _tradeid;
        public string TRADEID
        {
            get { return _tradeid; }
            set { _tradeid = value; }
        }
        /// <summary>
        /// 交易状态
        /// LS	记流水
        /// BO	背靠背
        /// CD	已确认
        ///  </summary>		
        private string _status;
        public string STATUS
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// 交易状态名称标记
        /// 调智能交易NSM接口方法，该状态传送到ECIF，做无溯源后台状态
        /// </summary>		
        private string _statusname;
        public string STATUSNAME
        {
            get { return _statusname; }
            set { _statusname = value; }
        }
        /// <summary>
        /// 是否发送同志
        /// 参考 0 1
        /// </summary>		
        private string _isendstatus;
        public string ISENDSTATUS
        {
            get { return _isendstatus; }
            set { _isendstatus = value; }
        }
        /// <summary>
        /// 0：成交冲正主交易
        /// 1: 撤消交易的成交冲正请求
        /// 默认为0
        /// </summary>		
        private string _acttype;
        /// <summary>
        /// The documented default of "0" is not set by this class, so an unassigned ACTTYPE is
        /// null, not "0".
        /// </summary>
        public string ACTTYPE
        {
            get { return _acttype; }
            set { _acttype = value; }
        }
        /// <summary>
        /// ACTTYPE为1时，用于区分本笔交易的撤销成交冲正主交易的交易日期
        /// 格式：YYYYMMDD
        /// </summary>		
        private string _tradedate;
        /// <summary>
        /// TRADEDATE and VALUEDATE matter only when ACTTYPE is "1". They use the YYYYMMDD format,
        /// for example 20240105.
        /// </summary>
        public string TRADEDATE
        {
            get { return _tradedate; }
            set { _tradedate = value; }
        }
        /// <summary>
        /// ACTTYPE为1时，用于区分本笔交易的撤销成交冲正主交易的交易日期
        /// 格式：YYYYMMDD
        /// </summary>		
        private string _valuedate;
        public string VALUEDATE
        {
            get { return _valuedate; }
            set { _valuedate = value; }
        }
        /// <summary>
        /// 原买卖方向，主要用于撤销成交冲正
        /// </summary>		
        private string _ocoside;
        /// <summary>
        /// OCOSIDE carries the side of the original trade, used mainly when reversing a
        /// cancellation.
        /// </summary>
        public string OCOSIDE
        {
            get { return _ocoside; }
            set { _ocoside = value; }
        }
    }
}
