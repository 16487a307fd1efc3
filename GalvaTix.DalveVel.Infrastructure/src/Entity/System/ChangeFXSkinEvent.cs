/*
 * Event type with a string payload; the subclass adds no members.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class ChangeFXSkinEvent : CompositePresentationEvent<string> { }
}
