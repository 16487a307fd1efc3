/*
 * Contract for plug-ins that accept a permission tree node.
 */
namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 授权插件的接口
    /// </summary>
    public interface IPermissionAblePlugin
    {
        void SetPermission(PermissionTreeNode  node);
    }
}
