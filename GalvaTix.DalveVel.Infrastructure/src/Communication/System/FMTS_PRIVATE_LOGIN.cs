/*
 * Holds login-related values as one flat set of settable members: credentials and user ids,
 * version strings, session and token fields, USERNLS, ROLENLS and BRANCHNLS groups, servers and
 * currency pairs. No XmlElement or XmlArray attributes are applied. When serialized with
 * XmlSerializer, each element therefore takes its property name, and each list becomes a wrapper
 * element named after the property. Every field starts null, and no member validates, converts or
 * links to another. Which fields are filled depends entirely on the code that builds or reads the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using System.Collections.ObjectModel;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_PRIVATE_LOGIN
    {

        private string userId;

        /// <summary>
        /// Held as a plain string, returned exactly as set, and serialized like any other string
        /// member.
        /// </summary>
        private string password;

        /// <summary>
        /// Kept apart from USERID. The two setters are independent, so nothing keeps them equal.
        /// </summary>
        private string logonUserId;

        private string version;

        private List<USERNLS> userNlsGroup;

        private List<ROLENLS> roleNlsGroup;

        /// <summary>
        /// Unlike the other groups, this is an ObservableCollection, so code subscribed to its
        /// CollectionChanged event sees additions and removals. Replacing it through the setter
        /// raises no notice, since the class does not implement INotifyPropertyChanged.
        /// </summary>
        private ObservableCollection<BRANCHNLS> branchNlsGroup;

        private List<SERVERINFO> serverGroup;

        private string logonBranchId;

        /// <summary>
        /// Flags such as this one and REUSED are strings, so their accepted values are set by the
        /// code that reads them, not here.
        /// </summary>
        private string reuseSession;

        private string ssicToken;

        private string clientVersion;

        /// <summary>
        /// Time values here are held as text, unlike the DateTime? fields in FMTS_PUBLIC_LOGIN, so
        /// no format is enforced on set or when serialized.
        /// </summary>
        private string validityTime;

        private string workDate;

        /// <summary>
        /// Setters store the given list reference itself, so edits made through the caller's
        /// reference show up here too.
        /// </summary>
        private List<CCYPAIR> ccyPairGroup;

        private string reused;

        private string groupName;

        private string aes;


        public string USERID
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }

        public string PASSWORD
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }

        public string LOGONUSERID
        {
            get
            {
                return this.logonUserId;
            }
            set
            {
                this.logonUserId = value;
            }
        }

        public string VERSION
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }

        public List<USERNLS> USERNLSGROUP
        {
            get
            {
                return this.userNlsGroup;
            }
            set
            {
                this.userNlsGroup = value;
            }
        }

        public List<ROLENLS> ROLENLSGROUP
        {
            get
            {
                return this.roleNlsGroup;
            }
            set
            {
                this.roleNlsGroup = value;
            }
        }

        public ObservableCollection<BRANCHNLS> BRANCHNLSGROUP
        {
            get
            {
                return this.branchNlsGroup;
            }
            set
            {
                this.branchNlsGroup = value;
            }
        }

        public List<SERVERINFO> SERVERGROUP
        {
            get
            {
                return this.serverGroup;
            }
            set
            {
                this.serverGroup = value;
            }
        }

        public string LOGONBRANCHID
        {
            get
            {
                return this.logonBranchId;
            }
            set
            {
                this.logonBranchId = value;
            }
        }

        public string REUSESESSION
        {
            get
            {
                return this.reuseSession;
            }
            set
            {
                this.reuseSession = value;
            }
        }

        public string SSICTOKEN
        {
            get
            {
                return this.ssicToken;
            }
            set
            {
                this.ssicToken = value;
            }
        }

        public string CLIENTVERSION
        {
            get
            {
                return this.clientVersion;
            }
            set
            {
                this.clientVersion = value;
            }
        }

        public string VALIDITYTIME
        {
            get
            {
                return this.validityTime;
            }
            set
            {
                this.validityTime = value;
            }
        }

        public string WORKDATE
        {
            get
            {
                return this.workDate;
            }
            set
            {
                this.workDate = value;
            }
        }

        public List<CCYPAIR> CCYPAIRGROUP
        {
            get
            {
                return this.ccyPairGroup;
            }
            set
            {
                this.ccyPairGroup = value;
            }
        }

        public string REUSED
        {
            get
            {
                return this.reused;
            }
            set
            {
                this.reused = value;
            }
        }

        public string GROUPNAME
        {
            get
            {
                return this.groupName;
            }
            set
            {
                this.groupName = value;
            }
        }

        public string AES
        {
            get
            {
                return this.aes;
            }
            set
            {
                this.aes = value;
            }
        }
    }
}
