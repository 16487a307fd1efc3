/*
 * Carries the reply to the inter-institution trade query with the same six members as the summary
 * reply: identifier, timestamp, return code and message, the transaction list and the total count.
 * The two types are separate and not related by inheritance, so a change to one does not carry
 * over to the other.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
		/// <summary>
		///机构间交易查询：应答数据
		/// </summary>
		[Serializable]
		public class FMTS_TEQOU
		{
			private string reqid;
			private string ts;
			private string errcode;
			private string errmsg;
			private List<TRANSACTION> transactions;
			/// <summary>
			/// The total count is held as a string, so any caller that compares it with
			/// TRANSACTIONS.Count or does paging arithmetic must parse it first.
			/// </summary>
			private string totalnum;

			
			/// <summary>
			/// 报文唯一标识
			/// </summary>
			public string REQID
			{
				set
				{
					reqid = value;
				}
				get
				{
					return reqid;
				}
			}
			
			/// <summary>
			/// 时间戳
			/// </summary>
			public string TS
			{
				set
				{
					ts = value;
				}
				get
				{
					return ts;
				}
			}
			
			/// <summary>
			/// 返回代码
			/// </summary>
			public string ERRCODE
			{
				set
				{
					errcode = value;
				}
				get
				{
					return errcode;
				}
			}
			
			/// <summary>
			/// 返回信息
			/// </summary>
			public string ERRMSG
			{
				set
				{
					errmsg = value;
				}
				get
				{
					return errmsg;
				}
			}
			
			/// <summary>
			/// 机构间交易信息
			/// </summary>
			public List<TRANSACTION> TRANSACTIONS
			{
				set
				{
					transactions = value;
				}
				get
				{
					return transactions;
				}
			}
			
			/// <summary>
			/// 总记录数
			/// </summary>
			public string TOTALNUM
			{
				set
				{
					totalnum = value;
				}
				get
				{
					return totalnum;
				}
			}
		}
}
