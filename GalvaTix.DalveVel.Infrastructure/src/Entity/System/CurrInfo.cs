/*
 * Serializable record with a single NAME string, null until set.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    [Serializable]
    public class CURRINFO
    {
        private string name;

        public string NAME
        {
            get { return name; }
            set { name = value; }
        }
    }
}
