/*
 * Serializable record of a NAME, a VALUE string and a nullable PRIVILEGE.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    [Serializable]
    public class MARGIN
    {
        private string name;

        public string NAME
        {
            get { return name; }
            set { name = value; }
        }

        private string value;

        public string VALUE
        {
            // The field is called value, and the setter's implicit parameter hides it, so
            // this.value is needed; without this the setter would assign value to itself.
            get { return this.value; }
            set { this.value = value; }
        }
        private int? privilege;

        public int? PRIVILEGE
        {
            get { return privilege; }
            set { privilege = value; }
        }
    }

}
