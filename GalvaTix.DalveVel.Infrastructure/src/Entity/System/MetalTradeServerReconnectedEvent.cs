/*
 * Event type whose only payload is a bool.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class MetalTradeServerReconnectedEvent : CompositePresentationEvent<bool> { }
}
