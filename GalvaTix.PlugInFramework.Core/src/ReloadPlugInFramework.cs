/*
 * Declares a public type with no members or behavior of its own.
 */
namespace GalvaTix.PlugInFramework.Core
{
    public class ReloadPlugInFramework
    {
    }
}
