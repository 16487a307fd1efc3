using System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	/// <summary>
	/// 代客交易申请接口
	/// </summary>
	[Serializable]
	public class FMTS_CAGIN
	{
		/// <summary>
		/// This request carries public and private sections; the private type comes from the
		/// Entity.Trade namespace imported above.
		/// </summary>
		public FMTS_CAGIN_PUBLIC PUBLIC;
		public FMTS_CAGIN_PRIVATE PRIVATE;
	}

	/// <summary>
	/// 代客交易申请接口-公开区
	/// </summary>
	public class FMTS_CAGIN_PUBLIC
	{
		/// <summary>
		/// 请求流水号
		/// </summary>
		public string REQID;
		/// <summary>
		/// 交易柜员号
		/// </summary>
		public string QURUSER;
		/// <summary>
		/// 交易柜员机构
		/// </summary>
		public string QURUSERBRANCH;
		/// <summary>
		/// 请求时间
		/// </summary>
		public string REQTIME;
	}
}
