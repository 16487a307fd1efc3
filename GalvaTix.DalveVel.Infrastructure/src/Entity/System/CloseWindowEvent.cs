/*
 * Defines CloseWindow, a payload holding only a Reason string that stays null unless set, and
 * CloseWindowEvent, the event type that carries it.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class CloseWindow
    {
        private string reason;

        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }
    }

    public class CloseWindowEvent : CompositePresentationEvent<CloseWindow> { }
}
