/*
 * QuoteServerDisconnected carries a TEMPLATEID property backed by a field named ID, and
 * QuoteServerDisconnectedEvent is the event type that carries it.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class QuoteServerDisconnected
    {
        private string ID;

        public string TEMPLATEID
        {
            get { return ID; }
            set { ID = value; }
        }
    }

    public class QuoteServerDisconnectedEvent : CompositePresentationEvent<QuoteServerDisconnected> { }
}
