using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 智能交易前台交易确认/拒绝/撤销请求-BCCTradeConfirm
    /// </summary>
    [Serializable]
    public class FMTS_10031
    {
        /// <summary>
        /// 报文序列编号
        /// </summary>		
        private string _reqid;
        /// <summary>
        /// One request type covers confirm, reject and cancel. OPERTYPE and STATUS tell these
        /// actions apart.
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
        /// OK					0:申请成功 其他都是失败
        /// System.error	1:系统操作错误
        /// system.infolost.error	10001:信息不全
        /// SDATA.NULL.ERROR	1086:数据不存在
        /// POSITION.NULL.ERROR	1003:找不到头寸信息
        /// QUOTE.UNQUOTE.ERROR	1161:报价失败，不能交易
        /// ACOUNT.NULL.ERROR	1004:没有设置交易账户
        /// CREDIT.NOTEXIST.ERROR	1008:对手方额度不存在
        /// SWITCH.NOTACTIVE.ERROR	7033:metis未开启
        /// PR.LIMIT.EXCEED	7058:超出交易员条限额
        /// UR.CONFIRM.NOALLOW	7063:报价员无权进行确认
        /// CP.LIMIT.EXCEED	7064:超出对手方限额
        /// UR.BRANCH.ERROR	7072:申请支行和报价支行不同
        /// PR.VERIFY.CANCEL	7076:审核已撤单
        /// UR.VERIFY.NOALLOW	7077:审核员无权进行审核
        /// PR.NODELING.ERROR 7098:超出交易额度时间范围
        /// PR.ACEXIST.ERROR	7172:主交易存在未处理完成的交易
        /// QUOTE.INVALID	7215:报价已失效，交易失败
        /// FUSION.ERROR	7216:融汇报错
        /// VALUE.ERROR	1162:交易价格错误
        /// RESEND.ERROR	7220:双发请求不能撤销
        /// </summary>		
        private string _errcode;
        /// <summary>
        /// "0" means success and any other code means failure. Test for equality with "0" rather
        /// than checking for one particular error code.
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
        /// BA 背靠背
        /// CD 已确认 
        /// RJ 取消拒绝
        /// SR 等待审核
        /// BJ 交易员拒绝
        /// SJ 审核员拒绝
        /// CJ 取消同意
        /// </summary>		
        private string _status;
        /// <summary>
        /// STATUS uses the two-letter codes listed above, kept as text. An unlisted value is stored
        /// unchanged.
        /// </summary>
        public string STATUS
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// 交易状态名称标记
        /// 调NSM接口方法，该状态传送到ECIF，做无溯源后台状态
        /// </summary>		
        private string _statusname;
        public string STATUSNAME
        {
            get { return _statusname; }
            set { _statusname = value; }
        }
        /// <summary>
        /// 本次交易确认方式
        /// 参考以下取值：
        /// NeedVerifyApproved	通过审查需要审核，需要给审核员的交易
        /// CashJpyApprove	记流水用，后台传送自动交替
        /// BBBApprove 后台传送自动交替
        /// AutoApprove 后台传送自动交替
        /// VerifyApprove 审核通过
        /// PraterApprove 自动交替价格自动确认
        /// CancelApprove 撤销需要交易员自动确认
        /// CancelVerifyApproved 撤销需要交易员自动确认
        /// CancelAutoApprove 后台传送自动交替
        /// CancelBBBApprove 后台传送自动交替 
        /// </summary>		
        private string _opertype;
        /// <summary>
        /// OPERTYPE must be one of the listed names, matched as exact text. Nothing here checks the
        /// spelling.
        /// </summary>
        public string OPERTYPE
        {
            get { return _opertype; }
            set { _opertype = value; }
        }
        /// <summary>
        /// 确认用户的用户名
        /// </summary>		
        private string _confirmuesr;
        public string CONFIRMUESR
        {
            get { return _confirmuesr; }
            set { _confirmuesr = value; }
        }
        /// <summary>
        /// 是否发送同志
        /// 参考 0 1
        /// </summary>		
        private string _isendstatus;
        /// <summary>
        /// ISENDSTATUS is the text "0" or "1", not a bool.
        /// </summary>
        public string ISENDSTATUS
        {
            get { return _isendstatus; }
            set { _isendstatus = value; }
        }
    }
}
