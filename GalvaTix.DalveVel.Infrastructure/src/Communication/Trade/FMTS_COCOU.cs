/*
 * Wraps an order-cancel response as a PUBLIC header and a PRIVATE body. Both are exposed through
 * get/set properties whose XmlElement attributes give the serialized child elements the names
 * PUBLIC and PRIVATE instead of the property names.
 */
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 订单取消响应
    /// </summary>
    [global::System.Serializable()]
    public class FMTS_COCOU
    {
        #region Member
       #region COCOU_PUBLIC
         /// <summary>
        ///COCOU_PUBLIC
        /// </summary>
        private FMTS_COCOU_PUBLIC COCOU_PUBLICValue;
        
         /// <summary>
        ///COCOU_PUBLIC
        /// </summary>
          [XmlElement("PUBLIC")]
        public FMTS_COCOU_PUBLIC COCOU_PUBLIC
        {
            get
            {
                return COCOU_PUBLICValue;
            }
            set
            {
                COCOU_PUBLICValue = value;
            }
        }
        #endregion

        #region COCOU_PRIVATE

        /// <summary>
        ///COCOU_PRIVATE
        /// </summary>
        private FMTS_COCOU_PRIVATE COCOU_PRIVATEValue;

        /// <summary>
        ///COCOU_PRIVATE
        /// </summary>
        [XmlElement("PRIVATE")]
        public FMTS_COCOU_PRIVATE COCOU_PRIVATE
        {
            // FMTS_COCOU_PRIVATE has no members, so a non-null body serializes as an empty PRIVATE
            // element and a null body is omitted entirely.
            get
            {
                return COCOU_PRIVATEValue;
            }
            set
            {
                COCOU_PRIVATEValue = value;
            }
        }
        #endregion
        #endregion
    }
}
