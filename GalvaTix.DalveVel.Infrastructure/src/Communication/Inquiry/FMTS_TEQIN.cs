using GalvaTix.DalveVel.Infrastructure.Communication;
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
	/// <summary>
	/// 机构间交易查询交易
	/// </summary>
	[Serializable]
	public class FMTS_TEQIN : PagedQueryRequest
	{
	}
}
