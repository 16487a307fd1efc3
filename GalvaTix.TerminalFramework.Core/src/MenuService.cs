/*
 * Maintains a WPF menu tree in which each entry names the entry that should sit directly before it
 * and the one directly after it, so plug-ins can add items in any order. Each collection is
 * bracketed by Header and Tail placeholders. A neighbour that is named but not yet present is
 * inserted as a placeholder, and a later item with that name takes over its slot. When the current
 * order conflicts with the references, adjacent entries that do not name each other are swapped
 * until the new item fits. Additions are queued on the dispatcher captured at construction, and
 * removals run synchronously on that dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Win32SDK;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using System.Windows.Threading;
using GalvaTix.Framework.Core.Logging;
using System.Windows.Controls;


namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 菜单服务实现
    /// </summary>
    public class MenuService : KeepAliveMarshalByRefObject,
        IMenuService
    {
        #region 字段 ...

        // 菜单整体以及头尾附带的占位符
        private MenuViewModel _menu = new MenuViewModel();
        /// <summary>
        /// These are single shared instances: AddHeaderAndTailIfNecessary puts these same two
        /// objects into every empty collection, at the top level and in submenus alike.
        /// </summary>
        private MenuItemViewModel _header = null;
        private MenuItemViewModel _tail = null;

        // 头尾占位标记
        private const string Header = "Header";
        /// <summary>
        /// These names are also the default neighbour names that PreProcess assigns, so a node with
        /// no NodeBeforeThis or NodeAfterThis is placed between Header and Tail.
        /// </summary>
        private const string Tail = "Tail";

        // 界面的Dispatcher，用于加载菜单
        Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        #endregion

        #region 构造 ...

        /// <summary>
        /// Must be constructed on the UI thread, because the field initializer captures the
        /// constructing thread's dispatcher, and every later menu change runs on it.
        /// </summary>
        public MenuService()
        {
            _header = new MenuItemViewModel(
                new MenuNode
                {
                    IsPlaceHolder = true,
                    Name = Header
                });
            _tail = new MenuItemViewModel(
                new MenuNode
                {
                    IsPlaceHolder = true,
                    Name = Tail
                });
        }

        #endregion

        #region 辅助方法 ...

        /// <summary>
        /// 如果是空菜单，先添加菜单头和菜单尾
        /// </summary>
        private void AddHeaderAndTailIfNecessary(ObservableCollection<MenuItemViewModel> items)
        {
            // Header is added first, so a fresh collection holds Header at 0 and Tail at 1. Later
            // code relies on this layout when it inserts at position 1 and at Count - 1.
            if (items.Count == 0)
            {
                items.Add(_header);
                items.Add(_tail);
            }
        }

        /// <summary>
        /// 预处理节点，空的菜单节点加上头部和尾部占位符
        /// </summary>
        private void PreProcess(ObservableCollection<MenuItemViewModel> items, MenuNode menuNode)
        {
            AddHeaderAndTailIfNecessary(items);

            // 节点如果没有紧邻节点，默认为：头或尾
            if (menuNode.NodeBeforeThis.IsNullOrEmpty()) menuNode.NodeBeforeThis = Header;
            // The defaults are written back onto the caller's node, so later neighbour lookups and
            // any placeholders created for these names use Header and Tail.
            if (menuNode.NodeAfterThis.IsNullOrEmpty()) menuNode.NodeAfterThis = Tail;
        }

        /// <summary>
        /// 找到菜单节点对应的索引
        /// </summary>
        private int FindIndex(ObservableCollection<MenuItemViewModel> items, string nodeName)
        {
            // Matches entries by name. Callers treat -1 as meaning the node or neighbour is
            // absent.
            return items.IndexOf(item => item.Name.Equals(nodeName));
        }

        /// <summary>
        /// 插入一个菜单节点
        /// </summary>
        private void InsertMenuItem(ObservableCollection<MenuItemViewModel> items, int index, MenuNode menuNode)
        {
            // The new view model must be in place before ProcessSubMenu runs, because that method
            // reads items[index].
            items.Insert(index, new MenuItemViewModel(menuNode));

            // 处理它的子节点
            ProcessSubMenu(items, index, menuNode);
        }

        /// <summary>
        /// 处理子菜单
        /// </summary>
        private void ProcessSubMenu(ObservableCollection<MenuItemViewModel> items, int index, MenuNode menuNode)
        {
            // Leaf nodes and entries that are checkable or separators get no children. For every
            // other node, each child goes through the full AddMenuItem rules inside that entry's
            // own Items collection.
            if (!menuNode.IsLeaf
                // 新菜单项如果是Menu，不能是特殊菜单，即Splitor和CheckableMenu
                && !items[index].IsCheckable
                && !items[index].IsSeparator)
            {
                foreach (var child in menuNode.Nodes)
                {
                    AddMenuItem(items[index].Items, child);
                }
            }
        }

        /// <summary>
        /// 用一个菜单节点去替换一个菜单占位节点
        /// </summary>
        private void ReplacePlaceHolder(ObservableCollection<MenuItemViewModel> items, int index, MenuNode menuNode)
        {
            // Only clears the flag on the node already stored at index. AddMenuItem assigns
            // menuNode to that entry beforehand, so here menuNode is used only for its children.
            items[index].Node.IsPlaceHolder = false;

            // 处理它的子节点
            ProcessSubMenu(items, index, menuNode);
        }

        /// <summary>
        /// 是否可以交换
        /// 菜单占位节点的彼此间引用是1对1的关系
        /// </summary>
        private bool CanSwap(MenuNode prevNode, MenuNode nextNode)
        {
            // Two adjacent entries may trade places only if neither names the other as its direct
            // neighbour. For example, if A has NodeAfterThis set to B, then A followed by B cannot
            // swap, because swapping would break that link.
            return prevNode.NodeAfterThis != nextNode.Name
                && nextNode.NodeBeforeThis != prevNode.Name;
        }

        /// <summary>
        /// 交换菜单占位节点（nextIndex必须是prevIndex+1）
        /// </summary>
        private void Swap(ObservableCollection<MenuItemViewModel> items, int prevIndex, int nextIndex)
        {
            // Moves the later entry in front of the earlier one. With nextIndex = prevIndex + 1,
            // [A, B] becomes [B, A], and the second remove and insert leave A at nextIndex.
            if (prevIndex == nextIndex) return;

            var next = items[nextIndex];
            items.RemoveAt(nextIndex);
            items.Insert(prevIndex, next);

            var prev = items[prevIndex + 1];
            items.RemoveAt(prevIndex + 1);
            items.Insert(nextIndex, prev);
        }

        /// <summary>
        /// 尝试交换两个节点，并返回交换后目标节点的新位置(它们依次在items中的位置smallIndex, largeIndex即：smallIndex小于largeIndex）
        /// </summary>
        private void TrySwap(ObservableCollection<MenuItemViewModel> items, ref int smallIndex, ref int largeIndex)
        {
            // 前移大的一方至小的一方
            MoveBack(items, ref smallIndex, ref largeIndex);

            // 后移小的一方至大的一方
            MoveFront(items, ref largeIndex, ref smallIndex);
        }

        /// <summary>
        /// 后移算法
        /// </summary>
        private void MoveBack(ObservableCollection<MenuItemViewModel> items, ref int fromIndex, ref int toIndex)
        {
            // Moves the entry at fromIndex toward higher positions one swap at a time. If the next
            // entry refuses to swap, the recursive call first tries to move that blocking entry
            // onward. When the blocker reaches toIndex the loop retries; otherwise it stops.
            // fromIndex ends at the moved entry's new position.
            while (fromIndex < toIndex)
            {
                if (CanSwap(items[fromIndex].Node, items[fromIndex + 1].Node))
                {
                    Swap(items, fromIndex, fromIndex + 1);
                    fromIndex++;
                }
                // 已经是紧邻的两个节点不能交换
                else if (fromIndex + 1 == toIndex)
                {
                    break;
                }
                // 如果下一个节点与前移的节点不能交换，探索下一个节点
                else
                {
                    var index = fromIndex + 1;
                    MoveBack(items, ref index, ref toIndex);

                    // 后面节点已经不能交换了，终止
                    if (index != toIndex + 1) break;
                }
            }
            // Passing the target pushes it one slot left, so toIndex follows it. For [X, Y, T]
            // with from 0, to 2 and all swaps allowed, the result is [Y, T, X] with from 2 and to
            // 1.
            if (fromIndex == toIndex) toIndex--;
        }

        /// <summary>
        /// 前移算法
        /// </summary>
        private void MoveFront(ObservableCollection<MenuItemViewModel> items, ref int fromIndex, ref int toIndex)
        {
            // Mirror of MoveBack: moves the entry at fromIndex toward lower positions, asking a
            // blocking predecessor to move first. TrySwap calls MoveBack on the smaller index and
            // then this method on the larger one, so this only moves anything when MoveBack
            // stopped short. Afterwards the two refs have reversed their order only if the
            // reordering succeeded.
            while (fromIndex > toIndex)
            {
                if (CanSwap(items[fromIndex - 1].Node, items[fromIndex].Node))
                {
                    Swap(items, fromIndex - 1, fromIndex);
                    fromIndex--;
                }
                // 已经是紧邻的两个节点不能交换
                else if (fromIndex - 1 == toIndex)
                {
                    break;
                }
                // 如果前面节点与后移的节点不能交换，探索前一个节点
                else
                {
                    var index = fromIndex - 1;
                    MoveFront(items, ref index, ref toIndex);

                    // 前面节点已经不能交换了，终止
                    if (index != toIndex - 1) break;
                }
            }
            // Passing the target pushes it one slot right, so toIndex is increased to keep
            // pointing at it.
            if (fromIndex == toIndex) toIndex++;
        }

        /// <summary>
        /// 添加菜单项
        /// </summary>
        private void AddMenuItem(ObservableCollection<MenuItemViewModel> items, MenuNode menuNode)
        {
            // 预处理头部和尾部节点
            PreProcess(items, menuNode);

            // An entry with this name may already exist, either as a placeholder created as
            // another node's neighbour or as a real item added by another plug-in.
            int index = FindIndex(items, menuNode.Name);
            if (index > -1)
            {
                // 如果是菜单占位符，理所应当的替换
                if (items[index].IsPlaceHolder)
                {
                    // The entry keeps its slot, so items that reference it by name stay in order;
                    // only its node changes.
                    items[index].Node = menuNode;
                    // 通知视图绑定源已更新
                    items[index].OnAllPropertyChanged();

                    var beforeIndex = FindIndex(items, menuNode.NodeBeforeThis);
                    var afterIndex = FindIndex(items, menuNode.NodeAfterThis);

                    // 前后节点都不存在
                    // 根据设计这里前后节点同时在引用当前节点
                    // 因此只能添加三个菜单节点，两个占位符节点和一个菜单节点
                    if (beforeIndex == -1 && afterIndex == -1)
                    {
                        // Inserting the before placeholder at index pushes the replaced entry to
                        // index + 1, and the after placeholder then goes to index + 2, giving
                        // [before, node, after].
                        InsertMenuItem(items, index, new MenuNode
                        {
                            Name = menuNode.NodeBeforeThis,
                            IsPlaceHolder = true
                        });
                        ReplacePlaceHolder(items, index + 1, menuNode);
                        InsertMenuItem(items, index + 2, new MenuNode
                        {
                            Name = menuNode.NodeAfterThis,
                            IsPlaceHolder = true
                        });
                    }
                    // 前节点节点不存在，进入合并流程
                    else if (beforeIndex == -1)
                    {
                        // TrySwap tries to carry the after neighbour past this entry by swapping
                        // adjacent entries that do not reference each other. Both indexes are
                        // updated to their new positions.
                        if (index > afterIndex) { TrySwap(items, ref afterIndex, ref index); }

                        if (index < afterIndex) { ReplacePlaceHolder(items, index, menuNode); }
                        else
                        {
                            // 正常情况下下面这句代码不会执行到，因为本次插入是针对以上的
                            // 合并条件分析得出的，一定会发生交换以满足 index < afterIndex
                            throw new InvalidOperationException();
                        }

                        // The missing before neighbour becomes a placeholder at position 1, right
                        // after the first entry, which is Header in a collection that started
                        // empty.
                        InsertMenuItem(items, 1, new MenuNode
                        {
                            Name = menuNode.NodeBeforeThis,
                            IsPlaceHolder = true
                        });
                    }
                    // 后节点节点不存在，进入合并流程
                    else if (afterIndex == -1)
                    {
                        // Here the node itself must get past its before neighbour, so the node is
                        // passed as the smaller index.
                        if (index < beforeIndex) { TrySwap(items, ref index, ref beforeIndex); }

                        if (index > beforeIndex) { ReplacePlaceHolder(items, index, menuNode); }
                        else
                        {
                            // 正常情况下下面这句代码不会执行到，因为本次插入是针对以上的
                            // 合并条件分析得出的，一定会发生交换以满足 index > beforeIndex
                            throw new InvalidOperationException();
                        }

                        // Count - 1 is the slot just before the last entry, normally Tail, so the
                        // new after placeholder lands ahead of it.
                        InsertMenuItem(items, items.Count - 1, new MenuNode
                        {
                            Name = menuNode.NodeAfterThis,
                            IsPlaceHolder = true
                        });
                    }
                    // 两者都存在，进入合并流程
                    else
                    {
                        if (index > afterIndex)
                        {
                            TrySwap(items, ref afterIndex, ref index);
                        }

                        // The first TrySwap can shift entries, so the before neighbour is looked
                        // up again before it is compared.
                        beforeIndex = FindIndex(items, menuNode.NodeBeforeThis);
                        if (index < beforeIndex)
                        {
                            TrySwap(items, ref index, ref beforeIndex);
                        }

                        // afterIndex may be stale at this point, because the second TrySwap only
                        // tracks index and beforeIndex.
                        afterIndex = FindIndex(items, menuNode.NodeAfterThis);
                        if (beforeIndex < index && index < afterIndex)
                        {
                            ReplacePlaceHolder(items, index, menuNode);
                        }
                        else
                        {
                            // 正常情况下下面这句代码不会执行到，因为本次插入是针对以上的
                            // 合并条件分析得出的，一定会发生交换以满足
                            // beforeIndex < index < afterIndex
                            throw new InvalidOperationException();
                        }
                    }
                }
                // 菜单节点已存在
                else
                {
                    // For a leaf that already exists, the incoming commands are appended only when
                    // the existing node allows several actions. Otherwise they are dropped and the
                    // existing commands stay unchanged.
                    if (menuNode.IsLeaf)
                    {
                        // 两者允许支持多重执行
                        if (items[index].Node.AllowMutilAction)
                            items[index].Node.Commands.AddRange(menuNode.Commands);
                    }

                    // 处理它的子节点
                    ProcessSubMenu(items, index, menuNode);
                }
            }
            else
            {
                var beforeIndex = FindIndex(items, menuNode.NodeBeforeThis);
                var afterIndex = FindIndex(items, menuNode.NodeAfterThis);

                // 前后节点都不存在
                if (beforeIndex == -1 && afterIndex == -1)
                {
                    // i is the last slot, normally Tail's. Inserting the after placeholder, then
                    // the node, then the before placeholder all at i pushes each earlier insert
                    // right, giving [..., before, node, after, Tail].
                    int i = items.Count - 1;

                    InsertMenuItem(items, i, new MenuNode
                    {
                        Name = menuNode.NodeAfterThis,
                        IsPlaceHolder = true
                    });
                    InsertMenuItem(items, i, menuNode);
                    InsertMenuItem(items, i, new MenuNode
                    {
                        Name = menuNode.NodeBeforeThis,
                        IsPlaceHolder = true
                    });
                }
                // 前节点节点不存在，进入合并流程
                else if (beforeIndex == -1)
                {
                    // Inserting at afterIndex puts the node directly in front of its after
                    // neighbour.
                    InsertMenuItem(items, afterIndex, menuNode);
                    InsertMenuItem(items, 1, new MenuNode
                    {
                        Name = menuNode.NodeBeforeThis,
                        IsPlaceHolder = true
                    });
                }
                // 后节点节点不存在，进入合并流程
                else if (afterIndex == -1)
                {
                    // beforeIndex + 1 places the node directly behind its before neighbour.
                    InsertMenuItem(items, beforeIndex + 1, menuNode);
                    InsertMenuItem(items, items.Count - 1, new MenuNode
                    {
                        Name = menuNode.NodeAfterThis,
                        IsPlaceHolder = true
                    });
                }
                // 两者都存在，进入合并流程
                else
                {
                    // The node goes directly in front of its after neighbour, which can leave
                    // other entries between it and its before neighbour.
                    if (beforeIndex < afterIndex)
                    {
                        InsertMenuItem(items, afterIndex,
                            menuNode);
                    }
                    else if (beforeIndex > afterIndex)
                    {
                        // Tries to move the after neighbour past the before neighbour, so the node
                        // can then sit between them.
                        TrySwap(items, ref afterIndex, ref beforeIndex);
                        if (beforeIndex < afterIndex)
                        {
                            InsertMenuItem(items, afterIndex,
                                menuNode);
                        }
                        else
                        {
                            // 正常情况下下面这句代码不会执行到，因为本次插入是针对以上的
                            // 合并条件分析得出的，一定会发生交换以满足
                            // beforeIndex < afterIndex
                            throw new InvalidOperationException();
                        }
                    }
                    // 一个节点不可能同时存在于它自己臆想出来的前后节点
                    else
                    {
                        // Equal indexes mean NodeBeforeThis and NodeAfterThis name the same entry,
                        // which no order can satisfy.
                        throw new InvalidOperationException();
                    }
                }
            }
        }

        /// <summary>
        /// 移除菜单项
        /// </summary>
        private bool RemoveMenuItem(ObservableCollection<MenuItemViewModel> items, MenuNode menuNode)
        {
            // Stays false when no entry has this name.
            bool menuItemAlreadyExisted = false;

            var index = FindIndex(items, menuNode.Name);
            // Entries are never taken out of the collection. Emptied entries are only flagged as
            // placeholders, so their names stay usable as neighbour references.
            if (index != -1)
            {
                // ToArray takes a snapshot because the stored node can be this very menuNode
                // instance, since AddMenuItem stores it directly. Removing from a list while
                // enumerating it would throw.
                if (menuNode.IsLeaf)
                {
                    // 无论如何移除Command比较合理
                    foreach (var command in menuNode.Commands.ToArray())
                    {
                        items[index].Node.Commands.Remove(command);
                    }

                    // 检查菜单节点是否只剩下了占位符
                    if (items[index].IsLeaf
                        && items[index].Node.Commands.Count == 0)
                    {
                        // A leaf left with no commands becomes a placeholder and keeps its slot,
                        // so neighbours that reference its name keep their order.
                        items[index].IsPlaceHolder = true;
                    }

                    // 其父菜单已经存在，则视为删除成功
                    menuItemAlreadyExisted = true;
                }
                else
                {
                    foreach (var child in menuNode.Nodes)
                    {
                        // Each iteration overwrites the flag, so the result reflects only the last
                        // child. A menu node with no children leaves the flag false.
                        menuItemAlreadyExisted = RemoveMenuItem(items[index].Items, child);
                    }

                    // 子菜单移除完毕后如果父菜单不再拥有任意子菜单或更深的子菜单，将其设置为占位符
                    bool allPlaceHolder = true;
                    // Header and Tail are placeholders too, so a submenu holding only them, or
                    // holding nothing at all, counts as all placeholders.
                    foreach (var child in items[index].Items)
                    {
                        if (!child.IsPlaceHolder) allPlaceHolder = false;
                    }
                    if (allPlaceHolder) items[index].IsPlaceHolder = true;
                }
            }

            return menuItemAlreadyExisted;
        }

        #endregion


        #region IMenuService Members

        /// <summary>
        /// 添加子菜单
        /// </summary>
        public void AddMenuItem(MenuNode menuNode)
        {
            // Queues the addition and returns at once, so the item may not be in the menu yet when
            // this call returns.
            _dispatcher.BeginInvoke(
                new Action(() =>
                    AddMenuItem(_menu.Items, menuNode)
                    ));
        }

        /// <summary>
        /// 移除子菜单
        /// </summary>
        public bool RemoveMenuItem(MenuNode menuNode)
        {
            // Runs on the same dispatcher and priority as AddMenuItem, after the additions queued before it.
            return _dispatcher.Invoke(() => RemoveMenuItem(this._menu.Items, menuNode), DispatcherPriority.Normal);
        }

        #endregion


        #region IMainUIPartService<IMenu> Members

        public ViewModelBase GetViewModel()
        {
            // Returns the live view model, so views bound to it see every later change made on the
            // dispatcher.
            return _menu;
        }

        #endregion
    }
}
