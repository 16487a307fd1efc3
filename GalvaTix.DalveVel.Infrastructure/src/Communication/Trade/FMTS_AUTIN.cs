using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	/// <summary> 
	/// 刷新金市授权接口
	/// </summary>
	[Serializable]
	public class FMTS_AUTIN
	{
		/// <summary>
		/// The refresh request carries only a public section.
		/// </summary>
		public FMTS_AUTIN_PUBLIC PUBLIC;
	}

	/// <summary>
	/// 刷新金市授权接口 公用区
	/// </summary>
	public class FMTS_AUTIN_PUBLIC
	{
		/// <summary>
		/// 请求流水号
		/// </summary>
		private string _REQID;
		/// <summary>
		/// 产品代号
		/// </summary>
		private string _PRODID;
		/// <summary>
		/// 交易唯一编号
		/// </summary>
		private string _TRADEID;
		/// <summary>
		/// 核对柜员
		/// </summary>
		private string _AUTHUSER;
		/// <summary>
		/// 核对柜员认证密码
		/// </summary>
		private string _AUTHPASSWORD;
		/// <summary>
		/// 请求时间 yyyymmddHHMMSS
		/// </summary>
		private string _REQTIME;

		public string REQID
		{
			get { return _REQID; }
			set { _REQID = value; }
		}

		public string PRODID
		{
			get { return _PRODID; }
			set { _PRODID = value; }
		}

		public string TRADEID
		{
			get { return _TRADEID; }
			set { _TRADEID = value; }
		}

		public string AUTHUSER
		{
			get { return _AUTHUSER; }
			set { _AUTHUSER = value; }
		}

		public string AUTHPASSWORD
		{
			get { return _AUTHPASSWORD; }
			set { _AUTHPASSWORD = value; }
		}

		public string REQTIME
		{
			get { return _REQTIME; }
			set { _REQTIME = value; }
		}
	}
}
