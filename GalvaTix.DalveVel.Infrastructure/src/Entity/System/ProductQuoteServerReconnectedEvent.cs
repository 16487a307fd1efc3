/*
 * Event type carrying only a bool payload.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class ProductQuoteServerReConnectedEvent : CompositePresentationEvent<bool> { }
}
