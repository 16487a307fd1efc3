/*
 * Wraps the FX order response as a PUBLIC header and a PRIVATE body, with XmlElement giving both
 * their serialized names. The header property is named COQIN_PUBLIC but holds an
 * FMTS_COQOU_PUBLIC, and because of the attribute its element is still written as PUBLIC.
 */
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// FX交易报单请求FMTS→交易系统FMTS响应
    /// </summary>
    [global::System.Serializable()]
    public class FMTS_COQOU
    {
        #region Member
       #region COQIN_PUBLIC
        /// <summary>
        ///COQIN_PUBLIC
        /// </summary>
        private FMTS_COQOU_PUBLIC COQIN_PUBLICValue;
        
         /// <summary>
        ///COQIN_PUBLIC
        /// </summary>
          [XmlElement("PUBLIC")]
        public FMTS_COQOU_PUBLIC COQIN_PUBLIC
        {
            get
            {
                return COQIN_PUBLICValue;
            }
            set
            {
                COQIN_PUBLICValue = value;
            }
        }
        #endregion
        #region COQOU_PRIVATE
         /// <summary>
        ///COQOU_PRIVATE
        /// </summary>
        private FMTS_COQOU_PRIVATE COQOU_PRIVATEValue;
        
         /// <summary>
        ///COQOU_PRIVATE
        /// </summary>
          [XmlElement("PRIVATE")]
        public FMTS_COQOU_PRIVATE COQOU_PRIVATE
        {
            // FMTS_COQOU_PRIVATE has no members, so a set body serializes as an empty PRIVATE
            // element and a null body is omitted.
            get
            {
                return COQOU_PRIVATEValue;
            }
            set
            {
                COQOU_PRIVATEValue = value;
            }
        }
        #endregion
        #endregion
    }
}
