using GalvaTix.Framework.Core.Events;

namespace GalvaTix.TerminalFramework.Toolkit.Events
{
    /// <summary>
    /// 关闭标签页事件：参数为要关闭的插件的类型全名
    /// </summary>
    public class CloseTabEvent : CompositePresentationEvent<string>
    {
    }
}
