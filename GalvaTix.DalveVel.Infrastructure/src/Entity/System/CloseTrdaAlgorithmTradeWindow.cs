/*
 * A separate event type over the CloseWindow payload, kept apart from CloseWindowEvent.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class CloseTrdaAlgorithmTradeWindow : CompositePresentationEvent<CloseWindow> { }
}
