/*
 * Carries a market-quote query reply: an overall success flag with its reason, a separate quote
 * success flag, a batch type and the list of returned quotes. Its properties use mixed-case names,
 * unlike the upper-case names of the inquiry messages, which matters if the names are used as
 * element names during XML serialization.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>	
	/// 	行情应答：查询行情
	/// </summary>
    [Serializable]
    public class FMTS_30003
    {
        /// <summary>
        /// Both success flags are strings rather than booleans, so callers must compare them
        /// against whatever text values the sender uses.
        /// </summary>
        private string issuccess;
        private string reason;
        private string quotesuccess;
        private string batchtype;
        /// <summary>
        /// Null until assigned; the setter stores the given list itself, not a copy.
        /// </summary>
        private List<Quote> quotelist;

        /// <summary>
        /// 成功标志
        /// </summary>
        public string Issuccess
        {
            set
            {
                issuccess = value;
            }
            get
            {
                return issuccess;
            }
        }

        /// <summary>
        /// 原因
        /// </summary>
        public string Reason
        {
            set
            {
                reason = value;
            }
            get
            {
                return reason;
            }
        }

		/// <summary>
		/// 报价是否成功
		/// </summary>
		public string Quotesuccess
		{
			set
			{
				quotesuccess = value;
			}
			get
			{
				return quotesuccess;
			}
		}
        
		/// <summary>
		/// 批次类型
		/// </summary>
		public string Batchtype
		{
			set
			{
				batchtype = value;
			}
			get
			{
				return batchtype;
			}
		}
        
        /// <summary>
        /// 报价数据
        /// </summary>
        public List<Quote> Quotelist
        {
            set
            {
                quotelist = value;
            }
            get
            {
                return quotelist;
            }
        }

    }
}
