/*
 * Event data for a window state change, holding the WPF WindowState before and after the change as
 * two independently settable values.
 */
using System;

using System.Windows;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.TerminalFramework.Core
{
    public class ExWindowStateChangedEventArgs:EventArgs
    {
        private WindowState _oldState;

        public WindowState OldState
        {
            get { return _oldState; }
            set { _oldState = value; }
        }
        private WindowState _newState;

        public WindowState NewState
        {
            get { return _newState; }
            set { _newState = value; }
        }

        /// <summary>
        /// Both values are stored exactly as given; nothing checks that the two states differ.
        /// </summary>
        public ExWindowStateChangedEventArgs(WindowState oldState, WindowState newState)
        {
            this.OldState = oldState;
            this.NewState = newState;
        }
    }
}
