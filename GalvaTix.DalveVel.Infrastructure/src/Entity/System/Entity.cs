/*
 * Holds lookup records for clients and purposes alongside connection-state events for the quote
 * and trade servers. The connect and disconnect events each take an empty marker class as payload,
 * while both reconnect events carry a bare bool. The two record classes are Serializable and keep
 * PRIVILEGE nullable, so it can be left unset.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    using global::System;

    [Serializable]
    public class CLIENT
    {
        public string CODE { get; set; }

        public string TARGET { get; set; }

        public string MEMBER { get; set; }

        public Nullable<int> PRIVILEGE { get; set; }
    }

    public class WithinMetalQuoteServerConnected
    {
    }

    public class WithinMetalQuoteServerConnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<WithinMetalQuoteServerConnected>
    {
    }

    /// <summary>
    /// Names WithinMetalQuoteServerDisconnected before its declaration further down, which C#
    /// permits within a namespace.
    /// </summary>
    public class WithinMetalQuoteServerDisconnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<WithinMetalQuoteServerDisconnected>
    {
    }

    public class WithinMetalQuoteServerReConnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<bool>
    {
    }

    public class WithinMetalQuoteServerDisconnected
    {
    }

    [Serializable]
    public class PURPOSE
    {
        public string VALUE { get; set; }

        public string NAME { get; set; }

        public string TARGET { get; set; }

        public string MEMBER { get; set; }

        /// <summary>
        /// Stored as a string like every other field here, so no flag value is checked.
        /// </summary>
        public string ARBIFLAG { get; set; }

        public Nullable<int> PRIVILEGE { get; set; }
    }

    public class WithinMetalTradeServerConnected
    {
    }

    public class WithinMetalTradeServerConnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<WithinMetalTradeServerConnected>
    {
    }

    public class WithinMetalTradeServerDisconnected
    {
    }

    public class WithinMetalTradeServerDisconnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<WithinMetalTradeServerDisconnected>
    {
    }

    public class WithinMetalTradeServerReConnectedEvent : GalvaTix.Framework.Core.Events.CompositePresentationEvent<bool>
    {
    }
    
}
