/*
 * Holds the permission tree's file name as a compile-time constant.
 */
namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 框架使用的文件名
    /// </summary>
    public static class FileNames
    {
        public const string PermissionTreeFileName = "PermissionTree.xml";
    }
}
