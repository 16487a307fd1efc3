/*
 * Declares data carriers and event types for the system layer. These cover server connect and
 * disconnect notices, tab removal and tip messages. They also include string-valued lookup records
 * for roles, servers, tenors, time-in-force options and users. Each event type is an empty
 * subclass of CompositePresentationEvent whose type argument fixes its payload. The lookup records
 * are marked Serializable, but no event class or event payload class is. The only logic is in
 * TipServiceEventArgs, whose constructors copy their arguments into properties.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    using GalvaTix.Framework.Core.Events;
    using global::System;

    /// <summary>
    /// The body is empty, so all behaviour comes from the base class, typed to RemoveTabItem.
    /// </summary>
    public class RemoveTabItemEvent : CompositePresentationEvent<RemoveTabItem>
    {
    }

    /// <summary>
    /// The template id, error code and message are free strings with no validation or defaults, so
    /// unset fields stay null.
    /// </summary>
    public class RemoveTabItem
    {
        public string TEMPLATEID { get; set; }

        public string ERRCODE { get; set; }

        public string ERRMSG { get; set; }
    }

    /// <summary>
    /// Carries no data, so the event type alone conveys the change.
    /// </summary>
    public class RiskControlServerConnected
    {
    }

    public class RiskControlServerConnectedEvent : CompositePresentationEvent<RiskControlServerConnected>
    {
    }

    public class RiskControlServerDisconnected
    {
    }

    public class RiskControlServerDisconnectedEvent : CompositePresentationEvent<RiskControlServerDisconnected>
    {
    }

    /// <summary>
    /// Same two fields as ROLEREFKCOLL, but the types share no base class, so a value of one cannot
    /// be used as the other.
    /// </summary>
    [Serializable]
    public class ROLEIDKCOLL
    {
        public string ROLEID { get; set; }

        public string ROLENAME { get; set; }
    }

    /// <summary>
    /// Adds BRANCHID and LOCALE to the role id and name.
    /// </summary>
    [Serializable]
    public class ROLENLS
    {
        public string ROLEID { get; set; }

        public string BRANCHID { get; set; }

        public string LOCALE { get; set; }

        public string ROLENAME { get; set; }
    }

    [Serializable]
    public class ROLEREFKCOLL
    {
        public string ROLEID { get; set; }

        public string ROLENAME { get; set; }
    }

    [Serializable]
    public class SERVERINFO
    {
        public string SERVERIP { get; set; }

        public string SERVERPORT { get; set; }

        public string PRIVILEGE { get; set; }

        public string HEARTBEAT { get; set; }

        public string CHANNEL { get; set; }

        public string PROD { get; set; }

        public string TYPE { get; set; }

        public string TRADETYPE { get; set; }

        public string SERVERGROUP { get; set; }
    }

    /// <summary>
    /// Uses a bare bool as payload rather than a payload class.
    /// </summary>
    public class SocketCloseEvent : CompositePresentationEvent<bool>
    {
    }

    [Serializable]
    public class SymbolConfig
    {
        public string Name { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a list.
        /// </summary>
        public global::System.Collections.Generic.List<ComboxItem> TenorList { get; set; }
    }

    [Serializable]
    public class TAS
    {
        public string NAME { get; set; }

        public string ID { get; set; }
    }

    [Serializable]
    public class TENOR
    {
        public string NAME { get; set; }

        public string CODE { get; set; }
    }

    [Serializable]
    public class TIMEINFORCE
    {
        public string NAME { get; set; }

        public string VALUE { get; set; }

        /// <summary>
        /// Nullable so a record can leave the privilege unset, whereas unset string fields are
        /// simply null.
        /// </summary>
        public Nullable<int> PRIVILEGE { get; set; }
    }

    public class TipServiceEvent : CompositePresentationEvent<TipServiceEventArgs>
    { }

    public class TipServiceEventArgs
    {
        /// <summary>
        /// Important defaults to false, and Clipboard stays null when this overload is used.
        /// </summary>
        public TipServiceEventArgs(string title, string tipInfo, bool important = false)
        {
            Title = title;
            TipInfo = tipInfo;
            Important = important;
        }

        /// <summary>
        /// Chains to the three-argument constructor first, so Title, TipInfo and Important are set
        /// before Clipboard.
        /// </summary>
        public TipServiceEventArgs(string title, string tipInfo, bool important, string clipboard)
            : this(title, tipInfo, important)
        {
            Clipboard = clipboard;
        }

        public string Title { get; set; }

        public string TipInfo { get; set; }

        public bool Important { get; set; }

        public string Clipboard { get; set; }
    }

    public class ParameterPropChangedEvent : CompositePresentationEvent<string>
    { }

    public class TradeServerConnected
    {
        public string TEMPLATEID { get; set; }
    }

    public class TradeServerDisconnected
    {
        public string TEMPLATEID { get; set; }
    }

    public class TradeServerReConnected
    {
        /// <summary>
        /// Unlike the connected and disconnected payloads, this one adds a flag, which is false
        /// unless set.
        /// </summary>
        public bool IsTradeFirstLogin { get; set; }
        public string TEMPLATEID { get; set; }
    }

    public class UpdateShowEvent : CompositePresentationEvent<bool>
    {
    }

    [Serializable]
    public class UserInfo
    {
        public string UserId { get; set; }

        public string TraderId { get; set; }

        public string TraderName { get; set; }

        /// <summary>
        /// A plain int, so it reads 0 when unset, unlike the nullable PRIVILEGE fields.
        /// </summary>
        public int QuoteBaseType { get; set; }
    }

    [Serializable]
    public class USERNLS
    {
        public string ID { get; set; }

        public string NAME { get; set; }

        public string LOCALE { get; set; }
    }
}
