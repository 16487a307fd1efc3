/*
 * String codes for the left side, the right side, or both, where ALL is "0".
 */
namespace GalvaTix.DalveVel.Infrastructure
{
    public class LRFlag
    {
        public const string LEFT = "1";
        public const string RIGHT = "2";
        public const string ALL = "0";
    }
}
