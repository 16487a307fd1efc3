/*
 * A distinct publish/subscribe event type whose only payload is a string.
 */
using System;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.PlugInFramework.Core
{
    public class AppDomainUnloadEvent : CompositePresentationEvent<String>
    { }
}
