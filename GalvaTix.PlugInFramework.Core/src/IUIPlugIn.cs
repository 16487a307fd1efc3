/*
 * Plug-in contract for user-interface plug-ins that expose a read-only AppDomain.
 */
using System;
using System.Windows.Threading;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 用户界面插件接口
    /// </summary>
    public interface IUIPlugIn : IPlugIn
    {
        AppDomain PlugInDomain { get; }
    }
}
