/*
 * Event type with an untyped object payload that subscribers must cast.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class InitRadioButtonEvent : CompositePresentationEvent<object> { }
}
