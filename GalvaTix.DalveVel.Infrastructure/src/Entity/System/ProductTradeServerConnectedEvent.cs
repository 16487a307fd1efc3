/*
 * Empty payload class and its event type; the event carries no fields.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class ProductTradeServerConnected
    { }

    public class ProductTradeServerConnectedEvent : CompositePresentationEvent<ProductTradeServerConnected> { }
}
