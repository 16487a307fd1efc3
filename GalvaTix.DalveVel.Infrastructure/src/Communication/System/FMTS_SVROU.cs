/*
 * Holds a TS string, an error code, an error message and a collection of SERVER entries, whose
 * type comes from the imported Quote namespace. Only the three strings go through properties.
 */
using System;
using System.Collections.ObjectModel;
using GalvaTix.DalveVel.Infrastructure.Communication.Quote;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 服务端路由信息通知
    /// </summary>
    [Serializable]
    public class FMTS_SVROU
    {
        private string ts;
        public string TS
        {
            get { return ts; }
            set { ts = value; }
        }
        private string errCode;
        public string ERRCODE
        {
            get { return errCode; }
            set { errCode = value; }
        }
        private string errMsg;
        public string ERRMSG
        {
            get { return errMsg; }
            set { errMsg = value; }
        }
        /// <summary>
        /// SERVERGROUP is a public field rather than a property, starts null, and can be replaced
        /// by any caller; the ObservableCollection raises change events when items are added or
        /// removed.
        /// </summary>
        public ObservableCollection<SERVER> SERVERGROUP;
    }
}
