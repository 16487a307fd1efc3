/*
 * Serializable root of a user's permission tree. It is keyed by user name and starts with an empty
 * child list.
 */
using System;
using System.Collections.Generic;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    [Serializable]
    public class PermissionTreeRoot : PermissionTreeNode,IKeyable 
    {
        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Chains to the parameterless constructor, so Children is never null whichever constructor
        /// is used.
        /// </summary>
        public PermissionTreeRoot(string userName)
            : this()
        {
            _userName = userName;
        }

        public PermissionTreeRoot()
        {
            this.Children=new List<PermissionTreeNode>();
        }

        #region IKeyAble 成员

        public object Key
        {
            // The key is the user name, so it is null when the parameterless constructor was used.
            get { return this.UserName; }
        }

        #endregion
    }
}
