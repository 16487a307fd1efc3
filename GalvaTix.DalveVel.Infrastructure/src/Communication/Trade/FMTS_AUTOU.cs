using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	/// <summary>
	/// 刷新金市授权-响应报文
	/// </summary>
	[Serializable]
	public class FMTS_AUTOU
	{
		/// <summary>
		/// The reply mirrors the request, echoing REQID, TRADEID and PRODID so it can be matched to
		/// its request.
		/// </summary>
		public FMTS_AUTOU_PUBLIC PUBLIC;
	}
	/// <summary>
	/// 刷新金市授权响应公用区
	/// </summary>
	public class FMTS_AUTOU_PUBLIC
	{
		/// <summary>
		/// 请求流水号
		/// </summary>
		private string _REQID;
		/// <summary>
		/// 交易唯一编号
		/// </summary>
		private string _TRADEID;
		/// <summary>
		/// 应答时间
		/// </summary>
		private string _TS;
		/// <summary>
		/// 响应码
		/// </summary>
		private string _ERRCODE;
		/// <summary>
		/// 响应信息
		/// </summary>
		private string _ERRMSG;
		/// <summary>
		/// 产品代号
		/// </summary>
		private string _PRODID;

		public string REQID
		{
			get { return _REQID; }
			set { _REQID = value; }
		}

		public string TRADEID
		{
			get { return _TRADEID; }
			set { _TRADEID = value; }
		}

		public string TS
		{
			get { return _TS; }
			set { _TS = value; }
		}

		/// <summary>
		/// ERRCODE decides success or failure; the echoed identifiers alone say nothing about the
		/// outcome.
		/// </summary>
		public string ERRCODE
		{
			get { return _ERRCODE; }
			set { _ERRCODE = value; }
		}

		public string ERRMSG
		{
			get { return _ERRMSG; }
			set { _ERRMSG = value; }
		}

		public string PRODID
		{
			get { return _PRODID; }
			set { _PRODID = value; }
		}
	}
}
