/*
 * Another event type that shares the CloseWindow payload and adds no members.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class CollectWindowEvent : CompositePresentationEvent<CloseWindow> { }
}
