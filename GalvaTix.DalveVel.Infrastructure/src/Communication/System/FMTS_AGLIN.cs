/*
 * Wraps a login message in a private part and a public part. The XmlElement attributes make
 * XmlSerializer read and write them as PRIVATE and PUBLIC elements rather than under the property
 * names.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_AGLIN
    {
        /// <summary>
        /// Both parts start null. By default, XmlSerializer leaves a null part out of the output
        /// instead of writing an empty element.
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
