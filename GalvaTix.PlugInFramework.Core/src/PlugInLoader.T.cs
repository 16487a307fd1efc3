/*
 * Serializable loader that builds a plug-in inside an app domain and reports the result through
 * that domain's data slots. IsLoaded is set to false first, and the created instance is stored
 * under Result. The UI variant wraps the created plug-in in a UIPlugInProxy before storing it.
 */
using System;
using GalvaTix.Framework.Core;
using System.Windows.Threading;


namespace GalvaTix.PlugInFramework.Core
{
    [Serializable]
    class DispatcherPlugInLoader<TIPlugIn> where TIPlugIn : IPlugIn
    {
        private string _fullName;
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        private AppDomain _environmentAppDomain;
        public AppDomain EnvironmentAppDomain
        {
            get { return _environmentAppDomain; }
            set { _environmentAppDomain = value; }
        }

        protected virtual Dispatcher GetDispatcher()
        {
            // The dispatcher is read from the current domain's data slot. It is null if none was
            // stored.
            return AppDomain.CurrentDomain.GetData(Resources.Dispatcher) as Dispatcher;
        }
        protected virtual TIPlugIn InternalCreateInstance()
        {
            PlugInLoader<TIPlugIn> plugInLoader = new PlugInLoader<TIPlugIn>(EnvironmentAppDomain);
            return plugInLoader.Load(FullName);
        }

        /// <summary>
        /// The Result slot is written only after creation succeeds. If creation throws, no new
        /// value is stored.
        /// </summary>
        public void CreateInstance()
        {
            AppDomain.CurrentDomain.SetData(Resources.IsLoaded, false);
            Dispatcher dispatcher = GetDispatcher();
            if (dispatcher != null)
            {
                // Invoke blocks until creation has finished at Background priority, so Result is
                // set by the time CreateInstance returns.
                dispatcher.Invoke(() =>
                    {
                        object temp = InternalCreateInstance();
                        AppDomain.CurrentDomain.SetData(Resources.Result, temp);
                    }, DispatcherPriority.Background);
            }
            else
            {
                // With no dispatcher, creation runs on the calling thread.
                object temp = InternalCreateInstance();
                AppDomain.CurrentDomain.SetData(Resources.Result, temp);
            }
        }
    }

    [Serializable]
    class UIPlugInDispatcherLoader : DispatcherPlugInLoader<IUIPlugIn>
    {
        /// <summary>
        /// The plug-in is created as usual, and the proxy is what ends up stored as the result.
        /// </summary>
        protected override IUIPlugIn InternalCreateInstance()
        {
            IUIPlugIn uiPlugIn = base.InternalCreateInstance();
            return new UIPlugInProxy(uiPlugIn);
        }
    }
}
