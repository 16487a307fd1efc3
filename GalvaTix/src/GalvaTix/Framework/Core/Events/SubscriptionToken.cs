namespace GalvaTix.Framework.Core.Events
{
    /// <summary>
    /// 订阅标识
    /// </summary>
    public class SubscriptionToken
    {
    }
}
