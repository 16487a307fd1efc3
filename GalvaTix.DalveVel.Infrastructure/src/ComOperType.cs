/*
 * Shared status codes kept as public static fields; they are not readonly, so any code can
 * reassign them.
 */
namespace GalvaTix.DalveVel.Infrastructure
{
    /// <summary>
    /// 询价状态：报价同意/报价拒绝
    /// </summary>
    public class ComOperType
    {
        public static string AGREE = "4";

        public static string REJECT = "5";
    }
}
