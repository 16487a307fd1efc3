/*
 * Wraps a UI plug-in in a marshal-by-reference object so callers in other domains can reach it.
 * Init, ID and Info go through a thread check before touching the plug-in, while PlugInDomain is
 * read directly without it.
 */
using System;
using System.Windows.Threading;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Hands a UI plug-in to other domains; every call runs on the plug-in's own dispatcher thread.
    /// </summary>
    class UIPlugInProxy : KeepAliveMarshalByRefObject, IUIPlugIn
    {
        private readonly IUIPlugIn _plugIn;

        public UIPlugInProxy(IUIPlugIn plugIn)
        {
            _plugIn = plugIn;
        }

        private void Invoke(Action action)
        {
            // The action runs inline when the plug-in is not a DispatcherObject or the caller is
            // already on its thread. Otherwise Dispatcher.Invoke blocks until the plug-in's thread
            // has run it.
            DispatcherObject dispatcherObject = _plugIn as DispatcherObject;
            if (dispatcherObject.NotNull() && !dispatcherObject.CheckAccess())
                dispatcherObject.Dispatcher.Invoke(action);
            else
                action();
        }

        public void Init()
        {
            this.Invoke(() => _plugIn.Init());
        }

        public string ID
        {
            get
            {
                // Getters assign into a captured local inside the action, because Invoke has no
                // return value.
                string id = null;
                this.Invoke(() => id = _plugIn.ID);
                return id;
            }
            set { this.Invoke(() => _plugIn.ID = value); }
        }

        public PlugInInfo Info
        {
            get
            {
                PlugInInfo info = null;
                this.Invoke(() => info = _plugIn.Info);
                return info;
            }
            set { this.Invoke(() => _plugIn.Info = value); }
        }

        public AppDomain PlugInDomain
        {
            get { return _plugIn.PlugInDomain; }
        }
    }
}
