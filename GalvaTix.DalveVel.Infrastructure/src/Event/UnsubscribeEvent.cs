/*
 * Event type whose subscribers receive a single string payload.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Event
{
    public class UnsubscribeEvent:CompositePresentationEvent<string>
    {
    }
}
