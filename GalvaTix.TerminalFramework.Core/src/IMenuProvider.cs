/*
 * Contract for a type that registers its menus with a given menu service.
 */
namespace GalvaTix.TerminalFramework.Core
{
    public interface IMenuProvider
    {
        void RegisterMenu(IMenuService menuService);
    }
}
