/*
 * Carries the reply to the trade statistics query as one flat record: message identifier,
 * timestamp, and return code and message, then the product ID, trade number and action type, and
 * the trade's status, deal date and amount. Unlike the other replies here, it holds no list or
 * total count, so one object describes a single trade. Every property is a plain get/set over its
 * field.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using System;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
		/// <summary>
		///机构间交易统计查询：应答数据

		/// </summary>
		[Serializable]
		public class FMTS_TIQOU
		{
			private string reqid;
			private string ts;
			private string errcode;
			private string errmsg;
			/// <summary>
			/// These three fields have the same names as those of FMTS_TIQIN_PRIVATE, so a reply
			/// can be compared field by field with the request.
			/// </summary>
			private string productid;
			private string tradeid;
			private string acttype;
			private string status;
			private string tradedealdate;
			/// <summary>
			/// The amount is kept as a string, so parsing, decimal precision and rounding are left
			/// to whoever reads it.
			/// </summary>
			private string transactionamt;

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
			/// 产品ID
			/// </summary>
			public string PRODUCTID
			{
				set
				{
					productid = value;
				}
				get
				{
					return productid;
				}
			}

			/// <summary>
			/// 交易编号
			/// </summary>
			public string TRADEID
			{
				set
				{
					tradeid = value;
				}
				get
				{
					return tradeid;
				}
			}

			/// <summary>
			/// 交易动作
			/// </summary>
			public string ACTTYPE
			{
				set
				{
					acttype = value;
				}
				get
				{
					return acttype;
				}
			}

			/// <summary>
			/// 机构间交易状态
			/// </summary>
			public string STATUS
			{
				set
				{
					status = value;
				}
				get
				{
					return status;
				}
			}

			/// <summary>
			/// 成交日期
			/// </summary>
			public string TRADEDEALDATE
			{
				set
				{
					tradedealdate = value;
				}
				get
				{
					return tradedealdate;
				}
			}

            /// <summary>
            /// 交易金额
            /// </summary>
            public string TRANSACTIONAMT
			{
				set
				{
					transactionamt = value;
				}
				get
				{
					return transactionamt;
				}
			}
		}
}
