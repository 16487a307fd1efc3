using System.Windows.Media;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    /// <summary>
    /// A separate event from CustomFXFontSkinEvent, though both carry a Color.
    /// Internal (nothing uses it): an exported type over a WPF Color would stop the message assembly
    /// from being scanned by XmlCodec where WPF is absent.
    /// </summary>
    internal class CustomeFXSkinEvent : CompositePresentationEvent<Color> { }
}
