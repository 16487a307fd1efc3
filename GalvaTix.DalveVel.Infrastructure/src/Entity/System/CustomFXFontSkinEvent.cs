using GalvaTix.Framework.Core.Events;
using System.Windows.Media;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    /// <summary>
    /// Carries a WPF Color, a struct, so each subscriber receives its own copy.
    /// Internal (nothing uses it), for the same reason as CustomeFXSkinEvent.
    /// </summary>
    internal class CustomFXFontSkinEvent : CompositePresentationEvent<Color> { }
}
