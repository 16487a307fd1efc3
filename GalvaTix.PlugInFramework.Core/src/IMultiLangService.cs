/*
 * Interaction-service contract for switching language resources, exposing the resource set and the
 * UI-thread Dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Both language methods default resourceIndex to 0, unlike the UI-style service's 1.
    /// </summary>
    public interface IMultiLangService:IInteractionService
    {
        /// <summary>
        /// 多语言资源集合
        /// </summary>
        ResourceDictionary Resource { get; set; }

        /// <summary>
        /// 用户界面线程的Dispatcher
        /// </summary>
        Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// 改变语言
        /// </summary>
        void ChangeLanguage(String dir, int resourceIndex = 0);

        /// <summary>
        /// 重置语言 
        /// </summary>
        void SetToDefaultLanguage(int resourceIndex = 0);
    }
}
