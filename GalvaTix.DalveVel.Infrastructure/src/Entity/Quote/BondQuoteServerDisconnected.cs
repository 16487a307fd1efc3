/*
 * An empty payload with its own CompositePresentationEvent subclass; the event type itself tells
 * subscribers which signal fired.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    /// <summary>
    /// 行情服务器已断开事件
    /// </summary>
    public class BondQuoteServerDisconnected
    {
    }

    public class BondQuoteServerDisconnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<BondQuoteServerDisconnected>
    {
    }
}
