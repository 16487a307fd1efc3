/*
 * Holds the fields of a spot foreign exchange cancel message: request and trade identifiers, an
 * error code and text, a status code and name, and an order date. All of them are strings behind
 * plain get and set properties with no validation.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 现货外汇市场前端外币撤销请求-BCCSpotCancel
    /// </summary>
    [Serializable]
    public class FMTS_10021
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
        /// 发送时间
        /// </summary>		
        private string _ts;
        /// <summary>
        /// TS is a string here rather than a DateTime, so its time format is whatever the caller
        /// writes, and nothing parses it.
        /// </summary>
        public string TS
        {
            get { return _ts; }
            set { _ts = value; }
        }
        /// <summary>
        /// 错误码
        /// </summary>		
        private string _errcode;
        /// <summary>
        /// The error code is text, so a success check compares strings rather than numbers.
        /// </summary>
        public string ERRCODE
        {
            get { return _errcode; }
            set { _errcode = value; }
        }
        /// <summary>
        /// 错误描述
        /// </summary>		
        private string _errmsg;
        public string ERRMSG
        {
            get { return _errmsg; }
            set { _errmsg = value; }
        }
        /// <summary>
        /// 交易ID号
        /// </summary>		
        private string _tradeid;
        public string TRADEID
        {
            get { return _tradeid; }
            set { _tradeid = value; }
        }
        /// <summary>
        /// 交易状态
        /// 详细查阅7.13交易状态标志表
        /// </summary>		
        private string _status;
        /// <summary>
        /// STATUS and STATUSNAME are set independently, and nothing here keeps the name in step
        /// with the code.
        /// </summary>
        public string STATUS
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// 交易状态名称标记
        /// 暂定
        /// </summary>		
        private string _statusname;
        public string STATUSNAME
        {
            get { return _statusname; }
            set { _statusname = value; }
        }
        /// <summary>
        /// 订单生成日期
        /// 主机接入核实
        /// </summary>		
        private string _trustdate;
        public string TRUSTDATE
        {
            get { return _trustdate; }
            set { _trustdate = value; }
        }
    }
}
