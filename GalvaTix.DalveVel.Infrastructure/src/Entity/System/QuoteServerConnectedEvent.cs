/*
 * QuoteServerConnected exposes TEMPLATEID as a public field, not a property;
 * QuoteServerConnectedEvent carries it.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class QuoteServerConnected
    {
        public string TEMPLATEID;
    }

    public class QuoteServerConnectedEvent : CompositePresentationEvent<QuoteServerConnected> { }
}
