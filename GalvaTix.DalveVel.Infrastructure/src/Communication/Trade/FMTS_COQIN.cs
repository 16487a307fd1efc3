/*
 * Wraps the FX order request as a PUBLIC header and a PRIVATE body behind get/set properties. The
 * XmlElement attributes make XmlSerializer write them as PUBLIC and PRIVATE elements, the same
 * names the other wrappers in this namespace use.
 */
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    /// <summary>
    /// FX交易报单请求FMTS→交易系统FMTS请求
    /// </summary>
    [global::System.Serializable()]
    public class FMTS_COQIN
    {
        #region Member
       #region COQIN_PUBLIC
         /// <summary>
        ///COQIN_PUBLIC
        /// </summary>
        private FMTS_COQIN_PUBLIC COQIN_PUBLICValue;
        
         /// <summary>
        ///COQIN_PUBLIC
        /// </summary>
          [XmlElement("PUBLIC")]
        public FMTS_COQIN_PUBLIC COQIN_PUBLIC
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
        #region COQIN_PRIVATE
         /// <summary>
        ///COQIN_PRIVATE
        /// </summary>
        private FMTS_COQIN_PRIVATE COQIN_PRIVATEValue;
        
         /// <summary>
        ///COQIN_PRIVATE
        /// </summary>
          [XmlElement("PRIVATE")]
        public FMTS_COQIN_PRIVATE COQIN_PRIVATE
        {
            // The body holds two lists of entity objects, so the serialized size grows with the
            // number of quote updates and original orders attached.
            get
            {
                return COQIN_PRIVATEValue;
            }
            set
            {
                COQIN_PRIVATEValue = value;
            }
        }
        #endregion
        #endregion
    }
}
