/*
 * Serializable window display states: normal, minimized and maximized, valued 0 to 2.
 */
using System;

namespace GalvaTix.TerminalFramework.Core
{
    [Serializable]
    public enum ExWindowState
    {
        Normal = 0,
        Minimized = 1,
        Maximized = 2,
    }
}
