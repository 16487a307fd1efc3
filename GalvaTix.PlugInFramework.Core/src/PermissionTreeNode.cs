/*
 * A serializable permission tree node that holds only its children.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 权限树节点
    /// </summary>
    [Serializable]
    public class PermissionTreeNode
    {
        /// <summary>
        /// Starts as null, not as an empty list, so code walking the tree must check for null at
        /// leaves.
        /// </summary>
        private List<PermissionTreeNode> _children;
        public List<PermissionTreeNode> Children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
