using System.Windows.Media;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    /// <summary>
    /// A separate event from CustomFXFontSkinEvent, though both carry a Color.
    /// </summary>
    public class CustomeFXSkinEvent : CompositePresentationEvent<Color> { }
}
