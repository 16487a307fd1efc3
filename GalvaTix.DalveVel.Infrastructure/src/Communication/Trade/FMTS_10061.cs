/*
 * Carries one trade-status reply as text fields, each behind a plain get/set property with no
 * validation, so any value may be null or arbitrary text until it is assigned. The [Serializable]
 * attribute lets .NET serializers write the private backing fields by name, so renaming one
 * changes the stored form.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class FMTS_10061
    {
        /// <summary>
        /// 流水号
        /// </summary>
        private string _REQID;
        public string REQID
        {
            get { return _REQID; }
            set { _REQID = value; }
        }
        /// <summary>  
        /// 时间
        /// </summary>
        private string _TS;
        public string TS
        {
            get { return _TS; }
            set { _TS = value; }
        }
        /// <summary>   
        /// 错误代码
        /// </summary>
        private string _ERRCODE;
        /// <summary>
        /// Kept apart from ERRMSG; nothing here makes an error code imply a message or the reverse,
        /// so either may be set alone.
        /// </summary>
        public string ERRCODE
        {
            get { return _ERRCODE; }
            set { _ERRCODE = value; }
        }
        /// <summary>    
        /// 错误信息
        /// </summary>
        private string _ERRMSG;
        public string ERRMSG
        {
            get { return _ERRMSG; }
            set { _ERRMSG = value; }
        }
        /// <summary>     
        /// 交易ID
        /// </summary>
        private string _TRADEID;
        public string TRADEID
        {
            get { return _TRADEID; }
            set { _TRADEID = value; }
        }
        /// <summary>      
        /// 产品标识
        /// </summary>
        private string _PRODID;
        public string PRODID
        {
            get { return _PRODID; }
            set { _PRODID = value; }
        }
        /// <summary>       
        /// 交易状态
        /// </summary>
        private string _STATUS;
        public string STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }
        /// <summary>        
        /// 交易状态名称
        /// </summary>
        private string _STATUSNAME;
        public string STATUSNAME
        {
            get { return _STATUSNAME; }
            set { _STATUSNAME = value; }
        }
        /// <summary>         
        /// 交易终结状态
        /// </summary>
        private string _ISENDSTATUS;
        /// <summary>
        /// A string rather than a bool, so its meaning rests on the sender's token; this class does
        /// not parse or normalize it.
        /// </summary>
        public string ISENDSTATUS
        {
            get { return _ISENDSTATUS; }
            set { _ISENDSTATUS = value; }
        }
        /// <summary>          
        /// 成交日
        /// </summary>
        private string _TRADEDATE;
        /// <summary>
        /// Held as raw text; nothing here checks its format or that it is not later than VALUEDATE.
        /// </summary>
        public string TRADEDATE
        {
            get { return _TRADEDATE; }
            set { _TRADEDATE = value; }
        }
        /// <summary>           
        /// 起息日
        /// </summary>
        private string _VALUEDATE;
        public string VALUEDATE
        {
            get { return _VALUEDATE; }
            set { _VALUEDATE = value; }
        }
        /// <summary>            
        /// 开平仓方向
        /// </summary>
        private string _OCOSIDE;
        /// <summary>
        /// No fixed set of side values is enforced; any string is accepted.
        /// </summary>
        public string OCOSIDE
        {
            get { return _OCOSIDE; }
            set { _OCOSIDE = value; }
        }

    }
}
