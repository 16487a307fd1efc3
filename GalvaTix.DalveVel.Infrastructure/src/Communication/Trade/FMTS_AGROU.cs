/*
 * Serializable response envelope that wraps one flat record of eight string values under a PUBLIC
 * field; the envelope never creates that record, so PUBLIC is null until a caller assigns it.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	/// <summary>
	/// 代客交易应答接口
	/// </summary>
	[Serializable]
	public class FMTS_AGROU
	{
		/// <summary>
		/// A public field rather than a property, so serializers and callers read and write it
		/// directly.
		/// </summary>
		public FMTS_AGROU_PUBLIC PUBLIC;
    }
	/// <summary>
	/// 交易应答-响应信息
	/// </summary>
	public class FMTS_AGROU_PUBLIC
	{
		private string _REQID;
		private string _TRADEID;
		private string _FLAG;
		private string _FLAGMSG;
		private string _TS;
		private string _ERRCODE;
		private string _ERRMSG;
		/// <summary>
		/// STATUS, like every value here, is plain text with no parsing, so callers compare it as a
		/// string.
		/// </summary>
		private string _STATUS;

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

		public string FLAG
		{
			get { return _FLAG; }
			set { _FLAG = value; }
		}

		public string FLAGMSG
		{
			get { return _FLAGMSG; }
			set { _FLAGMSG = value; }
		}

		public string TS
		{
			get { return _TS; }
			set { _TS = value; }
		}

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

		public string STATUS
		{
			get { return _STATUS; }
			set { _STATUS = value; }
		}
	}
}
