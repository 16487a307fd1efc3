/*
 * Same two-part layout as FMTS_AGLIN, using the same login part types. The parts are mapped to
 * PRIVATE and PUBLIC XML elements through XmlElement attributes.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_AGLOU
    {
        /// <summary>
        /// Both parts start null. Nothing here creates them, so a caller must assign each part
        /// before serializing if it should appear.
        /// </summary>
        private Communication.System.FMTS_PRIVATE_LOGIN privateLogin;
        private Communication.System.FMTS_PUBLIC_LOGIN publicLogin;

        /// <summary>
        /// 私有报文
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("PRIVATE")]
        public FMTS_PRIVATE_LOGIN _PRIVATE_LOGIN
        {
            get { return this.privateLogin; }
            set { this.privateLogin = value; }
        }
        /// <summary>
        /// 公共报文
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("PUBLIC")]
        public FMTS_PUBLIC_LOGIN _PUBLIC_LOGIN
        {
            get { return this.publicLogin; }
            set { this.publicLogin = value; }
        }
    }
}
