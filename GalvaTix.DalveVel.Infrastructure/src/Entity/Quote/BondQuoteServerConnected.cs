/*
 * Declares an empty payload and a CompositePresentationEvent subclass typed on it, so subscribers
 * receive no data.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.Quote
{
    /// <summary>
    /// 债券行情服务器连接成功
    /// </summary>
    public class BondQuoteServerConnected
    {
    }

    public class BondQuoteServerConnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<BondQuoteServerConnected>
    {
    }
}
