/*
 * Serializable CCYPAIR record: a name, a TRADE_MODE string and a nullable PRIVILEGE number.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    [Serializable]
    public class CCYPAIR
    {
        private string name;

        public string CCYPAIRNAME
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Nullable, so null stays distinct from 0; no range is checked.
        /// </summary>
        private int? privilege;

        public int? PRIVILEGE
        {
            get { return privilege; }
            set { privilege = value; }
        }

        private string trade_mode;

        public string TRADE_MODE
        {
            get { return trade_mode; }
            set { trade_mode = value; }
        }
    }
}
