using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// UI级主窗口：框架引导器最后显示的外壳窗口
    /// </summary>
    public interface ITFMainWindow : IMainWindow
    {
    }
}
