/*
 * Flat serializable record of seven string fields, from REQID to FLAG, each behind a plain get/set
 * property with no parsing or validation; every value stays null until set.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	[Serializable]
	public class FMTS_90011
	{
		private string _REQID;
		/// <summary>
		/// TS is kept as text, not a DateTime, so callers parse it themselves.
		/// </summary>
		private string _TS;
		/// <summary>
		/// ERRCODE and ERRMSG are only stored; nothing here checks one against the other.
		/// </summary>
		private string _ERRCODE;
		private string _ERRMSG;
		private string _TRADEID;
		private string _PROD;
		private string _FLAG;

		public string REQID
		{
			get { return _REQID; }
			set { _REQID = value; }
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

		public string TRADEID
		{
			get { return _TRADEID; }
			set { _TRADEID = value; }
		}

		public string PROD
		{
			get { return _PROD; }
			set { _PROD = value; }
		}

		public string FLAG
		{
			get { return _FLAG; }
			set { _FLAG = value; }
		}
	}
}
