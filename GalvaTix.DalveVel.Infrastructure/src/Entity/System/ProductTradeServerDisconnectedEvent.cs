/*
 * Empty payload class plus its event type, which carries nothing beyond its occurrence.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class ProductTradeServerDisconnected
    { }

    public class ProductTradeServerDisconnectedEvent : CompositePresentationEvent<ProductTradeServerDisconnected> { }
}
