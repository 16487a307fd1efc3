/*
 * Interaction-service contract for switching UI style resources, exposing the resource set and the
 * UI-thread Dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Both style methods default resourceIndex to 1, whereas the language service defaults to 0.
    /// </summary>
    public interface IMultiUIService:IInteractionService
    {
        /// <summary>
        /// 多界面样式资源集合
        /// </summary>
        ResourceDictionary Resource { get; set; }

        /// <summary>
        /// 用户界面线程的Dispatcher
        /// </summary>
        Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// 改变界面样式
        /// </summary>
        void ChangeUIStyle(String dir, int resourceIndex = 1);

        /// <summary>
        /// 将界面样式重置为默认界面样式
        /// </summary>
        void SetToDefaultUIStyle(int resourceIndex = 1);
    }
}
