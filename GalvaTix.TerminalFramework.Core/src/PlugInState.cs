/*
 * A plug-in's change state: original, newly created or removed, valued 0 to 2.
 */
namespace GalvaTix.TerminalFramework.Core
{
    public enum PlugInState
    {
        Original = 0, // 原有的

        New = 1, // 新建的

        Remove = 2 // 移除

    }
}
