using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	/// <summary>
	/// A flat confirmation record; amounts, rates and dates are all kept as strings, so parsing and
	/// culture handling fall to the consumer and no field is checked when it is set.
	/// </summary>
	[Serializable]
	public class FMTS_AGRRT
	{
		/// <summary>
		/// 请求流水号
		/// </summary>
		private string _REQID;
		/// <summary>
		/// 响应时间 yyyyMMddhhMMss
		/// </summary>
		private string _TS;
		/// <summary>
		/// No code or description is given for ERRCODE; it pairs with ERRMSG below.
		/// </summary>
		private string _ERRCODE;
		/// <summary>
		/// 响应信息
		/// </summary>
		private string _ERRMSG;
		/// <summary>
		/// 金市平台交易编号
		/// </summary>
		private string _FMTSTRADE_ID;
		/// <summary>
		/// 柜面交易编号
		/// </summary>
		private string _TRADE_ID;
		/// <summary>
		/// BUSI_ID and TAKE_ID have no description; they are carried through unchanged.
		/// </summary>
		private string _BUSI_ID;
		private string _TAKE_ID;
		/// <summary>
		/// 市场
		/// </summary>
		private string _MARKET;
		/// <summary>
		/// 产品
		/// </summary>
		private string _PRODUCT_ID;
		/// <summary>
		/// 交易模式
		/// </summary>
		private string _TRD_MODE;
		/// <summary>
		/// 发起方机构号
		/// </summary>
		private string _BRANCH_ID;
		/// <summary>
		/// 交易对手方机构号
		/// </summary>
		private string _BRANCH_CP;
		/// <summary>
		/// 起息日
		/// </summary>
		private string _VALUE_DATE;
		/// <summary>
		/// 交易货币对
		/// </summary>
		private string _CURRPAIR;
		/// <summary>
		/// 货币1代码
		/// </summary>
		private string _CURRTYPE1;
		/// <summary>
		/// 货币1
		/// </summary>
		private string _CURRSMBL1;
		/// <summary>
		/// 货币2代码
		/// </summary>
		private string _CURRTYPE2;
		/// <summary>
		/// 货币2
		/// </summary>
		private string _CURRSMBL2;
		/// <summary>
		/// 交易方向 S or B
		/// </summary>
		private string _BASEDIRECTION;
		/// <summary>
		/// 交易货币
		/// </summary>
		private string _DEALTCCY;
		/// <summary>
		/// 交易金额
		/// </summary>
		private string _DEALTAMT;
		/// <summary>
		/// 成交汇价
		/// </summary>
		private string _DEAL_RATE;
		/// <summary>
		/// 卖出货币
		/// </summary>
		private string _AMT1;
		/// <summary>
		/// 买进货币
		/// </summary>
		private string _AMT2;
		/// <summary>
		/// 折美元
		/// </summary>
		private string _USD_AMT;
		/// <summary>
		/// 折人民币
		/// </summary>
		private string _CNY_AMT;
		/// <summary>
		/// 交易员
		/// </summary>
		private string _DEAL_USER;
		/// <summary>
		/// 成交时间
		/// </summary>
		private string _DEAL_DATE;
		/// <summary>
		/// 交易日期
		/// </summary>
		private string _DEAL_LOCAL_DATE;
		/// <summary>
		/// 滚动日
		/// </summary>
		private string _DEAL_WORK_DATE;
		/// <summary>
		/// 账户1
		/// </summary>
		private string _ACCNO1;
        /// <summary>
        /// 开户行1
        /// </summary>
        private string _OPENBANK1;
		/// <summary>
		/// 账户2
		/// </summary>
		private string _ACCNO2;
        /// <summary>
        /// 开户行2
        /// </summary>
        private string _OPENBANK2;
		/// <summary>
		/// 交易对手方交易员
		/// </summary>
		private string _DEAL_USER_CP;
		/// <summary>
		/// 期限
		/// </summary>
		private string _TENOR;
		/// <summary>
		/// 分段信息
		/// </summary>
		private string _CURRPAIR_SPLIT1;
		/// <summary>
		/// 分段信息
		/// </summary>
		private string _CURRPAIR_SPLIT2;
		/// <summary>
		/// 分段信息
		/// </summary>
		private string _RATE_SPLIT1;
		/// <summary>
		/// 分段信息
		/// </summary>
		private string _RATE_SPLIT2;
		/// <summary>
		/// 客户号
		/// </summary>
		private string _CINO;
		/// <summary>
		/// 客户名
		/// </summary>
		private string _CUSNAME;
		/// <summary>
		/// 交易平台状态
		/// </summary>
		private string _STATUS;
		/// <summary>
		/// 发单时间
		/// </summary>
		private string _ORDERTIME;
		/// <summary>
		/// 业务类型
		/// </summary>
		private string _BUSITYPE;
		/// <summary>
		/// 第二期产品名称
		/// </summary>
		private string _PRODUCTTYPE2;
		/// <summary>
		/// 第二起息日
		/// </summary>
		private string _VALUE_DATE2;
		/// <summary>
		/// 第二方向
		/// </summary>
		private string _BASEDIRECTION2;
		/// <summary>
		/// 第二币种成交汇率
		/// </summary>
		private string _DEAL_RATE2;
		/// <summary>
		/// 第二币种买入货币
		/// </summary>
		private string _AMT21;
		/// <summary>
		/// 第二币种卖出货币
		/// </summary>
		private string _AMT22;
		/// <summary>
		/// 第二期限
		/// </summary>
		private string _TENOR2;
		/// <summary>
		/// 第二货币对1
		/// </summary>
		private string _CURRPAIRSPLIT21;
		/// <summary>
		/// 第二货币对2
		/// </summary>
		private string _CURRPAIRSPLIT22;
		/// <summary>
		/// 第二币种汇率1
		/// </summary>
		private string _RATESPLIT21;
		/// <summary>
		/// 第二币种汇率2
		/// </summary>
		private string _RATESPLIT22;

		/// <summary>
		/// 请求流水号
		/// </summary>
		public string REQID
		{
			get { return _REQID; }
			set { _REQID = value; }
		}
		/// <summary>
		/// 响应时间
		/// </summary>
		public string TS
		{
			get { return _TS; }
			set { _TS = value; }
		}

		/// <summary>
		/// ERRCODE is the only property here without a doc comment.
		/// </summary>
		public string ERRCODE
		{
			get { return _ERRCODE; }
			set { _ERRCODE = value; }
		}
		/// <summary>
		/// 响应信息
		/// </summary>
		public string ERRMSG
		{
			get { return _ERRMSG; }
			set { _ERRMSG = value; }
		}
		/// <summary>
		/// 金市平台交易编号
		/// </summary>
		public string FMTSTRADE_ID
		{
			get { return _FMTSTRADE_ID; }
			set { _FMTSTRADE_ID = value; }
		}
		/// <summary>
		/// 柜面交易编号
		/// </summary>
		public string TRADE_ID
		{
			get { return _TRADE_ID; }
			set { _TRADE_ID = value; }
		}

		public string BUSI_ID
		{
			get { return _BUSI_ID; }
			set { _BUSI_ID = value; }
		}

		public string TAKE_ID
		{
			get { return _TAKE_ID; }
			set { _TAKE_ID = value; }
		}
		/// <summary>
		/// 市场
		/// </summary>
		public string MARKET
		{
			get { return _MARKET; }
			set { _MARKET = value; }
		}
		/// <summary>
		/// 产品
		/// </summary>
		public string PRODUCT_ID
		{
			get { return _PRODUCT_ID; }
			set { _PRODUCT_ID = value; }
		}
		/// <summary>
		/// 交易模式
		/// </summary>
		public string TRD_MODE
		{
			get { return _TRD_MODE; }
			set { _TRD_MODE = value; }
		}
		/// <summary>
		/// 发起方机构号
		/// </summary>
		public string BRANCH_ID
		{
			get { return _BRANCH_ID; }
			set { _BRANCH_ID = value; }
		}
		/// <summary>
		/// 交易对手方机构号
		/// </summary>
		public string BRANCH_CP
		{
			get { return _BRANCH_CP; }
			set { _BRANCH_CP = value; }
		}
		/// <summary>
		/// 起息日
		/// </summary>
		public string VALUE_DATE
		{
			get { return _VALUE_DATE; }
			set { _VALUE_DATE = value; }
		}
		/// <summary>
		/// 交易货币对
		/// </summary>
		public string CURRPAIR
		{
			get { return _CURRPAIR; }
			set { _CURRPAIR = value; }
		}
		/// <summary>
		/// 货币1代码
		/// </summary>
		public string CURRTYPE1
		{
			get { return _CURRTYPE1; }
			set { _CURRTYPE1 = value; }
		}
		/// <summary>
		/// 货币1
		/// </summary>
		public string CURRSMBL1
		{
			get { return _CURRSMBL1; }
			set { _CURRSMBL1 = value; }
		}
		/// <summary>
		/// 货币2代码
		/// </summary>
		public string CURRTYPE2
		{
			get { return _CURRTYPE2; }
			set { _CURRTYPE2 = value; }
		}
		/// <summary>
		/// 货币2
		/// </summary>
		public string CURRSMBL2
		{
			get { return _CURRSMBL2; }
			set { _CURRSMBL2 = value; }
		}
		/// <summary>
		/// 交易方向
		/// </summary>
		public string BASEDIRECTION
		{
			get { return _BASEDIRECTION; }
			set { _BASEDIRECTION = value; }
		}
		/// <summary>
		/// 交易货币
		/// </summary>
		public string DEALTCCY
		{
			get { return _DEALTCCY; }
			set { _DEALTCCY = value; }
		}
		/// <summary>
		/// 交易金额
		/// </summary>
		public string DEALTAMT
		{
			get { return _DEALTAMT; }
			set { _DEALTAMT = value; }
		}
		/// <summary>
		/// 成交汇价
		/// </summary>
		public string DEAL_RATE
		{
			get { return _DEAL_RATE; }
			set { _DEAL_RATE = value; }
		}
		/// <summary>
		/// 卖出货币
		/// </summary>
		public string AMT1
		{
			get { return _AMT1; }
			set { _AMT1 = value; }
		}
		/// <summary>
		/// 买进货币
		/// </summary>
		public string AMT2
		{
			get { return _AMT2; }
			set { _AMT2 = value; }
		}
		/// <summary>
		/// 折美元
		/// </summary>
		public string USD_AMT
		{
			get { return _USD_AMT; }
			set { _USD_AMT = value; }
		}
		/// <summary>
		/// 折人民币
		/// </summary>
		public string CNY_AMT
		{
			get { return _CNY_AMT; }
			set { _CNY_AMT = value; }
		}
		/// <summary>
		/// 交易员
		/// </summary>
		public string DEAL_USER
		{
			get { return _DEAL_USER; }
			set { _DEAL_USER = value; }
		}
		/// <summary>
		/// 成交时间
		/// </summary>
		public string DEAL_DATE
		{
			get { return _DEAL_DATE; }
			set { _DEAL_DATE = value; }
		}
		/// <summary>
		/// 交易日期
		/// </summary>
		public string DEAL_LOCAL_DATE
		{
			get { return _DEAL_LOCAL_DATE; }
			set { _DEAL_LOCAL_DATE = value; }
		}
		/// <summary>
		/// 滚动日
		/// </summary>
		public string DEAL_WORK_DATE
		{
			get { return _DEAL_WORK_DATE; }
			set { _DEAL_WORK_DATE = value; }
		}
		/// <summary>
		/// 账户1
		/// </summary>
		public string ACCNO1
		{
			get { return _ACCNO1; }
			set { _ACCNO1 = value; }
		}
        /// <summary>
	    /// 开户行1
	    /// </summary>
	    public string OPENBANK1
	    {
	        get { return _OPENBANK1; }
	        set { _OPENBANK1 = value; }
	    }
		/// <summary>
		/// 账户2
		/// </summary>
		public string ACCNO2
		{
			get { return _ACCNO2; }
			set { _ACCNO2 = value; }
		}
        /// <summary>
	    /// 开户行2
	    /// </summary>
	    public string OPENBANK2
	    {
	        get { return _OPENBANK2; }
	        set { _OPENBANK2 = value; }
	    }
		/// <summary>
		/// 交易对手方交易员
		/// </summary>
		public string DEAL_USER_CP
		{
			get { return _DEAL_USER_CP; }
			set { _DEAL_USER_CP = value; }
		}
		/// <summary>
		/// 期限
		/// </summary>
		public string TENOR
		{
			get { return _TENOR; }
			set { _TENOR = value; }
		}
		/// <summary>
		/// 分段信息
		/// </summary>
		public string CURRPAIR_SPLIT1
		{
			get { return _CURRPAIR_SPLIT1; }
			set { _CURRPAIR_SPLIT1 = value; }
		}
		/// <summary>
		/// 分段信息
		/// </summary>
		public string CURRPAIR_SPLIT2
		{
			get { return _CURRPAIR_SPLIT2; }
			set { _CURRPAIR_SPLIT2 = value; }
		}
		/// <summary>
		/// 分段信息
		/// </summary>
		public string RATE_SPLIT1
		{
			get { return _RATE_SPLIT1; }
			set { _RATE_SPLIT1 = value; }
		}
		/// <summary>
		/// 分段信息
		/// </summary>
		public string RATE_SPLIT2
		{
			get { return _RATE_SPLIT2; }
			set { _RATE_SPLIT2 = value; }
		}
		/// <summary>
		/// 客户号
		/// </summary>
		public string CINO
		{
			get { return _CINO; }
			set { _CINO = value; }
		}
		/// <summary>
		/// 客户名
		/// </summary>
		public string CUSNAME
		{
			get { return _CUSNAME; }
			set { _CUSNAME = value; }
		}
		/// <summary>
		/// 交易平台状态
		/// </summary>
		public string STATUS
		{
			get { return _STATUS; }
			set { _STATUS = value; }
		}
		/// <summary>
		/// 发单时间
		/// </summary>
		public string ORDERTIME
		{
			get { return _ORDERTIME; }
			set { _ORDERTIME = value; }
		}
		/// <summary>
		/// 业务类型
		/// </summary>
		public string BUSITYPE
		{
			get { return _BUSITYPE; }
			set { _BUSITYPE = value; }
		}
		/// <summary>
		/// 第二期产品名称
		/// </summary>
		public string PRODUCTTYPE2
		{
			get { return _PRODUCTTYPE2; }
			set { _PRODUCTTYPE2 = value; }
		}
		/// <summary>
		/// 第二起息日
		/// </summary>
		public string VALUE_DATE2
		{
			get { return _VALUE_DATE2; }
			set { _VALUE_DATE2 = value; }
		}
		/// <summary>
		/// 第二方向
		/// </summary>
		public string BASEDIRECTION2
		{
			get { return _BASEDIRECTION2; }
			set { _BASEDIRECTION2 = value; }
		}
		/// <summary>
		/// 第二币种成交汇率
		/// </summary>
		public string DEAL_RATE2
		{
			get { return _DEAL_RATE2; }
			set { _DEAL_RATE2 = value; }
		}
		/// <summary>
		/// 第二币种买入货币
		/// </summary>
		public string AMT21
		{
			get { return _AMT21; }
			set { _AMT21 = value; }
		}
		/// <summary>
		/// 第二币种卖出货币
		/// </summary>
		public string AMT22
		{
			get { return _AMT22; }
			set { _AMT22 = value; }
		}
		/// <summary>
		/// 第二期限
		/// </summary>
		public string TENOR2
		{
			get { return _TENOR2; }
			set { _TENOR2 = value; }
		}
		/// <summary>
		/// 第二货币对1
		/// </summary>
		public string CURRPAIRSPLIT21
		{
			get { return _CURRPAIRSPLIT21; }
			set { _CURRPAIRSPLIT21 = value; }
		}
		/// <summary>
		/// 第二货币对2
		/// </summary>
		public string CURRPAIRSPLIT22
		{
			get { return _CURRPAIRSPLIT22; }
			set { _CURRPAIRSPLIT22 = value; }
		}
		/// <summary>
		/// 第二币种汇率1
		/// </summary>
		public string RATESPLIT21
		{
			get { return _RATESPLIT21; }
			set { _RATESPLIT21 = value; }
		}
		/// <summary>
		/// 第二币种汇率2
		/// </summary>
		public string RATESPLIT22
		{
			get { return _RATESPLIT22; }
			set { _RATESPLIT22 = value; }
		}
	}
}
