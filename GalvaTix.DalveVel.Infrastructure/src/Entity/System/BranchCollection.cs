/*
 * Two serializable branch records: BRANCHIDKCOLL holds an ID and a name, and BRANCHNLS adds a
 * level and a locale. Both are plain get/set holders whose string fields start as null.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    /// <summary>
    /// Only two strings, BRANCHID and BRANCHNAME, backed by fields id and name.
    /// </summary>
    [Serializable]
    public class BRANCHIDKCOLL
    {
        private string id;

        public string BRANCHID
        {
            get { return id; }
            set { id = value; }
        }

        private string name;

        public string BRANCHNAME
        {
            get { return name; }
            set { name = value; }
        }
    }

    /// <summary>
    /// Shares BRANCHID and BRANCHNAME with BRANCHIDKCOLL but does not derive from it, so neither
    /// can stand in for the other.
    /// </summary>
    [Serializable]
    public class BRANCHNLS
    {
        private string branchid;

        public string BRANCHID
        {
            get { return branchid; }
            set { branchid = value; }
        }

        private string branchlevel;

        public string BRANCHLEVEL
        {
            get { return branchlevel; }
            set { branchlevel = value; }
        }

        private string locale;

        public string LOCALE
        {
            get { return locale; }
            set { locale = value; }
        }

        private string branchname;

        public string BRANCHNAME
        {
            get { return branchname; }
            set { branchname = value; }
        }
    }
}
