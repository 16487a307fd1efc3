using System;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 重载插件事件，参数为插件的FullName
    /// </summary>
    public class ReloadPlugInEvent : CompositePresentationEvent<String>
    { }
}
