using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 菜单主界面部件：其视图绑定菜单服务的MenuViewModel
    /// </summary>
    public interface IMenu : IMainUIPart
    {
    }
}
