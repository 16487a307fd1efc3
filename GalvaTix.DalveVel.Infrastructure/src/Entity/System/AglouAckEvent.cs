/*
 * Event type carrying an FMTS_AGLOU payload; the subclass adds no members.
 */
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.Infrastructure.Communication.System;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class AglouAckEvent : CompositePresentationEvent<FMTS_AGLOU> { }
}
