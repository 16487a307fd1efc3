/*
 * Serializable record pairing an order type NAME with its ID; both strings are null until set.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    [Serializable]
    public class OrderType
    {
        private string name;

        public string NAME
        {
            get { return name; }
            set { name = value; }
        }

        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
