/*
 * Payload with a public TEMPLATEID field, plus the event type that carries it.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class QuoteServerReConnectedFailed
    {
        public string TEMPLATEID;
    }

    public class QuoteServerReConnectedFailedEvent : CompositePresentationEvent<QuoteServerReConnectedFailed> { }
}
