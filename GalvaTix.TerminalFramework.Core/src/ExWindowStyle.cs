/*
 * Serializable window style choice: None is zero and Normal is one.
 */
using System;

namespace GalvaTix.TerminalFramework.Core
{
    [Serializable]
    public enum ExWindowStyle
    {
        None = 0,

        Normal = 1,
    }
}
