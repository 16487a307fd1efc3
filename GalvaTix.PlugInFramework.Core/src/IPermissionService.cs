using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 用户权限加载服务，主要用于插件的权限判断
    /// </summary>
    public interface IPermissionService:IInteractionService
    {
        /// <summary>
        /// 获取用户所有权限信息
        /// </summary>
        PermissionTreeRoot GetPermission(String userID);

        /// <summary>
        /// 获取某插件权限
        /// </summary>
        PermissionTreeNode GetPlugInPermission(String userID, IPlugIn plugIn);

        /// <summary>
        /// 获取某插件权限
        /// </summary>
        PermissionTreeNode GetPlugInPermission(String userID, String plugInType);

        /// <summary>
        /// 判断插件是否存在权限
        /// </summary>
        bool HasPermission(String userID, String plugInType);

        /// <summary>
        /// 判断插件是否存在权限
        /// </summary>
        bool HasPermission(String userID, IPlugIn plugIn);
    }
}
