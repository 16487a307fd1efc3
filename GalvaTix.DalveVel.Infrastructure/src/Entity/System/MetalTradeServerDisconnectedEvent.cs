/*
 * Empty payload class and its event type; the payload carries no fields at all.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class MetalTradeServerDisconnected
    { }

    public class MetalTradeServerDisconnectedEvent : CompositePresentationEvent<MetalTradeServerDisconnected> { }
}
