/*
 * Serializable message holding two entity parts, a public one and a private one, behind plain
 * get/set properties; neither part is created here, so both start null.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	[Serializable]
	public class FMTS_10051
	{
		private GalvaTix.DalveVel.Infrastructure.Entity.Trade.FMTS_10051_PUBLIC _FMTS_10051_PUBLIC;
		private GalvaTix.DalveVel.Infrastructure.Entity.Trade.FMTS_10051_PRIVATE _FMTS_10051_PRIVATE;

		public Infrastructure.Entity.Trade.FMTS_10051_PUBLIC PUBLIC
		{
			get { return _FMTS_10051_PUBLIC; }
			set { _FMTS_10051_PUBLIC = value; }
		}

		public Infrastructure.Entity.Trade.FMTS_10051_PRIVATE PRIVATE
		{
			get { return _FMTS_10051_PRIVATE; }
			set { _FMTS_10051_PRIVATE = value; }
		}
	}
}
