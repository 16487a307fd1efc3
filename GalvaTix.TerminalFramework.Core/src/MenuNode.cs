/*
 * Represents one node in a menu tree, with child nodes in Nodes, attached commands, display text
 * and flags. A node counts as a leaf while it has no children, and setting Name also fills an
 * empty DisplayName.
 */
using GalvaTix.Framework.Core;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace GalvaTix.TerminalFramework.Core {
    [System.Serializable()]
    public class MenuNode : KeepAliveMarshalByRefObject {
        private string _name = string.Empty;

        public string Name {
            get { return _name; }
            set {
                _name = value;
                // Only a Name set while DisplayName is still empty is copied, so an explicit
                // DisplayName is never overwritten by later Name changes.
                if (DisplayName.IsNullOrEmpty()) {
                    DisplayName = Name;
                }
            }
        }

        public string DisplayName { get; set; }

        public string DisplayTabName { get; set; }

        public bool IsLeaf { get { return this.Nodes.Count == 0; } }

        public bool IsChecked { get; set; }

        /// <summary>
        /// XML serialization skips Commands, so a deserialized node keeps the empty list created in
        /// the constructor.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public List<ICommand> Commands { get; set; }

        public List<MenuNode> Nodes { get; set; }

        public MenuNodeType Type { get; set; }

        public string ToolTip { get; set; }

        public string NodeBeforeThis { get; set; }

        public string NodeAfterThis { get; set; }

        public bool AllowMutilAction { get; set; }

        public bool IsPlaceHolder { get; set; }
        public object Tag { get; set; }


        /// <summary>
        /// A new node has AllowMutilAction true and empty Nodes and Commands, so IsLeaf starts
        /// true.
        /// </summary>
        public MenuNode() {
            this.AllowMutilAction = true;
            this.Nodes = new List<MenuNode>();
            this.Commands = new List<ICommand>();
        }
    }
}
