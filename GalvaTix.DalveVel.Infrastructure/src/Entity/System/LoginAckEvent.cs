/*
 * Event type carrying an FMTS_10002 payload; no members are added.
 */
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.Infrastructure.Communication.System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class LoginAckEvent : CompositePresentationEvent<FMTS_10002> { }
}
