/*
 * Presents one menu node to the view. Most properties read straight through to the node, the two
 * setters write back and raise change notification, and the single command runs the node's
 * commands in order.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 菜单项的视图模型：包装一个菜单节点，子菜单项在Items中
    /// </summary>
    public class MenuItemViewModel : ViewModelBase
    {
        private ObservableCollection<MenuItemViewModel> _items = new ObservableCollection<MenuItemViewModel>();
        private ICommand _command = null;

        public MenuItemViewModel(MenuNode node)
        {
            Node = node;
            // The command is built once per view model and calls Execute; the parameter it
            // receives is not used.
            _command = new BasicCommand<object>(Execute);
        }

        /// <summary>
        /// 菜单节点（占位符被替换时整体换掉，随后调用OnAllPropertyChanged）
        /// </summary>
        public MenuNode Node { get; set; }

        /// <summary>
        /// Name, DisplayName and ToolTip have no setters and read Node on every access. After Node
        /// is swapped, the view sees the new values only once change notification is raised.
        /// </summary>
        public string Name
        {
            get { return Node.Name; }
        }

        public string DisplayName
        {
            get { return Node.DisplayName; }
        }

        public string ToolTip
        {
            get { return Node.ToolTip; }
        }

        /// <summary>
        /// 占位符只标记位置，视图不显示它
        /// </summary>
        public bool IsPlaceHolder
        {
            get { return Node.IsPlaceHolder; }
            set
            {
                Node.IsPlaceHolder = value;
                OnPropertyChanged("IsPlaceHolder");
            }
        }

        /// <summary>
        /// IsCheckable and IsSeparator are derived from Node.Type and raise no notification of
        /// their own.
        /// </summary>
        public bool IsCheckable
        {
            get { return Node.Type == MenuNodeType.CheckBox; }
        }

        public bool IsSeparator
        {
            get { return Node.Type == MenuNodeType.Separator; }
        }

        public bool IsLeaf
        {
            get { return Node.IsLeaf; }
        }

        public bool IsChecked
        {
            get { return Node.IsChecked; }
            set
            {
                Node.IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// 子菜单项
        /// </summary>
        public ObservableCollection<MenuItemViewModel> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// 点击菜单项：依次执行节点上各插件的命令，参数为菜单节点
        /// </summary>
        public ICommand Command
        {
            get { return _command; }
        }

        private void Execute(object parameter)
        {
            // ToArray takes a snapshot, so a command may change the node's command list without
            // breaking this loop. Each command receives the node, and commands whose CanExecute
            // returns false are skipped.
            foreach (var command in Node.Commands.ToArray())
            {
                if (command.CanExecute(Node)) command.Execute(Node);
            }
        }
    }
}
