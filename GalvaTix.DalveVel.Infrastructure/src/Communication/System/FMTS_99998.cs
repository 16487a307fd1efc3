/*
 * Carries one error report: an interface id, an exception type, code and description, and a record
 * time. Each member is a plain get/set over a private field with no checks. Only RECTIME is typed,
 * as a non-nullable DateTime.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_99998
    {
        /// <summary>
        /// 接口编号
        /// </summary>
        private string eXPID;
        /// <summary>
        /// The id is a free string with no format or length check.
        /// </summary>
        public string EXPID
        {
            get { return this.eXPID; }
            set { this.eXPID = value; }
        }
        /// <summary>
        /// 异常类型
        /// </summary> 
        private string eXCEPTIONTYPE;
        public string EXCEPTIONTYPE
        {
            get { return this.eXCEPTIONTYPE; }
            set { this.eXCEPTIONTYPE = value; }
        }
        /// <summary>
        /// 异常代码
        /// </summary>    
        private string eXCEPTIONCODE;
        public string EXCEPTIONCODE
        {
            get { return this.eXCEPTIONCODE; }
            set { this.eXCEPTIONCODE = value; }
        }
        /// <summary>
        /// 异常描述
        /// </summary>    
        private string eXCEPTIONDES;
        public string EXCEPTIONDES
        {
            get { return this.eXCEPTIONDES; }
            set { this.eXCEPTIONDES = value; }
        }
        /// <summary>
        /// 记录时间
        /// </summary> 
        private DateTime rECTIME;
        /// <summary>
        /// Because this member is not nullable, an unset report returns DateTime.MinValue instead
        /// of null. Readers cannot tell "never recorded" from a real time unless they treat that
        /// value specially.
        /// </summary>
        public DateTime RECTIME
        {
            get { return this.rECTIME; }
            set { this.rECTIME = value; }
        }

    }

}
