/*
 * Wraps an order-status message as a PUBLIC header and a PRIVATE body behind get/set properties.
 * The XmlElement attributes give the serialized children the names PUBLIC and PRIVATE instead of
 * the property names. Either part left null is omitted by XmlSerializer.
 */
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 订单状态响应消息交易系统FMTS→FMTS
    /// </summary>
    [global::System.Serializable()]
    public class FMTS_COROU
    {
        #region Member
       #region COROU_PUBLIC
         /// <summary>
        ///COROU_PUBLIC
        /// </summary>
        private FMTS_COROU_PUBLIC COROU_PUBLICValue;
        
         /// <summary>
        ///COROU_PUBLIC
        /// </summary>
          [XmlElement("PUBLIC")]
        public FMTS_COROU_PUBLIC COROU_PUBLIC
        {
            get
            {
                return COROU_PUBLICValue;
            }
            set
            {
                COROU_PUBLICValue = value;
            }
        }
        #endregion
        #region COROU_PRIVATE
         /// <summary>
        ///COROU_PRIVATE
        /// </summary>
        private FMTS_COROU_PRIVATE COROU_PRIVATEValue;
        
         /// <summary>
        ///COROU_PRIVATE
        /// </summary>
          [XmlElement("PRIVATE")]
        public FMTS_COROU_PRIVATE COROU_PRIVATE
        {
            // The setter replaces the stored reference. The assigned object is shared, not copied,
            // so later changes to it show through this wrapper.
            get
            {
                return COROU_PRIVATEValue;
            }
            set
            {
                COROU_PRIVATEValue = value;
            }
        }
        #endregion
        #endregion
    }
}
