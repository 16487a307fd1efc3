/*
 * Holds the top-level menu items in a collection created with the object. The property has no
 * setter, so callers change its contents instead of replacing it.
 */
using System.Collections.ObjectModel;
using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 菜单整体的视图模型：顶层菜单项列表
    /// </summary>
    public class MenuViewModel : ViewModelBase
    {
        private ObservableCollection<MenuItemViewModel> _items = new ObservableCollection<MenuItemViewModel>();

        public ObservableCollection<MenuItemViewModel> Items
        {
            get { return _items; }
        }
    }
}
