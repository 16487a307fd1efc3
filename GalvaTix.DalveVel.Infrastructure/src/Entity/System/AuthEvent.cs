/*
 * Event type with an object payload, so subscribers must cast it.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class AuthEvent : CompositePresentationEvent<object> { }
}
