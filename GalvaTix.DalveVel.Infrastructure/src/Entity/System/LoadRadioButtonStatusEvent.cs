/*
 * Event type whose payload is a single bool and nothing else.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class LoadRadioButtonStatusEvent : CompositePresentationEvent<bool> { }
}
