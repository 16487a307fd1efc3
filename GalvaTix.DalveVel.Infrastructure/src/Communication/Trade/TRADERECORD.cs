/*
 * Describes one trade instruction as twenty-six string properties, each a plain get/set over its
 * own private field with no parsing, defaults or validation. Any unset member reads as null. The
 * members cover identifiers, trader and branches, a first leg, a mirrored second leg, time stamps,
 * mode flags and a record status. Because amounts, rates, dates and status codes are all text,
 * callers must parse them before comparing or calculating. A list of these records travels in
 * FMTS_TQROU_PRIVATE.TRADERECORDS.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{    /// <summary>
    ///交易指令（TRADERECORD） 
    /// </summary>
    public class TRADERECORD
    {
        /// <summary>
        /// TRADEID and DEALID are independent identifiers; nothing derives one from the other, so a
        /// record may carry either, both or neither.
        /// </summary>
        private String _TRADEID;
        private String _DEALID;
        private String _TRADER;
        private String _PRODID;
        /// <summary>
        /// BRANCH and BRANCHID are separate strings, and assigning one does not update the other.
        /// </summary>
        private String _BRANCH;
        private String _CURRPAIR;
        private String _TENOR;
        private String _TRADEDATE;
        /// <summary>
        /// TRADEDATE, DEALLOCALDATE, ORDERTIME and DEALTIME are text in whatever format the sender
        /// used. Sorting them as strings is correct only when every value shares one fixed-width
        /// layout.
        /// </summary>
        private String _DEALLOCALDATE;
        private String _BASEDIRECTION;
        private String _VALUEDATE;
        private String _DEALCCY;
        /// <summary>
        /// DEALAMT is text, so ordinal ordering puts "10" before "9". Sorting, summing or comparing
        /// amounts requires parsing them to numbers first.
        /// </summary>
        private String _DEALAMT;
        private String _DEALRATE;
        private String _ORDERTIME;
        /// <summary>
        /// The four second-leg members mirror BASEDIRECTION, DEALRATE, VALUEDATE and TENOR. Nothing
        /// requires them to be filled together, so a single-leg record can leave them null.
        /// </summary>
        private String _BASEDIRECTION2;
        private String _DEALRATE2;
        private String _VALUEDATE2;
        private String _TENOR2;
        /// <summary>
        /// ISTODAY, TRDMODE and AUTODEALFLAG are codes kept as text. A test such as AUTODEALFLAG ==
        /// "1" is an exact match, so "01" or "1 " would fail it.
        /// </summary>
        private String _ISTODAY;
        private String _TRDMODE;
        private String _DEALUSERID;
        private String _AUTODEALFLAG;
        private String _DEALTIME;
        private String _BRANCHID;
        /// <summary>
        /// RECORDSTATUS carries no transition logic, and its setter accepts any text. Moving a
        /// record from "3" to "2", or between any other states, is done by whoever assigns it.
        /// </summary>
        private String _RECORDSTATUS;
		/// <summary>
		///交易执行指令ID 
		/// </summary>
		public String TRADEID
        {
            get { return _TRADEID; }
            set { _TRADEID=value;}
        }
	 
		/// <summary>
		///交易系统内部交易ID 
		/// </summary>
		public String DEALID
        {
            get { return _DEALID; }
            set { _DEALID=value;}
        }
	 
		/// <summary>
		///交易员 
		/// </summary>
		public String TRADER
        {
            get { return _TRADER; }
            set { _TRADER=value;}
        }
	 
		/// <summary>
		///产品ID 
		/// </summary>
		public String PRODID
        {
            get { return _PRODID; }
            set { _PRODID=value;}
        }
	 
		/// <summary>
		///成交分行号 
		/// </summary>
		public String BRANCH
        {
            get { return _BRANCH; }
            set { _BRANCH=value;}
        }
	 
		/// <summary>
		///交易币对 
		/// </summary>
		public String CURRPAIR
        {
            get { return _CURRPAIR; }
            set { _CURRPAIR=value;}
        }
	 
		/// <summary>
		///起息期限 
		/// </summary>
		public String TENOR
        {
            get { return _TENOR; }
            set { _TENOR=value;}
        }
	 
		/// <summary>
		///交易日期 
		/// </summary>
		public String TRADEDATE
        {
            get { return _TRADEDATE; }
            set { _TRADEDATE=value;}
        }
	 
		/// <summary>
		///交易时间（本地） 
		/// </summary>
		public String DEALLOCALDATE
        {
            get { return _DEALLOCALDATE; }
            set { _DEALLOCALDATE=value;}
        }
	 
		/// <summary>
		///交易买卖方向 
		/// </summary>
		public String BASEDIRECTION
        {
            get { return _BASEDIRECTION; }
            set { _BASEDIRECTION=value;}
        }
	 
		/// <summary>
		///起息日 
		/// </summary>
		public String VALUEDATE
        {
            get { return _VALUEDATE; }
            set { _VALUEDATE=value;}
        }
	 
		/// <summary>
		///成交币种 
		/// </summary>
		public String DEALCCY
        {
            get { return _DEALCCY; }
            set { _DEALCCY=value;}
        }
	 
		/// <summary>
		///成交金额 
		/// </summary>
		public String DEALAMT
        {
            get { return _DEALAMT; }
            set { _DEALAMT=value;}
        }
	 
		/// <summary>
		///成交汇率 
		/// </summary>
		public String DEALRATE
        {
            get { return _DEALRATE; }
            set { _DEALRATE=value;}
        }
	 
		/// <summary>
		///下单时间 
		/// </summary>
		public String ORDERTIME
        {
            get { return _ORDERTIME; }
            set { _ORDERTIME=value;}
        }
	 
		/// <summary>
		///下一段交易买卖方向（期权行权指令除外） 
		/// </summary>
		public String BASEDIRECTION2
        {
            get { return _BASEDIRECTION2; }
            set { _BASEDIRECTION2=value;}
        }
	 
		/// <summary>
		///下段成交汇率（期权行权指令除外） 
		/// </summary>
		public String DEALRATE2
        {
            get { return _DEALRATE2; }
            set { _DEALRATE2=value;}
        }
	 
		/// <summary>
		///下段起息日（期权行权指令除外） 
		/// </summary>
		public String VALUEDATE2
        {
            get { return _VALUEDATE2; }
            set { _VALUEDATE2=value;}
        }
	 
		/// <summary>
		///下段起息期限（期权行权指令除外） 
		/// </summary>
		public String TENOR2
        {
            get { return _TENOR2; }
            set { _TENOR2=value;}
        }
	 
		/// <summary>
		///交易时效 
		/// </summary>
		public String ISTODAY
        {
            get { return _ISTODAY; }
            set { _ISTODAY=value;}
        }
	 
		/// <summary>
		///交易模式 
		/// </summary>
		public String TRDMODE
        {
            get { return _TRDMODE; }
            set { _TRDMODE=value;}
        }
	 
		/// <summary>
		///操做员 
		/// </summary>
		public String DEALUSERID
        {
            get { return _DEALUSERID; }
            set { _DEALUSERID=value;}
        }
	 
		/// <summary>
		///是否自动成交（投资组合交易平台交易专用，该参数为0表示手动交易（产品模式），为1表示自动交易（投组模式）） 
		/// </summary>
		public String AUTODEALFLAG
        {
            get { return _AUTODEALFLAG; }
            set { _AUTODEALFLAG=value;}
        }
	 
		/// <summary>
		///交易日期时间（由主机回写） 
		/// </summary>
		public String DEALTIME
        {
            get { return _DEALTIME; }
            set { _DEALTIME=value;}
        }
	 
		/// <summary>
		///分行机构号 
		/// </summary>
		public String BRANCHID
        {
            get { return _BRANCHID; }
            set { _BRANCHID=value;}
        }
	 
		/// <summary>
		///记录状态1 表示未生成交易 2-表示已生成交易几乎xid。3-表示本次查询时生成，批复客户端下次查询要以3推进为2.，避免遗漏指令。4-此条交易指令由于单笔金额超过系统设置的阈值，被转到主机的交易控制流程进行进一步处理。 
		/// </summary>
		public String RECORDSTATUS
        {
            get { return _RECORDSTATUS; }
            set { _RECORDSTATUS=value;}
        }
	 
    }
}
