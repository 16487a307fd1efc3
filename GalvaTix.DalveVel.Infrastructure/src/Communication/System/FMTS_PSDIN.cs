/*
 * Serializable two-part request made of a PUBLIC header and a PRIVATE body, both null until set.
 */
using System;
using System.Xml.Serialization;
namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 修改密码请求
    /// </summary>
    [Serializable]
    public class FMTS_PSDIN
    {
        public FMTS_PSDIN_PUBLIC PUBLIC;

        public FMTS_PSDIN_PRIVATE PRIVATE;
    }

    /// <summary>
    /// FMTS_PSDIN公共数据
    /// </summary>
   public class FMTS_PSDIN_PUBLIC
    {
        public string REQID;
        /// <summary>
        /// USERID also appears in PRIVATE; the two are separate fields and can hold different
        /// values.
        /// </summary>
        public string USERID;
        public string REQTIME;
    }

    /// <summary>
    /// FMTS_PSDIN私密数据
    /// </summary>
   public class FMTS_PSDIN_PRIVATE
    {
        public string USERID;
        public string NEWPASSWORD;
        public string OLDPASSWORD;
    }
}
