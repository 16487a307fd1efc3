/*
 * Empty payload class paired with its event type, so the event signals only that it happened.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class ProductQuoteServerDisconnected
    { }

    public class ProductQuoteServerDisconnectedEvent : CompositePresentationEvent<ProductQuoteServerDisconnected> { }
}
