/*
 * Whether a size is a fixed value or a percentage, valued 0 and 1.
 */
namespace GalvaTix.TerminalFramework.Core
{
    public enum SizeType
    {
        Fixed = 0,

        Percentage = 1
    }
}
