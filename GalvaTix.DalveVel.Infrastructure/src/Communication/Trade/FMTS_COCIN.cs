/*
 * Wraps an order-cancel request as a PUBLIC header object and a PRIVATE body object, each kept in
 * a private backing field behind a get/set property. The XmlElement attributes make XmlSerializer
 * name the two child elements PUBLIC and PRIVATE rather than COCIN_PUBLIC and COCIN_PRIVATE.
 */
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// 订单取消请求
    /// </summary>
    [global::System.Serializable()]
    public class FMTS_COCIN
    {
        #region Member
       #region COCIN_PUBLIC
         /// <summary>
        ///COCIN_PUBLIC
        /// </summary>
        private FMTS_COCIN_PUBLIC COCIN_PUBLICValue;
        
         /// <summary>
        ///COCIN_PUBLIC
        /// </summary>
          [XmlElement("PUBLIC")]
        public FMTS_COCIN_PUBLIC COCIN_PUBLIC
        {
            get
            {
                return COCIN_PUBLICValue;
            }
            set
            {
                COCIN_PUBLICValue = value;
            }
        }
        #endregion

        #region COCIN_PRIVATE

        /// <summary>
        ///COCIN_PRIVATE
        /// </summary>
        private FMTS_COCIN_PRIVATE COCIN_PRIVATEValue;

        /// <summary>
        ///COCIN_PRIVATE
        /// </summary>
        [XmlElement("PRIVATE")]
        public FMTS_COCIN_PRIVATE COCIN_PRIVATE
        {
            // Either part may be null. A null part is left out of the XmlSerializer output rather
            // than written as an empty element.
            get
            {
                return COCIN_PRIVATEValue;
            }
            set
            {
                COCIN_PRIVATEValue = value;
            }
        }
        #endregion
        #endregion
    }
}
