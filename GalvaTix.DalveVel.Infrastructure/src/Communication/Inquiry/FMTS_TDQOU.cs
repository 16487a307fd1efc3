/*
 * Carries the reply to the trade summary query: the message identifier and timestamp, a return
 * code and message, the matching transactions and a total count. All six properties are plain
 * get/set wrappers over private fields, so a reply is filled by assigning them in any order.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
		/// <summary>
		///机构间交易汇总查询报文：应答数据
		/// </summary>
		[Serializable]
		public class FMTS_TDQOU
		{
			private string reqid;
			private string ts;
			private string errcode;
			private string errmsg;
			/// <summary>
			/// Null until assigned; the setter keeps the caller's list instance, so later changes
			/// to that list show through TRANSACTIONS.
			/// </summary>
			private List<TRANSACTION> transactions;
			private string totalnum;

			/// <summary>
			/// 报文唯一标识
			/// </summary>
			public string REQID
			{
				set{ reqid = value;}
				get{return reqid;}
			}
			
			/// <summary>
			/// 时间戳
			/// </summary>
			public string TS
			{
				set{ ts = value;}
				get{return ts;}
			}


			/// <summary>
			/// 返回代码
			/// </summary>
			public string ERRCODE
			{
				set{ errcode = value;}
				get{return errcode;}
			}

			/// <summary>
			/// 返回信息
			/// </summary>
			public string ERRMSG
			{
				set{ errmsg = value;}
				get{return errmsg;}
			}
			
			/// <summary>
			/// 记录信息
			/// </summary>
			public List<TRANSACTION> TRANSACTIONS
			{
				set{ transactions = value;}
				get{return transactions;}
			}
			
			/// <summary>
			/// 总记录数
			/// </summary>
			public string TOTALNUM
			{
				set{ totalnum = value;}
				get{return totalnum;}
			}
		}
}
