/*
 * Event type carrying a string payload and nothing more.
 */
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class DisplayCfgChanged : CompositePresentationEvent<string> { }

}
