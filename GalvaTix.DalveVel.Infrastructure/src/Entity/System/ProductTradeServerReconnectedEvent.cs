/*
 * Event type with a single bool as its payload.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class ProductTradeServerReConnectedEvent : CompositePresentationEvent<bool> { }
}
