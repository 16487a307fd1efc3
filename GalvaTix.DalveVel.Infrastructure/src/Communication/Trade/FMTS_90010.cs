/*
 * Serializable message like its neighbours, but its PUBLIC property carries an
 * Inquiry.FMTS_COMMONIN rather than a type named after this message; both parts start null.
 */
using System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
	[Serializable]
	public class FMTS_90010
	{
		private Inquiry.FMTS_COMMONIN _FMTS_COMMONIN;
		private FMTS_90010_PRIVATE _FMTS_90010_PRIVATE;

		public Inquiry.FMTS_COMMONIN PUBLIC
		{
			get { return _FMTS_COMMONIN; }
			set { _FMTS_COMMONIN = value; }
		}

		public FMTS_90010_PRIVATE PRIVATE
		{
			get { return _FMTS_90010_PRIVATE; }
			set { _FMTS_90010_PRIVATE = value; }
		}
	}
}
