using GalvaTix.PlugInFramework.Core;
using GalvaTix.Framework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 菜单服务。
    /// </summary>
    public interface IMenuService : IMainUIPartService<IMenu>, IInteractionService
    {
        /// <summary>
        /// 添加菜单项。
        /// </summary>
        /// <param name="menuNode"></param>
        void AddMenuItem(MenuNode menuNode);

        /// <summary>
        /// 移除菜单项。
        /// </summary>
        /// <param name="menuNode"></param>
        /// <returns></returns>
        bool RemoveMenuItem(MenuNode menuNode);
    }
}
