/*
 * Same two-part layout as FMTS_AGLIN, pairing the login private and public parts. XmlElement
 * attributes map those parts to elements named PRIVATE and PUBLIC.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_ALNOU
    {
        /// <summary>
        /// Both parts start null. An unassigned part reads back as null and is skipped by
        /// XmlSerializer's default handling.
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
