/*
 * Empty payload class plus its event type: publishing it conveys only that it happened, with no
 * data.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class MetalTradeServerConnected
    { }

    public class MetalTradeServerConnectedEvent : CompositePresentationEvent<MetalTradeServerConnected> { }
}
