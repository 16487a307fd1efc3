/*
 * Empty payload class and the event type that carries it; there is no data beyond the event
 * itself.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class ProductQuoteServerConnected
    { }

    public class ProductQuoteServerConnectedEvent : CompositePresentationEvent<ProductQuoteServerConnected> { }
}
