/*
 * Contract for the main window, which exposes only a show operation.
 */
namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 主界面窗口接口
    /// </summary>
    public interface IMainWindow
    {
        void ShowWindow();
    }
}
