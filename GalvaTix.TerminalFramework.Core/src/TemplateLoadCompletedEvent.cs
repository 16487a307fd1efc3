using GalvaTix.Framework.Core.Events;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 模板管理器加载完毕事件
    /// </summary>
    public class TemplateLoadCompletedEvent : CompositePresentationEvent<object>
    {
    }
}
