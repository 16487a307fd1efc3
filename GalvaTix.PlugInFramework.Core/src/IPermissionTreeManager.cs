/*
 * Persists a login user's permissions, either as an Entity of a requested type or as a whole
 * PermissionTreeRoot.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 用户权限的保存与加载
    /// </summary>
    public interface IPermissionTreeManager
    {
        bool Save(String loginUserId, Entity permissionEntity);

        bool Save(String loginUserId, PermissionTreeRoot permissionTreeRoot);

        Entity Load(String loginUserId, Type entityType);

        PermissionTreeRoot Load(String loginUserId);
    }
}
