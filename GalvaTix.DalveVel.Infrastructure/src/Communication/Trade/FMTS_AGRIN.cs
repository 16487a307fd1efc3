using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	/// <summary>
	/// 代客交易请求接口
	/// </summary>
	[Serializable]
	public class FMTS_AGRIN
	{
		/// <summary>
		/// Public fields rather than properties, so serializers that read fields and ones that read
		/// properties both see these sections.
		/// </summary>
		public FMTS_AGRIN_PUBLIC PUBLIC;
		public FMTS_AGRIN_PRIVATE PRIVATE;
	}

	/// <summary>
	/// 共有区
	/// </summary>
	public class FMTS_AGRIN_PUBLIC
	{
		/// <summary>
		/// 请求流水号
		/// </summary>
		private string _REQID;
		/// <summary>
		/// 请求柜员号
		/// </summary>
		private string _QURUSER;
		/// <summary>
		/// 请求柜员所属机构
		/// </summary>
		private string _QURUSERBRANCH;
		/// <summary>
		/// 请求时间
		/// </summary>
		private DateTime _REQTIME;

		public string REQID
		{
			get { return _REQID; }
			set { _REQID = value; }
		}

		public string QURUSER
		{
			get { return _QURUSER; }
			set { _QURUSER = value; }
		}

		public string QURUSERBRANCH
		{
			get { return _QURUSERBRANCH; }
			set { _QURUSERBRANCH = value; }
		}

		/// <summary>
		/// Unlike the other requests, REQTIME here is a DateTime; its default is DateTime.MinValue
		/// when it is never set, not null.
		/// </summary>
		public DateTime REQTIME
		{
			get { return _REQTIME; }
			set { _REQTIME = value; }
		}
	}

	/// <summary>
	/// 私有区
	/// </summary>
	public class FMTS_AGRIN_PRIVATE
	{
		/// <summary>
		/// 交易唯一编号
		/// </summary>
		private string _TRADEID;
		/// <summary>
		/// 同意拒绝标志
		/// </summary>
		private string _AGREE;
		/// <summary>
		/// 备注
		/// </summary>
		private string _MEMO;

		public string TRADEID
		{
			get { return _TRADEID; }
			set { _TRADEID = value; }
		}

		/// <summary>
		/// AGREE is text, not a bool; the accepted flag values are fixed by the platform.
		/// </summary>
		public string AGREE
		{
			get { return _AGREE; }
			set { _AGREE = value; }
		}

		public string MEMO
		{
			get { return _MEMO; }
			set { _MEMO = value; }
		}
	}
}
