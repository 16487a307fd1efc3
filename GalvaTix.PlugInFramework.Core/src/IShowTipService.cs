/*
 * Interaction-service contract for showing a tip, optionally with a title and a click action.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 显示提示服务接口
    /// </summary>
    public interface IShowTipService:IInteractionService
    {
        void ShowTip(String tipInfo);

        void ShowTip(String tipInfo, Action clickAction);

        void ShowTip(String title,String tipInfo, Action clickAction);
    }
}
