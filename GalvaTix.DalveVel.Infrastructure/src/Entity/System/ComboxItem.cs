/*
 * Key and name pair exposed as showKey and showName, built either empty or from both values.
 */
using System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    [Serializable]
    public class ComboxItem
    {
        private string key;
        public string showKey
        {
            get { return key; }
            set { key = value; }
        }
        private string name;
        public string showName
        {
            get { return name; }
            set { name = value; }
        }
        public ComboxItem() { }

        /// <summary>
        /// The parameter key hides the field key, so the values are assigned through the
        /// properties; both may be null.
        /// </summary>
        public ComboxItem(string key, string name) {
            this.showKey = key;
            this.showName = name;
        }
    }
}
