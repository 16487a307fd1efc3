/*
 * Models the trade statistics query request as two halves: a PUBLIC part of type FMTS_COMMONIN,
 * and a PRIVATE part holding the product ID, trade number and action type. Both halves start as
 * null and must each be assigned before the message is complete, because neither property creates
 * a default.
 */
using GalvaTix.DalveVel.Infrastructure.Communication;
using System;
using System.Xml.Serialization;


namespace GalvaTix.DalveVel.Infrastructure.Communication.Inquiry
{
		/// <summary>
		/// 机构间交易统计查询：请求数据

		/// </summary>
		[Serializable]
		
		public class FMTS_TIQIN{
			
			private FMTS_COMMONIN pUBLIC;
			private FMTS_TIQIN_PRIVATE pRIVATE;

			/// <summary>
			/// 公共部分
			/// </summary>
				public FMTS_COMMONIN PUBLIC
			{
				set{ pUBLIC = value;}
				get{return pUBLIC;}
			}
			
			/// <summary>
			/// 私有部分
			/// </summary>
				public FMTS_TIQIN_PRIVATE PRIVATE
			{
				set{ pRIVATE = value;}
				get{return pRIVATE;}
			}
		}
		/// <summary>
	    /// 私有部分
	    /// </summary>
	    public class FMTS_TIQIN_PRIVATE
	    {
	        /// <summary>
	        /// Unlike the other request private parts here, this one does not extend
	        /// PagedQueryRequestPrivate, so it carries only these three strings.
	        /// </summary>
	        private string productid;
	        private string tradeid;
	        private string acttype;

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
	    }
}
