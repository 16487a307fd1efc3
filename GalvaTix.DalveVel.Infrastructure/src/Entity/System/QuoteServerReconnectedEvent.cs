/*
 * Payload with an IsQuoteFirstLogin flag and a TEMPLATEID, plus the event type carrying it.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class QuoteServerReConnected
    {
        /// <summary>
        /// Defaults to false, so a publisher that never sets it reports a login that is not the
        /// first.
        /// </summary>
        private bool isFirstLogin;

        public bool IsQuoteFirstLogin
        {
            get { return isFirstLogin; }
            set { isFirstLogin = value; }
        }
        private string ID;

        public string TEMPLATEID
        {
            get { return ID; }
            set { ID = value; }
        }
    }

    public class QuoteServerReConnectedEvent : CompositePresentationEvent<QuoteServerReConnected> { }
}
