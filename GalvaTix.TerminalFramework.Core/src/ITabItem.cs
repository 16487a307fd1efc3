/*
 * A tab item with a read-only ID, an editable header and a visibility setter.
 */
using System;

namespace GalvaTix.TerminalFramework.Core
{
    public interface ITabItem
    {
        String ID { get; }

        String Header { get; set; }

        void SetVisibility(Boolean isVisible);
    }
}
